/*
 * Builds report templates with PerpetuumSoft's ReportGenerator, fills them with data queried over
 * OLE DB, and then opens the designer or a preview. Each Show method follows the same order.
 * LoadReport clears the shared generator rg and loads a .rst file from DocPath. The method then
 * fetches a table, registers it as a data source, and may edit controls in the template. Last,
 * ProcessRg shows the result. Data sources must be added after LoadReport, because LoadReport
 * clears them. Data comes from a stored procedure (MyExecSP) or from "Select * From" queries built
 * by GetFunc.
 */
using System;
using System.Data;
using PMT.Data;
using System.Data.OleDb;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.View;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Reporting.Export.Rtf;
using PmtSoft.Windows.Forms;
namespace SelvaRa
{
    /// <summary>
    /// Holds one reusable report generator together with the connection string, template folder and
    /// heading texts that every report uses.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// A single generator is shared by all reports. It is created on first use by LoadReport or
        /// InitReportEngine, and each LoadReport replaces its template and data sources.
        /// </summary>
        private ReportGenerator rg;
        private PdfExportFilter pdfefilter;
        private ExcelExportFilter excelefilter;
        private RtfExportFilter rtfefilter;
        /// <summary>
        /// Guards creation of rg so that the generator is built at most once per instance.
        /// </summary>
        private bool initialized;
        private string cCQCap3 = "";
        private string cCQSD = "";
        /// <summary>
        /// Ends with a backslash because LoadReport appends the template file name directly to this
        /// path.
        /// </summary>
        private string pathname = Program.ExeDir + @"\Reports\";
        /// <summary>
        /// Backing field for IsDesignView. ProcessRg reads it to choose between opening the
        /// designer and showing a preview.
        /// </summary>
        private bool IsPreviewBlank = false;
        /// <summary>
        /// Captured once when the object is constructed. Later changes to DbConnect's connection do
        /// not reach this instance unless StrConnect is set.
        /// </summary>
        private string cnstring = DbConnect.Connection.ConnectionString;
        /// <summary>
        /// Configures the PDF, Excel and RTF export filters. The generator itself is not created
        /// here, so initialized starts false.
        /// </summary>
        public Report()
        {
            initialized = false;
            pdfefilter = new PdfExportFilter();
            pdfefilter.EmbedFonts = true;
            pdfefilter.ImageQuality = 75;
            pdfefilter.ImageResolution = 96;
            pdfefilter.KeepOriginalImageResolutionAndQuality = true;

            excelefilter = new ExcelExportFilter();
            excelefilter.Accuracy=10;
            excelefilter.ExportMode = PerpetuumSoft.Reporting.Export.Excel.ExportMode.RelativeHeightAndWidth;

            rtfefilter = new RtfExportFilter();
            rtfefilter.Accuracy = 10;
        }
        public string TenCQCQ
        {
            get { return cCQCap3; }
            set { cCQCap3=value;}
        }
        public string StrConnect
        {
            set { cnstring=value; }
            get { return cnstring; }
        }
        public string TenCQSD
        {
            get { return cCQSD; }
            set { cCQSD = value; }
        }
        public string DocPath
        {
            get { return pathname; }
            // Normalizes the folder so that it ends with a backslash, for example "C:\R" becomes
            // "C:\R\". An empty value stays empty, so template names are then used as they are.
            set
            {
                pathname = value;
                if (pathname != "" && pathname[pathname.Length - 1] != '\\') pathname += "\\";
            }
        }
        public bool IsDesignView
        {
            get { return IsPreviewBlank; }
            set { IsPreviewBlank = value; }
        }
        /// <summary>
        /// Shows the type "1" statistics report, which uses no subject list.
        /// </summary>
        public void Report1(string d1, string d2)
        {
            ShowReport("1", d1, d2, "");
        }
        public void Report2(string d1, string d2, string lstSub)
        {
            ShowReport("2", d1, d2, lstSub);
        }
        /// <summary>
        /// Any type other than "1" is treated as "2", so the template is TkNnganhang1.rst or
        /// TkNnganhang2.rst. Only type 2 writes the date range into the "ngay" text box. Type 1
        /// leaves that box as the template has it.
        /// </summary>
        public void ShowReport(string type, string d1, string d2, string lstSub)
        {
            if (type != "1") type = "2";
            // Removing the pattern "  /  /  " turns an unfilled date into "". MyExecSP then sends
            // an empty date as DBNull.
            d1 = d1.Replace("  /  /  ", "").Trim();
            d2 = d2.Replace("  /  /  ", "").Trim();
            LoadReport("TkNnganhang" + type + ".rst");
            // The template must contain groupHeader1 with a "ngay" text box inside it, because
            // both are cast without a check.
            GroupHeader g = (GroupHeader)((ReportControl)rg.Template.Pages[0]).ControlByName("groupHeader1");
            TextBox tb = (TextBox)((ReportControl)g).ControlByName("ngay");

            DataTable dt;
            if (type == "1")
            {
                dt = ThongKe1(d1, d2, cnstring);
            }
            else
            {
                dt = ThongKe2(d1, d2, lstSub, cnstring);
                dt.DefaultView.Sort = "subid,grpid";
                // The date label is shown only when lstSub is not null and at least one date is
                // given. Otherwise the label is hidden.
                if (lstSub != null)
                {
                    if (d1 != "" || d2 != "")
                    {
                        if (d1 != "")
                        {
                            // DateTime.Parse uses the current culture. The day and month are
                            // written without zero padding, so day 5 of month 3 is printed as 5/3.
                            DateTime d = DateTime.Parse(d1);
                            string s = tb.Text;
                            tb.Text = s + " Từ " + d.Day.ToString() + "/" + d.Month.ToString() + "/" + d.Year.ToString();
                        }
                        if (d2 != "")
                        {
                            DateTime d = DateTime.Parse(d2);
                            string s = tb.Text;
                            tb.Text = s + " Đến " + d.Day.ToString() + "/" + d.Month.ToString() + "/" + d.Year.ToString();
                        }
                    }
                    else ((ReportControl)tb).Visible = false;
                }
                else ((ReportControl)tb).Visible = false;
            }
            // The key is dt.TableName, which MyExecSP always sets to "Table".
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        /// <summary>
        /// Calls the stored procedure Proc_TKNganHang and returns its rows. OleDb binds stored
        /// procedure parameters by position, not by name, so the order type, from, to, sub must
        /// match the procedure's parameter order. A null or empty from, to or sub is sent as
        /// DBNull.
        /// </summary>
        private DataTable MyExecSP(string type, string from, string to, string sub, string conn)
        {
            OleDbConnection cnn;
            OleDbCommand cmd;
            OleDbDataAdapter da;
            DataTable dt;
            cnn = new OleDbConnection(conn);
            cmd = new OleDbCommand("Proc_TKNganHang", cnn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("type", type);
            if (from != null && from != "") cmd.Parameters.AddWithValue("from", from);
            else cmd.Parameters.AddWithValue("from", System.DBNull.Value);
            if (to != null && to != "") cmd.Parameters.AddWithValue("to", to);
            else cmd.Parameters.AddWithValue("to", System.DBNull.Value);
            if (sub == null || sub.Length == 0) cmd.Parameters.AddWithValue("sub", System.DBNull.Value);
            else cmd.Parameters.AddWithValue("sub", sub);

            da = new OleDbDataAdapter(cmd);
            // Report templates bind to the name "Table", so the table is given that name.
            dt = new DataTable("Table");
            // Fill opens the closed connection itself and closes it again afterwards.
            da.Fill(dt);
            return dt;
        }
        public DataTable ThongKe1(string from, string to,string conn)
        {
            // Passing "" for sub makes MyExecSP send DBNull for that parameter.
            return MyExecSP("1", from, to, "", conn);
        }
        public DataTable ThongKe2(string from, string to,string sublist, string conn)
        {
            return MyExecSP("2", from, to, sublist, conn);
        }
       
        /// <summary>
        /// The filter is appended right after the function name. It must therefore be "" or start
        /// with a space, as in " Where ...".
        /// </summary>
        public DataTable SampleReport(string sqlFunc, string filter)
        {
            return GetFunc(sqlFunc, filter);
        }
        /// <summary>
        /// Registers the whole DataSet under its name "ds", so the template can reach both related
        /// tables.
        /// </summary>
        public void ShowTTDeMau(string filter)
        {
            LoadReport("TTDeMau.rst");
            DataSet ds=TTDeMau(filter);
            rg.DataSources.Add(ds.DataSetName, ds);
            ProcessRg();
        }
        /// <summary>
        /// Builds a two-table DataSet and links the tables by a relation. The same filter text is
        /// appended to both queries, so any column it names must exist in the function result and
        /// in SamplePaper.
        /// </summary>
        public DataSet TTDeMau(string filter)
        {
            DataSet ds = new DataSet("ds");
            ds.Tables.Add(SampleReport("dbo.func_TTDeMau()", filter));

            OleDbConnection cnn = new OleDbConnection(cnstring);
            OleDbDataAdapter da = new OleDbDataAdapter("Select * From SamplePaper" + filter, cnn);
            DataTable dt = new DataTable("parent");
            da.Fill(dt);
            ds.Tables.Add(dt);

            // The parent is SamplePaper.PaperID and the child is papid in the function table. This
            // overload of Relations.Add also creates constraints, so every non-null papid must
            // have a matching PaperID.
            ds.Relations.Add(dt.Columns["PaperID"], ds.Tables[0].Columns["papid"]);
            return ds;
        }
        public void ShowDSDeMau(string filter)
        {
            LoadReport("DSDeMau.rst");
            DataTable dt = DSDeMau(filter);
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        public DataTable DSDeMau(string filter)
        {
            return GetFunc("dbo.func_DSDeMau()", filter);
        }
        /// <summary>
        /// Fits a range-matrix template to rngNbr columns. It shrinks the "c" box and shifts the
        /// fixed boxes left by 2 cm for each missing column, then sets visibility on the numbered
        /// column boxes. For rngNbr 3: delta is 2, the shift is 4 cm, and columns 4 to 5 are
        /// hidden. For rngNbr 7: delta is 2, and column 7 is made visible. For rngNbr 9: there is
        /// no shift, and columns 7 to 9 are made visible. For rngNbr 6: the loop runs zero times.
        /// </summary>
        private void SetVanBan(PerpetuumSoft.Reporting.DOM.Page pg, int rngNbr)
        {
            int startIdx;
            int delta;
            bool hide;
            if (rngNbr > 5)
            {
                startIdx = 7;
                hide = true;
                delta = 9 - rngNbr;
            }
            else
            {
                delta = 5 - rngNbr;
                startIdx = rngNbr + 1;
                rngNbr = 5;
                hide = false;
            }

            // Converts 2*delta centimetres into the library's internal units. Only the X component
            // is used. A count above 9 makes delta negative, which widens the box and moves the
            // other boxes right.
            float cm05 = (float)(new PerpetuumSoft.Framework.Drawing.Vector(2*delta, 0).ConvertUnits(PerpetuumSoft.Framework.Drawing.Unit.Centimeter, PerpetuumSoft.Framework.Drawing.Unit.InternalUnit)).X;

            TextBox tb;
            //c
            tb = (TextBox)((ReportControl)pg).ControlByName("c");
            ((ReportControl)tb).Size = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Size.X - cm05, ((ReportControl)tb).Size.Y);

            //c01
            tb = (TextBox)((ReportControl)pg).ControlByName("c01");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            //c02
            tb = (TextBox)((ReportControl)pg).ControlByName("c02");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            //c0
            tb = (TextBox)((ReportControl)pg).ControlByName("c0");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            // h01
            tb = (TextBox)((ReportControl)pg).ControlByName("h01");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            //h02
            tb = (TextBox)((ReportControl)pg).ControlByName("h02");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            //f01
            tb = (TextBox)((ReportControl)pg).ControlByName("f01");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            // f02
            tb = (TextBox)((ReportControl)pg).ControlByName("f02");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            // d01
            tb = (TextBox)((ReportControl)pg).ControlByName("d01");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            // d02
            tb = (TextBox)((ReportControl)pg).ControlByName("d02");
            ((ReportControl)tb).Location = new PerpetuumSoft.Framework.Drawing.Vector(((ReportControl)tb).Location.X - cm05, ((ReportControl)tb).Location.Y);

            // With more than 5 ranges the loop shows columns 7 to rngNbr. Otherwise rngNbr was
            // reset to 5, and the loop hides the columns after the real count.
            for (int i = startIdx; i <= rngNbr; i++)
            {
                //c3, c4
                tb = (TextBox)((ReportControl)pg).ControlByName("c" + i.ToString() + "1");
                ((ReportControl)tb).Visible = hide;
                tb = (TextBox)((ReportControl)pg).ControlByName("c" + i.ToString() + "2");
                ((ReportControl)tb).Visible = hide;
                // hide c
                tb = (TextBox)((ReportControl)pg).ControlByName("c" + i.ToString());
                ((ReportControl)tb).Visible = hide;

                // hide h
                tb = (TextBox)((ReportControl)pg).ControlByName("h" + i.ToString() + "1");
                ((ReportControl)tb).Visible = hide;
                tb = (TextBox)((ReportControl)pg).ControlByName("h" + i.ToString() + "2");
                ((ReportControl)tb).Visible = hide;

                //hide f
                tb = (TextBox)((ReportControl)pg).ControlByName("f" + i.ToString() + "1");
                ((ReportControl)tb).Visible = hide;
                tb = (TextBox)((ReportControl)pg).ControlByName("f" + i.ToString() + "2");
                ((ReportControl)tb).Visible = hide;

                // d1, d2
                tb = (TextBox)((ReportControl)pg).ControlByName("d" + i.ToString() + "1");
                ((ReportControl)tb).Visible = hide;
                tb = (TextBox)((ReportControl)pg).ControlByName("d" + i.ToString() + "2");
                ((ReportControl)tb).Visible = hide;
            }

        }
        /// <summary>
        /// Returns without showing anything when paper is empty or no matrix row matches. The first
        /// matching row supplies the range count and the range names. After that, the function data
        /// filtered by the same paper id becomes the report's data source.
        /// </summary>
        public void ShowTKMTDeMau(string paper)
        {
            if (paper == null || paper == "") return;
            // Doubling the quotes keeps paper inside one SQL string literal. PaperID is cast to
            // nvarchar(100) so that it compares as text.
            string safePaper = SqlText(paper);
            OleDbConnection cnn = new OleDbConnection(cnstring);
            OleDbDataAdapter da = new OleDbDataAdapter("Select * From SamplePaperMatrix0 Where cast(PaperID as nvarchar(100))='" + safePaper + "'", cnn);
            DataTable dt = new DataTable();
            da.Fill(dt);
            if (dt.Rows.Count == 0) return;
            int i, rngNbr;
            // An unboxing cast. The NumberOfRange column must come back as Int32, or the cast
            // throws InvalidCastException.
            rngNbr = (int)dt.Rows[0]["NumberOfRange"];
            // Picks the template by the same threshold of 5 that SetVanBan uses, so the controls
            // it looks up exist in the loaded layout.
            if (rngNbr > 5) LoadReport("MTrDeMau2.rst");
            else LoadReport("MTrDeMau1.rst");
            SetVanBan(rg.Template.Pages[0], rngNbr);
            PerpetuumSoft.Reporting.DOM.Page pg = rg.Template.Pages[0];
            // Copies RangeName1 to RangeNameN into the boxes c1 to cN, so the row needs a column
            // for each index up to rngNbr.
            for (i = 1; i <= rngNbr; i++)
            {
                TextBox tb = (TextBox)((ReportControl)pg).ControlByName("c" + i.ToString());
                tb.Text = dt.Rows[0]["RangeName" + i.ToString()].ToString();
            }

            DataTable dt2 = TKMTDeMau("Where cast(papid as nvarchar(100))='" + safePaper + "'");
            rg.DataSources.Add(dt2.TableName, dt2);

            ProcessRg();
        }
        public DataTable TKMTDeMau(string filter)
        {
            return GetFunc("dbo.func_TKMTDeMau()", filter);
        }
        public DataTable TKSLDeMau(string filter)
        {
            return GetFunc("dbo.func_TKSLDeMau()", filter);
        }
        public void ShowTKSLDeMau(string filter)
        {
            LoadReport("TKSLDeMau.rst");
            DataTable dt = TKSLDeMau(filter);
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        /// <summary>
        /// Passes the DefaultView rather than the table, so the report receives the rows sorted by
        /// cautron.
        /// </summary>
        public void ShowTTDeHoanvi(string pid)
        {
            LoadReport("TTDeHoanvi.rst");
            DataTable dt = TTDeHoanvi(" Where PaperID=" + pid.ToGuid());
            dt.DefaultView.Sort = "cautron";
            rg.DataSources.Add(dt.TableName, dt.DefaultView);
            ProcessRg();
        }
        /// <summary>
        /// Lists swap information for the current subject. A literal ExamDescr column and a blank
        /// stHoanvi column are added in SQL, and stHoanvi is then filled row by row.
        /// </summary>
        public void ShowTTDeHoanvi()
        {
            LoadReport("TTDeHoanvi.rst");
            DataTable dt= DbConnect.Select("Select *,' ' as stHoanvi,'" + SqlText(PublicVars.CurExamDescr) + "' as ExamDescr From _SwapInfo Where SubjectID=" + PublicVars.CurSubjectID.ToGuid());
            dt.TableName = "Table";
            string s = "";
            foreach (DataRow row in dt.Rows)
            {
                s = "";
                // Joins Troncl1 to TronclN with "-". With NoOfAnswers equal to 3 and values 2, 1,
                // 3, s is "-2-1-3", and Substring(1) drops the leading dash to give "2-1-3". When
                // NoOfAnswers is zero or less, s stays "".
                for (int i = 1; i <= PublicVars.NoOfAnswers; i++)
                {
                    s += "-" + row["Troncl" + i.ToString()].ToString();
                }
                if (s != "") s = s.Substring(1);
                row["stHoanvi"] = s;
            }
            // Sorts by swapped paper number and then by cautron. Like the other overload, it
            // registers the sorted view.
            dt.DefaultView.Sort = "SwPaperNbr,cautron";
            rg.DataSources.Add(dt.TableName, dt.DefaultView);
            ProcessRg();
        }
        public DataTable TTDeHoanvi(string filter)
        {
            return GetFunc("_SwapInfo", filter);
        }
        public void ShowTTDeChuan(string pid)
        {
            LoadReport("TTDeChuan.rst");
            DataTable dt = TTDeChuan(" Where PaperID=" + pid.ToGuid());
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        public DataTable TTDeChuan(string filter)
        {
            return GetFunc("_StdAnswer", filter);
        }
        /// <summary>
        /// Runs sql exactly as given. parameters must hold at least 19 entries: entries 0 to 17 go
        /// into the boxes p1 to p18, and entry 18 chooses the text of p19.
        /// </summary>
        public void ShowPTDulieuCham(string sql, string[] parameters)
        {
            LoadReport("PTDulieuCham.rst");
            DataTable dt = GetFunc(sql);
            rg.DataSources.Add(dt.TableName, dt);
            for (int i = 0; i < 18; i++)
            {
                TextBox tb = (TextBox)((ReportControl)rg.Template.Pages[0]).ControlByName("p" + (i + 1).ToString());
                tb.Text = parameters[i];
            }
            TextBox tb2 = (TextBox)((ReportControl)rg.Template.Pages[0]).ControlByName("p19");
            if (parameters[18] == "1") tb2.Text = "(Trước Hiệu Chỉnh)";
            else tb2.Text = "(Sau Hiệu Chỉnh)";
            ProcessRg();
        }
        /// <summary>
        /// Packs the twenty string arguments into an array in order, so p19 becomes parameters[18].
        /// </summary>
        public void ShowPtDlCham(string sql, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11, string p12, string p13, string p14, string p15, string p16, string p17, string p18, string p19, string p20)
        {
            string[] parameters = { p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20 };
            ShowPTDulieuCham(sql, parameters);
        }
        public void ShowKDXacSuat(string exam, string unilist, string sub, float p)
        {
            LoadReport("Inxacsuat.rst");
            // Invariant culture keeps the decimal point a "." in the SQL text, for example 0.5
            // rather than "0,5" under a comma locale. The string arguments are quoted through
            // SqlText.
            DataTable dt = GetFunc("dbo.f_kdxacsuat('" + SqlText(exam) + "','" + SqlText(unilist) + "','" + SqlText(sub) + "'," + p.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")", "");
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        public void ShowInDokho(string sub)
        {
            LoadReport("Indokho.rst");
            DataTable dt = GetFunc("dbo.f_indokho('" + SqlText(sub) + "')", "");
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        /// <summary>
        /// The two public wrappers share the query dbo.f_intktl and differ only in the template
        /// they load.
        /// </summary>
        private void ShowInNoiDung(string sub, bool isTongHop)
        {
            string tpl = isTongHop ? "InTonghop.rst" : "Intraloi.rst";
            LoadReport(tpl);
            DataTable dt = GetFunc("dbo.f_intktl('" + SqlText(sub) + "')", "");
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        public void ShowInTonghop(string sub)
        {
            ShowInNoiDung(sub, true);
        }
        public void ShowInTraloi(string sub)
        {
            ShowInNoiDung(sub, false);
        }
        private void ShowInTkSoBo(string sub, bool isSobo)
        {
            // isSobo selects both the template and the function's second argument, 1 or 0.
            string tpl = isSobo ? "InThongke.rst" : "InThongke2.rst";
            LoadReport(tpl);
            DataTable dt = GetFunc("dbo.f_tkdiemts('" + SqlText(sub) +"',"+ (isSobo==true? "1)" : "0)"), "");
            rg.DataSources.Add(dt.TableName, dt);
            ProcessRg();
        }
        public void ShowInTKSobo(string sub)
        {
            ShowInTkSoBo(sub, true);
        }
        public void ShowInTKTbinh(string sub)
        {
            ShowInTkSoBo(sub, false);
        }
        /// <summary>
        /// Turns null into "" and doubles single quotes, so it's becomes it''s inside a quoted SQL
        /// literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds "Select * From " followed by the function or view name and then the raw filter
        /// text.
        /// </summary>
        private DataTable GetFunc(string funcname, string filter)
        {
            return GetFunc("Select * From " + funcname + filter);

        }
        /// <summary>
        /// Runs any SELECT text on a new connection and returns the rows in a table named "Table",
        /// the name the templates bind to.
        /// </summary>
        private DataTable GetFunc(string fn)
        {
            OleDbConnection cnn = new OleDbConnection(cnstring);
            OleDbDataAdapter da = new OleDbDataAdapter(fn, cnn);
            DataTable dt = new DataTable("Table");
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Creates the generator only once. It then tries to load an empty template and open the
        /// designer. Any exception there is swallowed, and the instance is marked initialized
        /// either way.
        /// </summary>
        public void InitReportEngine()
        {
            if (initialized) return;
            rg = new ReportGenerator();
            try
            {
                rg.LoadTemplate("");
                rg.DesignTemplate();
            }
            catch { }
            initialized = true;
        }
        /// <summary>
        /// Must run before data sources are added, because it clears them. On a load error it shows
        /// the message and returns before the heading boxes are filled.
        /// </summary>
        public void LoadReport(string template)
        {
            if (!initialized)
            {
                rg = new ReportGenerator();
                initialized = true;
            }
            try
            {
                // Clearing the template and data sources first keeps the previous report's
                // template and tables from carrying over into this one.
                rg.Template = null;
                rg.DataSources.Clear();
                rg.LoadTemplate(pathname + template);
            }
            catch (Exception err)
            {
                MsgBox.Show(err.Message, "FROM DLL");
                return;
            }
            // Every template must have groupHeader1 containing cq1 and cq2. They receive TenCQCQ
            // and TenCQSD, which default to "".
            GroupHeader g = (GroupHeader)((ReportControl)rg.Template.Pages[0]).ControlByName("groupHeader1");
            TextBox cap3=(TextBox)((ReportControl)g).ControlByName("cq1");
            TextBox cap5=(TextBox)((ReportControl)g).ControlByName("cq2");
            cap3.Text = TenCQCQ;
            cap5.Text = TenCQSD;


        }
        /// <summary>
        /// Does nothing when no template is loaded. In design view it opens the designer. Otherwise
        /// it prepares the report and shows a maximized modal preview, and ShowDialog blocks the
        /// caller until the window closes.
        /// </summary>
        private void ProcessRg()
        {
            if (rg.Template == null) return;
            if (IsDesignView) rg.DesignTemplate();
            else
            {
                ((ReportBase)rg).Prepare();
                PreviewForm pf = new PreviewForm(rg);
                pf.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                pf.ShowDialog();
            }
        }

    }
}
