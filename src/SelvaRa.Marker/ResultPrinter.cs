/*
 * Builds the exam-result table for one subject code and shows it in a modal report preview.
 * PrintResult takes the table from ResultTable and loads the Ketquathi.rst template from the
 * application folder's reports directory. It registers the table as a data source, prepares the
 * report and opens a PreviewForm.
 */
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Reporting.Export.Rtf;

using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.View;

namespace SelvaRa.Marker
{
	/// <summary>
	/// Summary description for ResultPrinter.
	/// </summary>
	public class ResultPrinter : System.ComponentModel.Component
	{
        private IContainer components = null;
		private PerpetuumSoft.Reporting.Components.ReportManager reportManager1;
		private PerpetuumSoft.Reporting.Components.FileReportSlot fileReportSlot1;
		private static PdfExportFilter pdfFilter = new PdfExportFilter ();
		private static ExcelExportFilter excelFilter = new ExcelExportFilter ();
		private static RtfExportFilter rtfFilter = new RtfExportFilter ();
		public ResultPrinter()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.reportManager1 = new PerpetuumSoft.Reporting.Components.ReportManager(this.components);
            this.fileReportSlot1 = new PerpetuumSoft.Reporting.Components.FileReportSlot(this.components);
            // 
            // reportManager1
            // 
            this.reportManager1.DataSources = new PerpetuumSoft.Reporting.Components.ObjectPointerCollection(new string[0], new object[0]);
            this.reportManager1.Reports.AddRange(new PerpetuumSoft.Reporting.Components.ReportSlot[] {
            this.fileReportSlot1});
            // 
            // fileReportSlot1
            // 
            this.fileReportSlot1.FilePath = "E:\\work\\Ketquathi.rst";
            this.fileReportSlot1.ReportName = "";
            this.fileReportSlot1.StyleSheet = null;

		}
		/// <summary>
		/// Adding the component to the container lets the container dispose it.
		/// </summary>
		public ResultPrinter(System.ComponentModel.IContainer container)
		{

			///
			/// Required for Windows.Forms Class Composition Designer support
			///
            container.Add(this);
			InitializeComponent();
		}

		#region printResult
		public static DataTable ResultTable (string mon)
		{
			// Deleted rows (xoa = -1) are left out. The sbd1, made1 and traloi1 columns win over
			// sbd, made and traloi when they are non-empty. The score is rounded to a step of
			// 1/RoundMode: 7.37 with RoundMode 4 gives round(29.48)=29, and 29/4 is 7.25. A null
			// code is sent as an empty string.
			DataTable dt = DbConnect.Select ("Select mautin, mamon, descr +' ('+mamon+')' as monthi, IIF(sbd1 is not null and sbd1<>'', sbd1, sbdc) as sbd, IIF(made1 is not null and made1<>'', made1, made) as made, IIF(traloi1 is not null and traloi1<>'', traloi1, traloi) as traloi, round(1.0*a.diemtotal*b.RoundMode,0) / b.RoundMode as diem From Baithi a, Subject b Where a.mamon=b.SubjectNbr And a.mamon=? And a.xoa <> -1",
				new OleDbParameter[] { new OleDbParameter ("@mamon", mon ?? "") });
			return dt;
		}
		public static void PrintResult (string mon)
		{
			DataTable dt = ResultTable (mon);
			ReportGenerator gen = new ReportGenerator ();
			gen.LoadTemplate (PublicVars.CurDir + "\\reports\\Ketquathi.rst");
			// The table is registered under its TableName, so renaming it changes the data source
			// name the template sees.
			dt.TableName = "Table";
			gen.DataSources.Add (dt.TableName,dt);
			PreviewForm f = new PreviewForm (gen);
		    // The report is prepared before the modal preview opens.
		    gen.Prepare();
			f.ShowDialog ();
		}
		#endregion
	}
}
