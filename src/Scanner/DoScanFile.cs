using System;
using System.Data;
using System.Drawing;
using System.IO;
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
		private Label				lblTemplate;
		private TextBox				txtTemplate;
		private PmtButton			bnTemplate;
		private Label				lblFile;
		private TextBox				txtFile;
		private PmtButton			bnFile;
		private DataGridView		grid;
		private Label				lblError;
		private PmtButton			bnScan;
		private PmtButton			bnView;
		private PmtButton			bnExit;
		private string[]			files = new string[0];
		private string[]			values;
		private Point[]				diffs;

		public DoScanFile()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblTemplate = new Label();
			this.txtTemplate = new TextBox();
			this.bnTemplate = new PmtButton();
			this.lblFile = new Label();
			this.txtFile = new TextBox();
			this.bnFile = new PmtButton();
			this.grid = new DataGridView();
			this.lblError = new Label();
			this.bnScan = new PmtButton();
			this.bnView = new PmtButton();
			this.bnExit = new PmtButton();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTemplate
			// 
			this.lblTemplate.Location = new Point(12, 35);
			this.lblTemplate.Size = new Size(80, 16);
			this.lblTemplate.Text = "Mẫu";
			// 
			// txtTemplate
			// 
			this.txtTemplate.Location = new Point(96, 32);
			this.txtTemplate.ReadOnly = true;
			this.txtTemplate.Size = new Size(300, 20);
			// 
			// bnTemplate
			// 
			this.bnTemplate.Location = new Point(402, 30);
			this.bnTemplate.Size = new Size(30, 24);
			this.bnTemplate.Text = "...";
			this.bnTemplate.Click += new EventHandler(this.bnTemplate_Click);
			// 
			// lblFile
			// 
			this.lblFile.Location = new Point(12, 63);
			this.lblFile.Size = new Size(80, 16);
			this.lblFile.Text = "File ảnh";
			// 
			// txtFile
			// 
			this.txtFile.Location = new Point(96, 60);
			this.txtFile.ReadOnly = true;
			this.txtFile.Size = new Size(300, 20);
			// 
			// bnFile
			// 
			this.bnFile.Location = new Point(402, 58);
			this.bnFile.Size = new Size(30, 24);
			this.bnFile.Text = "...";
			this.bnFile.Click += new EventHandler(this.bnFile_Click);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Location = new Point(12, 90);
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			this.grid.Size = new Size(420, 220);
			// 
			// lblError
			// 
			this.lblError.ForeColor = Color.Red;
			this.lblError.Location = new Point(12, 316);
			this.lblError.Size = new Size(420, 16);
			// 
			// bnScan
			// 
			this.bnScan.Location = new Point(196, 338);
			this.bnScan.Size = new Size(90, 26);
			this.bnScan.Text = "Nhận dạng";
			this.bnScan.Click += new EventHandler(this.bnScan_Click);
			// 
			// bnView
			// 
			this.bnView.Enabled = false;
			this.bnView.Location = new Point(292, 338);
			this.bnView.Size = new Size(70, 26);
			this.bnView.Text = "Xem ảnh";
			this.bnView.Click += new EventHandler(this.bnView_Click);
			// 
			// bnExit
			// 
			this.bnExit.DialogResult = DialogResult.Cancel;
			this.bnExit.Location = new Point(368, 338);
			this.bnExit.Size = new Size(64, 26);
			this.bnExit.Text = "Thoát";
			// 
			// DoScanFile
			// 
			this.CancelButton = this.bnExit;
			this.ClientSize = new Size(444, 376);
			this.Controls.Add(this.lblTemplate);
			this.Controls.Add(this.txtTemplate);
			this.Controls.Add(this.bnTemplate);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.bnFile);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.bnScan);
			this.Controls.Add(this.bnView);
			this.Controls.Add(this.bnExit);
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
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Mẫu nhận dạng (*.tpl)|*.tpl";
			dlg.InitialDirectory = Path.Combine(Path.Combine(PublicVars.CurDir, "Data"), "Templates");
			if (dlg.ShowDialog(this) == DialogResult.OK) txtTemplate.Text = dlg.FileName;
		}

		private void bnFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Ảnh (*.jpg;*.png;*.bmp;*.gif;*.tif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff|Tất cả (*.*)|*.*";
			dlg.Multiselect = true;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				files = dlg.FileNames;
				Array.Sort<string>(files);
				txtFile.Text = string.Join("; ", files);
			}
		}

		private void bnScan_Click(object sender, EventArgs e)
		{
			McTemplate templ = null;
			try
			{
				templ = new XmlSerializationManager().DeSerialize(txtTemplate.Text) as McTemplate;
			}
			catch {}
			if (templ == null)
			{
				MsgBox.Show("Mẫu có lỗi!!", PubVars.ProNameBrief);
				return;
			}
			if (files.Length != templ.Pages.Count)
			{
				MsgBox.Show("Chọn " + templ.Pages.Count + " file ảnh (mỗi trang một file)!", PubVars.ProNameBrief);
				return;
			}
			string rndstr = FreeImage.RandString();
			PubVars.IsValid = FreeImage.ToCmp(rndstr).Equals(FreeImage.FVXv3("MCTESTLITE", rndstr));
			if (!PubVars.IsValid && PubVars.DemoCount >= 20)
			{
				MsgBox.Show("Đây là bản chạy thử!", PubVars.ProNameBrief);
				return;
			}

			ScannerUtils scanUtils = new ScannerUtils(templ);
			PubVars.Resolution = scanUtils.GetResolution();
			PageParams[] pageParam = new PageParams[templ.Pages.Count];
			for (int i = 0; i < pageParam.Length; i++)
			{
				pageParam[i] = new PageParams(templ, i);
			}
			DataTable tbl = scanUtils.CreateTableResult();
			DataRow row = tbl.NewRow();
			diffs = new Point[files.Length];
			PubVars.ErrCode = ErrorCode.None;
			for (int i = 0; i < files.Length; i++)
			{
				Bitmap bm = FreeImage.LoadBitmap(files[i]);
				if (bm.VerticalResolution != bm.HorizontalResolution || bm.VerticalResolution != PubVars.Resolution)
				{
					PubVars.ErrCode = ErrorCode.InvalidResolution;
				}
				PrepareExec pre = new PrepareExec(bm, pageParam[i]);
				pre.CompResult(ref row);
				diffs[i] = new Point(pre.Dx, pre.Dy);
				bm.Dispose();
			}
			PubVars.DemoCount++;
			lblError.Text = PubVars.ErrCode == ErrorCode.None ? "" : Common.GetErrorDesc((int) PubVars.ErrCode);
			PubVars.ErrCode = ErrorCode.None;

			DataTable result = new DataTable();
			result.Columns.Add("Ô", typeof(string));
			result.Columns.Add("Giá trị", typeof(string));
			values = new string[tbl.Columns.Count - 5];
			for (int k = 0; k < values.Length; k++)
			{
				values[k] = row["Field" + k].ToString();
				result.Rows.Add(tbl.Columns["Field" + k].Caption, values[k]);
			}
			grid.DataSource = result;
			bnView.Enabled = true;
		}

		private void bnView_Click(object sender, EventArgs e)
		{
			ViewForm view = new ViewForm();
			view.ListFiles = files;
			view.Template = txtTemplate.Text;
			view.Values = values;
			for (int p = 0; p < diffs.Length; p++)
			{
				view.Designer.Document.Pages[p].Diff = diffs[p];
			}
			view.ShowDialog(this);
		}
	}
}
