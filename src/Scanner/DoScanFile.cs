/*
 * Test-reads one answer sheet. The user picks a template file and one image per template page, and
 * the images are sorted by name so that file i is matched to page i. Each page is read into the
 * same result row, and that row is then shown in the grid. PubVars.ErrCode collects the resolution
 * error and is reset at the end. PubVars.DemoCount counts each completed run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Nhận dạng thử một bài làm: một file ảnh cho mỗi trang của mẫu.
	/// </summary>
	public class DoScanFile : PmtForm
	{
		private PmtButton			bnTemplate;
		private TextBox				txtTemplate;
		private PmtButton			bnFile;
		private TextBox				txtFile;
		private DataGridView		grid;
		private PmtButton			bnScan;
		private string[]			files = new string[0];

		public DoScanFile()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.bnTemplate = new PmtButton();
			this.txtTemplate = new TextBox();
			this.bnFile = new PmtButton();
			this.txtFile = new TextBox();
			this.grid = new DataGridView();
			this.bnScan = new PmtButton();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// bnTemplate
			// 
			this.bnTemplate.Location = new Point(12, 30);
			this.bnTemplate.Size = new Size(80, 24);
			this.bnTemplate.Text = "Mẫu...";
			this.bnTemplate.Click += new EventHandler(this.bnTemplate_Click);
			// 
			// txtTemplate
			// 
			this.txtTemplate.Location = new Point(98, 32);
			this.txtTemplate.ReadOnly = true;
			this.txtTemplate.Size = new Size(334, 20);
			// 
			// bnFile
			// 
			this.bnFile.Location = new Point(12, 58);
			this.bnFile.Size = new Size(80, 24);
			this.bnFile.Text = "File ảnh...";
			this.bnFile.Click += new EventHandler(this.bnFile_Click);
			// 
			// txtFile
			// 
			this.txtFile.Location = new Point(98, 60);
			this.txtFile.ReadOnly = true;
			this.txtFile.Size = new Size(334, 20);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.Location = new Point(12, 90);
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			this.grid.Size = new Size(420, 220);
			// 
			// bnScan
			// 
			this.bnScan.Location = new Point(342, 318);
			this.bnScan.Size = new Size(90, 26);
			this.bnScan.Text = "Nhận dạng";
			this.bnScan.Click += new EventHandler(this.bnScan_Click);
			// 
			// DoScanFile
			// 
			this.ClientSize = new Size(444, 356);
			this.Controls.Add(this.bnTemplate);
			this.Controls.Add(this.txtTemplate);
			this.Controls.Add(this.bnFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.bnScan);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Nhận Dạng File";
			this.lblTitle.Text = "Nhận dạng một bài làm";
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}

		private void bnTemplate_Click(object sender, EventArgs e)
		{
			OpenSaveTemplate open = new OpenSaveTemplate(true);
			if (open.ShowDialog(this) == DialogResult.OK) txtTemplate.Text = open.FileName;
		}

		private void bnFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = true;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				files = dlg.FileNames;
				// Sorting by path sets the page order, so images named page1, page2 and so on line
				// up with pages 0, 1 and so on.
				Array.Sort<string>(files);
				txtFile.Text = string.Join("; ", files);
			}
		}

		private void bnScan_Click(object sender, EventArgs e)
		{
			McTemplate templ = null;
			try
			{
				// A file that cannot be read or is not a template leaves templ null, and then the
				// message below is shown.
				templ = new XmlSerializationManager().DeSerialize(txtTemplate.Text) as McTemplate;
			}
			catch {}
			if (templ == null || files.Length != templ.Pages.Count)
			{
				MsgBox.Show("Chọn mẫu và mỗi trang của mẫu một file ảnh!", PubVars.ProNameBrief);
				return;
			}

			// PageParams kiểm tra bản quyền (PubVars.IsValid)
			PageParams[] pageParam = new PageParams[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				pageParam[i] = new PageParams(templ, i);
			}
			// Without a valid licence, runs stop after DemoCount reaches 20; the counter goes up
			// once for each finished scan.
			if (!PubVars.IsValid && PubVars.DemoCount >= 20)
			{
				MsgBox.Show("Đây là bản chạy thử!", PubVars.ProNameBrief);
				return;
			}

			ScannerUtils scanUtils = new ScannerUtils(templ);
			PubVars.Resolution = scanUtils.GetResolution();
			DataTable tbl = scanUtils.CreateTableResult();
			DataRow row = tbl.NewRow();
			PubVars.ErrCode = ErrorCode.None;
			for (int i = 0; i < files.Length; i++)
			{
				Bitmap bm = FreeImage.LoadBitmap(files[i]);
				// A page whose DPI is uneven or differs from the template's is flagged, but it is
				// still read, and only one message is shown after all pages.
				if (bm.VerticalResolution != bm.HorizontalResolution || bm.VerticalResolution != PubVars.Resolution)
				{
					PubVars.ErrCode = ErrorCode.InvalidResolution;
				}
				// Every page writes its fields into the same row, so one test gives one result
				// row.
				new PrepareExec(bm, pageParam[i]).CompResult(ref row);
				bm.Dispose();
			}
			PubVars.DemoCount++;
			tbl.Rows.Add(row);
			grid.Columns.Clear();
			scanUtils.CreateGridColumns(grid);
			grid.DataSource = tbl;
			if (PubVars.ErrCode != ErrorCode.None)
			{
				MsgBox.Show(Common.GetErrorDesc((int) PubVars.ErrCode), PubVars.ProNameBrief);
			}
			PubVars.ErrCode = ErrorCode.None;
		}
	}
}
