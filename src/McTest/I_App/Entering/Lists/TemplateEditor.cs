/*
 * Edits one row of the PrintTemplate table in a dialog. On load it fills a DataTable through the
 * OleDb adapter, then narrows the binding source either to the row whose TemplateID the caller set
 * or to a newly added row with a fresh GUID. RunCmdDefault validates the name and file, copies the
 * chosen .doc file's bytes into the Content column, and writes every table change back through the
 * adapter. bnView_Click writes the stored bytes to a temporary .doc file and opens it in Word
 * through COM interop. TemplateID must be set before the form loads.
 */
#region
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

#endregion Using

namespace SelvaRa.Lists
{
    public partial class TemplateEditor : FormBase
    {
        #region Private Variables
        /// <summary>
        /// Holds the whole PrintTemplate table, and the binding source filters it down to one row.
        /// </summary>
        private readonly DataTable _Datatable = new DataTable();
        /// <summary>
        /// True when the caller supplied a TemplateID; it enables the view button and lets a save
        /// go ahead without a new file.
        /// </summary>
        private bool _isNewItem;
        /// <summary>
        /// Set by the caller to edit that row; if it is left empty, load replaces it with a new
        /// GUID string.
        /// </summary>
        public string TemplateID = "";
        string _oldText = "";
        #endregion

        #region Constructor
        public TemplateEditor()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Private Methods
        private void TemplateEditor_Load(object sender, EventArgs e)
        {
            //Form Load
            sqlSelectCommand1.Connection = DbConnect.CnMain;
            // Insert and update share the select's connection, so the adapter's Update can run
            // them.
            sqlInsertCommand1.Connection = DbConnect.CnMain;
            sqlUpdateCommand1.Connection = DbConnect.CnMain;
            dataAdapter1.Fill(_Datatable);
            _isNewItem = (TemplateID != "");
            // Replaces the designer's binding source with one bound to the filled table.
            bindingSource1 = new BindingSource(_Datatable, _Datatable.TableName);
            bnView.Enabled = (_isNewItem);
            if (TemplateID == "")
            {
                TemplateID = PubFuncs.GetNewGUID();
                // A new row starts with its four paragraph settings at 0; the other columns stay
                // null until they are saved.
                DataRow datarowNew = _Datatable.NewRow();
                datarowNew["TemplateID"] = TemplateID;
                datarowNew["ParQSpaceBefore"] = 0;
                datarowNew["ParMQSpaceBefore"] = 0;
                datarowNew["ParQLeftIndent"] = 0;
                datarowNew["ParMQLeftIndent"] = 0;
                _Datatable.Rows.Add(datarowNew);
            }
            // Converts the string to a Guid so it can be compared with the Guid column; Current is
            // then the matching row.
            bindingSource1.Filter = "TemplateID=Convert('" + TemplateID + "','System.Guid')";
            // With OnValidation the text reaches the row only when the box validates; EndEdit in
            // RunCmdDefault commits it.
            txtDescr.DataBindings.Add("Text", bindingSource1, "Descr", true,
                                      DataSourceUpdateMode.OnValidation);
            _oldText = txtDescr.Text;
            //Không cho sửa trên mẫu mặc định
            if (PubFuncs.ToGuid(TemplateID) == PublicVars.DefaultTemplate)
                txtDescr.Enabled = false;
        }

        protected override void RunCmdDefault()
        {
            //Chạy lệnh Work
            // Đưa vào bộ nhớ
            if (txtDescr.Text.Trim() == "")
            {
                MsgBox.Show("Tên không thể rỗng!");
                txtDescr.Focus();
                return;
            }
            //Có load từ Tệp
            if (txtFile.Text.Trim() != "")
            {
                // The extension test ignores case, so "A.DOC" passes while "a.docx" is rejected.
                if (File.Exists(txtFile.Text.Trim()) && ((new FileInfo(txtFile.Text.Trim())).Extension.ToLower() == ".doc"))
                {
                    try
                    {
                        var b = File.ReadAllBytes(txtFile.Text.Trim());
                        var dataview = (DataRowView)bindingSource1.Current;
                        // Stores the raw file bytes in the Content column of the filtered row.
                        dataview["Content"] = b;
                    }
                    catch
                    {
                        MsgBox.Show("Không mở được file. Đóng file lại trước.",PublicVars.msgTitle);
                        return;
                    }
                }
                else
                {
                    MsgBox.Show("File template phải là file word!");
                    txtFile.Focus();
                    return;
                }
            }
            else
            {
                // With no file chosen, a caller-supplied row saves unchanged, but a new row is
                // refused.
                if (!_isNewItem)
                {
                    MsgBox.Show("Chưa chọn file template");
                    txtFile.Focus();
                    return;
                }
            }
            // EndEdit pushes pending edits into the DataTable before Update sends the inserts and
            // updates.
            bindingSource1.EndEdit();
            dataAdapter1.Update(_Datatable);
            // Yes tells the caller that the table was saved.
            DialogResult = DialogResult.Yes;
            Close();
        }
        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        private void bnExit1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bnBrowse_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog
                          {
                              Filter = "Word Document|*.doc",
                              InitialDirectory = PublicVars.CurDir + "\\Templates",
                              Title = "Nạp Trang Mẫu"
                          };
            if (dlg.ShowDialog() == DialogResult.OK)
                txtFile.Text = dlg.FileName;
        }

        private void bnView_Click(object sender, EventArgs e)
        {
            MsgBox.Show("Chức năng này chỉ được xem, không thể lưu lại được.\nNếu cần sửa đổi, lưu thành file khác rồi load file đó trong định nghĩa template.");
            // Current is null when the filter matched no row, and then nothing is opened.
            DataRowView datarowview = (DataRowView)bindingSource1.Current;
            if (datarowview != null)
            {
                object filename = "";
                try
                {
                    // The cast throws when Content is null, and the catch below shows its message.
                    var b = (byte[])datarowview["Content"];
                    // FileMode.Create overwrites the previous temporary copy at the same fixed
                    // path, and it fails while Word still holds that file open.
                    var fs = new FileStream(PublicVars.CurDir + "\\Temp\\tmp.doc", FileMode.Create);
                    fs.Write(b, 0, b.Length);
                    // Stored as an object because the interop Open methods take ref object
                    // arguments.
                    filename = fs.Name;
                    fs.Close();
                }
                catch
                {
                    MsgBox.Show("Không mở được file. Đóng file lại trước.", PublicVars.msgTitle);
                    return;
                }
                Word.Application wrdapp = new Word.Application { Visible = true };
                object wordfileformat = Word.WdSaveFormat.wdFormatDocument;
                object missing = Type.Missing;
                // A version of 11 or higher uses Open with a format argument; lower versions fall
                // back to OpenOld.
                if (Convert.ToSingle(wrdapp.Version) >= (float)11)
                {
                    //Word 2003
                    wrdapp.Documents.Open(ref filename, ref missing, ref missing, ref missing, ref missing, ref missing,
                                          ref missing, ref missing, ref missing, ref wordfileformat, ref missing,
                                          ref missing, ref missing, ref missing, ref missing, ref missing);
                }
                else
                {
                    //Word 2000 (backword compatibility)
                    wrdapp.Documents.OpenOld(ref filename, ref missing, ref missing, ref missing, ref missing, ref missing,
                                  ref missing, ref missing, ref missing, ref wordfileformat);
                }
            }

        }
        #endregion Private Method

    }
}
