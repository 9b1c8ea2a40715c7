/*
 * A form that runs a recognition job over folders of scanned answer-sheet images and shows one
 * grid row per sheet. On load it either asks for directories and a template, then builds the
 * per-page parameters and an empty result table, or reopens a saved result file for viewing only.
 * Start launches scanForm on a worker thread. It walks each directory and groups the sorted image
 * files into sheets of PageParam.Length pages, which it recognises page by page. Each sheet's row
 * goes to the grid (marshalled with Invoke), to a text file and finally to the database and a .log
 * file. Stop suspends the thread, Start resumes it, and Exit or closing the form asks before
 * leaving mid-scan.
 */
using System;
using System.IO;
using System.Collections;

using System.Threading;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data.OleDb;

using System.Data;


using SelvaRa.Scanner.Tools;
using PmtSoft.Utilities;
using PmtSoft.Windows.Forms;
using SelvaRa.Scanner.Define.Objects;


namespace SelvaRa.Scanner
{
	/// <summary>
	/// Summary description for Progress.
	/// </summary>
	public class Progress : PmtForm
	{
		
		#region variables

		/// <summary>
		/// One entry per template page. Its length is the number of pages per sheet and the step of
		/// the scan loop; it is only built when a new job is set up in Form_Load.
		/// </summary>
		private PageParams[] PageParam;
		/// <summary>
		/// Bound to dataGrid1; scan rows are inserted into it on the UI thread.
		/// </summary>
		private DataTable						tblResult;
		private string							JobFile;
		private string							JobTemplate;
		private string							ImageExt;
		/// <summary>
		/// Name of the subfolder of m_workingDir scanned last, or the one read from the .log in
		/// reopen mode; mViewFile_Click looks for images there.
		/// </summary>
		private string							subdir;
		private string[]						Directories;
		PmtContextMenu				cntxt;
		private System.Windows.Forms.MenuItem		mViewFile;
		private GroupBox		groupBox1;
		private PmtButton		bnStop;
		private PmtButton		bnStart;
		private PmtButton		bnExit;
		public ProgressBar		progg;
		private System.Windows.Forms.MenuItem		menuViewError;
		private Label			lblProg;
		private PmtDataGridView	dataGrid1;
		/// <summary>
		/// Hit test of the last mouse down on the grid, read by the context menu handlers.
		/// </summary>
		private DataGridView.HitTestInfo	m_checkedclick;
		private IContainer					components = null;
		/// <summary>
		/// Empty means a new job. Otherwise it names a result file to reopen, and scanForm2
		/// overwrites it with each text file it writes.
		/// </summary>
		public string resultFile = "";
		private Thread						th= null;
		private DateTime			m_BeginTime = DateTime.Now;
		/// <summary>
		/// Counts sheets across all directories for the final message and is never reset.
		/// </summary>
		private int								completedExam = 0;
		Size								minSize = new Size(400, 320);
		/// <summary>
		/// Set false when the user cancels the project dialog.
		/// </summary>
		public bool							Continued = true;
		private int							m_testsizefield = 0;
		private Project						proj = new Project();
		/// <summary>
		/// Writer for the current directory's result text file, closed at the end of each directory
		/// and again when the form closes.
		/// </summary>
		private TextWriter					m_filewriter = null;
		/// <summary>
		/// Once the user accepts a wrong-resolution warning, later pages are not asked about.
		/// </summary>
		private bool						m_warning_1 = false;
		private bool						m_WarningMarkNotFound = false;
		/// <summary>
		/// Cleared when the user answers No to the missing-mark prompt; from then on, pages without
		/// marks get blank results.
		/// </summary>
		private bool						m_UseMarkPaper = true;
		/// <summary>
		/// Computed once when the form is constructed, so later changes to ExamDir or CurSubject
		/// are not seen.
		/// </summary>
		private string						m_workingDir = PublicVars.ExamDir + "\\" + PublicVars.CurSubject;
		private bool						m_terminatedByUser = false;
		/// <summary>
		/// When false, Progress_Closing cancels the close; bnExit_Click sets it from the user's
		/// answer.
		/// </summary>
		private bool						b_DisposeOnExit = true;

		#endregion

		#region Constructor, Disposer, Init Components
		public Progress()
		{
			InitializeComponent();
		}
		public Progress(string resultFile): this()
		{
			this.resultFile = resultFile;
		}

				

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (Progress));
			this.cntxt = new PmtContextMenu();
			this.mViewFile = new System.Windows.Forms.MenuItem();
			this.menuViewError = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.progg = new System.Windows.Forms.ProgressBar();
			this.bnStop = new PmtSoft.Windows.Forms.PmtButton();
			this.bnStart = new PmtSoft.Windows.Forms.PmtButton();
			this.bnExit = new PmtSoft.Windows.Forms.PmtButton();
			this.lblProg = new System.Windows.Forms.Label();
			this.dataGrid1 = new PmtDataGridView(this.components);
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(792, 20);
			// 
			// stInfo
			// 
			this.stInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.stInfo.Location = new System.Drawing.Point(0, 593);
			this.stInfo.Size = new System.Drawing.Size(792, 24);
			this.stInfo.Visible = true;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 672;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(800, 20);
			this.lblTitle.Text = "Nhận Dạng";
			// 
			// cntxt
			// 
			this.cntxt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mViewFile,
																				  this.menuViewError});
			this.cntxt.Popup += new System.EventHandler(this.ConTextMenu_Popup);
			// 
			// mViewFile
			// 
			this.mViewFile.Index = 0;
			this.mViewFile.Text = "Xem file ảnh";
			this.mViewFile.Click += new System.EventHandler(this.mViewFile_Click);
			// 
			// menuViewError
			// 
			this.menuViewError.Index = 1;
			this.menuViewError.Text = "Xem lỗi";
			this.menuViewError.Click += new System.EventHandler(this.mnuViewError_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.progg);
			this.groupBox1.Controls.Add(this.bnStop);
			this.groupBox1.Controls.Add(this.bnStart);
			this.groupBox1.Controls.Add(this.bnExit);
			this.groupBox1.Controls.Add(this.lblProg);
			this.groupBox1.Location = new System.Drawing.Point(16, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(760, 80);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Resize += new System.EventHandler(this.groupBox1_Resize);
			// 
			// progg
			// 
			this.progg.Location = new System.Drawing.Point(8, 48);
			this.progg.Name = "progg";
			this.progg.Size = new System.Drawing.Size(544, 24);
			this.progg.Step = 1;
			this.progg.TabIndex = 6;
			// 
			// bnStop
			// 
			this.bnStop.BackColor = System.Drawing.Color.Transparent;
			this.bnStop.Enabled = false;
			this.bnStop.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnStop.ForeColor = System.Drawing.Color.MediumBlue;
			this.bnStop.Image = null;
			this.bnStop.Location = new System.Drawing.Point(624, 48);
			this.bnStop.Name = "bnStop";
			this.bnStop.Size = new System.Drawing.Size(64, 23);
			this.bnStop.TabIndex = 7;
			this.bnStop.Text = "Dừng";
			this.bnStop.UseVisualStyleBackColor = false;
			this.bnStop.Click += new System.EventHandler(this.bnStop_Click);
			// 
			// bnStart
			// 
			this.bnStart.BackColor = System.Drawing.Color.Transparent;
			this.bnStart.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnStart.ForeColor = System.Drawing.Color.MediumBlue;
			this.bnStart.Image = null;
			this.bnStart.Location = new System.Drawing.Point(560, 48);
			this.bnStart.Name = "bnStart";
			this.bnStart.Size = new System.Drawing.Size(64, 23);
			this.bnStart.TabIndex = 5;
			this.bnStart.Text = "Bắt đầu";
			this.bnStart.UseVisualStyleBackColor = false;
			this.bnStart.Click += new System.EventHandler(this.bnStart_Click);
			// 
			// bnExit
			// 
			this.bnExit.BackColor = System.Drawing.Color.Transparent;
			this.bnExit.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnExit.ForeColor = System.Drawing.Color.MediumBlue;
			this.bnExit.Image = null;
			this.bnExit.Location = new System.Drawing.Point(688, 48);
			this.bnExit.Name = "bnExit";
			this.bnExit.Size = new System.Drawing.Size(64, 23);
			this.bnExit.TabIndex = 8;
			this.bnExit.Text = "Thoát";
			this.bnExit.UseVisualStyleBackColor = false;
			this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
			// 
			// lblProg
			// 
			this.lblProg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProg.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblProg.Location = new System.Drawing.Point(8, 24);
			this.lblProg.Name = "lblProg";
			this.lblProg.Size = new System.Drawing.Size(336, 23);
			this.lblProg.TabIndex = 10;
			this.lblProg.Text = "Trạng thái";
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowUserToAddRows = false;
			this.dataGrid1.AllowUserToDeleteRows = false;
			this.dataGrid1.AllowUserToResizeColumns = false;
			this.dataGrid1.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGrid1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGrid1.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGrid1.Location = new System.Drawing.Point(16, 120);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGrid1.RowHeadersWidth = 20;
			this.dataGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGrid1.Size = new System.Drawing.Size(760, 467);
			this.dataGrid1.TabIndex = 6;
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DgMouseDown);
			this.dataGrid1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGDbClick);
			this.dataGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGrid1_DataError);
			// 
			// Progress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 617);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 320);
			this.Name = "Progress";
			this.ShowInTaskbar = false;
			this.Text = "Chương Trình Nhận Dạng Bài Thi Trắc Nghiệm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProgressForm_Closed);
			this.Resize += new System.EventHandler(this.ProgressBar_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Progress_Closing);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.dataGrid1, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Form event handlers

		/// <summary>
		/// Opacity stays 0 while dialogs run and the template loads, and is set back once the grid
		/// is bound.
		/// </summary>
		private void Form_Load(object sender, System.EventArgs e)
		{
			Program.Debuging				= false;
			MaximumSize						= Size;
			Text							= Common.FormatText(Text);
			Opacity							= 0;
			McTemplate						templ = null;
			ScannerUtils					scanUtils = null;

			if (resultFile == "")
			{
				if (proj.ShowDialog(this)== DialogResult.Yes)
				{
					Directories		= proj.SelectedDir;
					JobTemplate		= proj.txtFStandard.Text;
					JobFile			= PublicVars.CurDir + "\\Data\\" + PublicVars.CurExam;
				}
				else
				{
					Close();
					Continued = false;
					return;			
				}

				try
				{
					templ = new XmlSerializationManager().DeSerialize(JobTemplate) as McTemplate;
				}
				catch 
				{
				}
					
				// A template that fails to load or has more than 10 pages makes Form_Load call
				// itself, showing the project dialog again until a good template is picked or the
				// user cancels.
				if (templ == null || templ.Pages.Count > 10)
				{
					MsgBox.Show("Mẫu có lỗi!!", PubVars.ProNameBrief);
					Form_Load(null, null);
					return;
				}

				scanUtils		= new ScannerUtils(templ);
				PageParam		= new PageParams[templ.Pages.Count];
				PubVars.Resolution = scanUtils.GetResolution();
				for (int i = 0; i < templ.Pages.Count; i++)
				{
					PageParam[i] = new PageParams(templ, i);
					// m_testsizefield ends as the sum of TotalFieldLength over all pages.
					m_testsizefield += PageParam[i].TotalFieldLength();
				}
				
				
				tblResult		= scanUtils.CreateTableResult();
				ImageExt		= templ.ImageExt;
			
			}
			else
			{
				// Reopen mode shows a saved table and disables Start, so PageParam is never built
				// and no scan can run.
				tblResult = OpenFile.Open(this.resultFile);
				if (tblResult == null)
				{
					Close();
					return;
				}
				bnStart.Enabled = false;
				// These settings come from the .log written by McSaveResult for the same result
				// file.
				subdir		= Common.ReadSetting("Directory", resultFile + ".log");
				JobTemplate = Common.ReadSetting("Template" , resultFile + ".log");
				templ		= new XmlSerializationManager().DeSerialize(JobTemplate) as McTemplate;
				scanUtils	= new ScannerUtils(templ);
				ImageExt	= templ.ImageExt;
			}

			
			scanUtils.CreateGridColumns(dataGrid1, this.resultFile);
			dataGrid1.DataSource	= this.tblResult;

			dataGrid1.ContextMenu	= cntxt;
			PmtGraphicMenu gMenu	= new PmtGraphicMenu();
			gMenu.Init(cntxt);
			Opacity = 100;
			ProgressBar_Resize(null, null);

		}

		
		

		/// <summary>
		/// Returns the text after the last backslash, or "_1" when there is none; "A\\B" gives "B".
		/// </summary>
		private string getSubSubjectName(string subfolder)
		{
			int p			= subfolder.LastIndexOf("\\");
			if (p < 0) return "_1";
			return subfolder.Substring(p + 1);
		}

		/// <summary>
		/// Runs on the worker thread for one subfolder. It writes JobFile\Subject_subfolder.txt,
		/// fills tblResult, then saves to the database and writes the .log.
		/// </summary>
		private void scanForm2(string subfolder)
		{
			string resultFile			= JobFile + "\\" + PublicVars.CurSubject + "_" + subfolder + ".txt";
			subdir						= subfolder;

			//Luu thong tin man hinh project
			DbConnect.ExecSql(
				"Update Subject "
				+ "Set filemau=? "
				+ "Where SubjectNbr=?"
				, new OleDbParameter[] {
					new OleDbParameter("filemau", proj.txtTemplate.Text),
					new OleDbParameter("SubjectNbr", PublicVars.CurSubject) }
			);
			this.resultFile				= resultFile;


			// UI controls are touched only through Invoke because this method runs off the UI
			// thread.
			Invoke(new MethodInvoker(delegate {
			try
			{
				statusBarPanel1.Text	= "Đang Quét";
				statusBarPanel2.Text	= this.m_workingDir + "\\" + subfolder;
			}
			catch{}
			}));
			FileInfo fi					= new FileInfo(resultFile);
			m_filewriter				= fi.CreateText();
			// Files are filtered by extension case-insensitively and sorted, so consecutive names
			// form the pages of one sheet.
			string[] files				= Array.FindAll(System.IO.Directory.GetFiles(this.m_workingDir + "\\" + subfolder), f => f.EndsWith(ImageExt, StringComparison.OrdinalIgnoreCase));

			Array.Sort<string>(files);

			Bitmap bm					= null;
			string rndstr				= FreeImage.RandString();
			PubVars.IsValid				= FreeImage.ToCmp(rndstr).Equals(FreeImage.FVXv3("MCTESTLITE", rndstr));

			PrepareExec pre							= null;
			DataRow row								= null;
			string ErrorNumbers						= "";
			int cnt									= 0;

			// k advances one sheet at a time, and a trailing partial group is skipped: with 2
			// pages and 5 files, sheets start at 0 and 2 and file 4 is left. When IsValid is false
			// the loop stops once DemoCount reaches 20.
			for (int k = 0; k + PageParam.Length <= files.Length && (PubVars.IsValid || PubVars.DemoCount < 20); k += PageParam.Length)
			{

				// ErrCode is reset for each sheet, so a code set while reading the pages belongs
				// to this sheet only.
				PubVars.ErrCode				= ErrorCode.None;

				//Tạo 1 hàng dữ liệu
				row							= tblResult.NewRow();
				string sdiff				= "";
				ErrorNumbers				= "";
				string pagenames			= "";

				for (int i = 0; i < PageParam.Length; i++)
				{
					bm					= FreeImage.LoadBitmap(files[k + i]);

					if (i == 0)
					{
						// The sheet is named after its first page: the file name without
						// extension, padded to 30 characters.
						string tmp		= files[k + i].Substring(files[k + i].LastIndexOf(Path.DirectorySeparatorChar) + 1);
						tmp				= tmp.Substring(0, tmp.LastIndexOf("."));
						pagenames		+= Common.PadRight(tmp, 30);
					}
					
					// A page must have equal horizontal and vertical resolution matching the
					// template's. Answering No at the first warning returns from the method at
					// once.
					if (bm.VerticalResolution != bm.HorizontalResolution  || bm.VerticalResolution != PubVars.Resolution)
					{
						if (!m_warning_1)
						{
							if ((DialogResult) Invoke(new Func<DialogResult>(() => MsgBox.Show("File: " + files[k + i] + " sai độ phân giải. Tiếp tục?", PubVars.ProNameBrief, MsgBoxButton.YesNo, MsgBoxIcon.Exclamation))) == DialogResult.No)
							{
								return;
							}
							m_warning_1		= true;
						}
						PubVars.ErrCode	= ErrorCode.InvalidResolution;
					}

					pre						= new PrepareExec(bm, PageParam[i]);
					// On the first missing mark the user is asked once. Yes stops further asking
					// and keeps comparing pages; No clears m_UseMarkPaper so this and later such
					// pages are left blank.
					if (PubVars.ErrCode		== ErrorCode.MarkNotFound)
					{
						if (!m_WarningMarkNotFound && m_UseMarkPaper)
						{
							if ((DialogResult) Invoke(new Func<DialogResult>(() => MsgBox.Show("File: " + files[k + i] + " không thấy dấu nhận dạng.\nChấm không dùng dấu nhận dạng (bài này và các bài tương tự)?", PubVars.ProNameBrief, MsgBoxButton.YesNo, MsgBoxIcon.Exclamation))) == DialogResult.No)
							{
								m_UseMarkPaper	= false;
							}
							else
							{
								m_WarningMarkNotFound	= true;
							}
						}
					}

					if (PubVars.ErrCode == ErrorCode.MarkNotFound && !m_UseMarkPaper)
					{
						// Sixteen spaces match the four 4-wide numbers written below, keeping each
						// page's block fixed at 16 characters for parsePoints2.
						sdiff	+= "".PadLeft(16, ' ');
						ErrorNumbers += "".PadLeft(PageParam[i].TotalFieldLength(), ' ');
						continue;
					}

					// Each number is left-padded to 4, so Dx 3 and Dy -12 become "   3 -12",
					// followed by the page's DiffSize X and Y.
					sdiff	+= pre.Dx.ToString().PadLeft(4, ' ') + pre.Dy.ToString().PadLeft(4, ' ');
					sdiff	+= PageParam[i].DiffSize.X.ToString().PadLeft(4, ' ') + PageParam[i].DiffSize.Y.ToString().PadLeft(4, ' ');
					ErrorNumbers += pre.CompResult(ref row);
				}


				// The error column is a single space when there is no error, otherwise the numeric
				// error code.
				string err				= ((int) PubVars.ErrCode == 0)	? " " : Common.PadRight(((int) PubVars.ErrCode).ToString(), 1);
				row["Err"]				= err;
				// Serial numbers are 1-based and zero-padded to 6, so the first sheet is "000001".
				row["STT"]				= (cnt + 1).ToString().PadLeft(6, '0');
				// Pages holds the page count minus one; mViewFile_Click adds the one back.
				row["Pages"]			= PageParam.Length - 1;
				row["SourceFile"]		= pagenames.Trim() + Path.GetExtension(files[k]);
				// The text file line gets the field results, "//" and the offsets, while the Diff
				// column gets only the offsets.
				ErrorNumbers			= ErrorNumbers + "//" + sdiff;
				row["Diff"]				= sdiff;
				Invoke(new MethodInvoker(delegate {
				// Inserting at index 0 keeps the newest sheet at the top, and the current cell is
				// moved there.
				tblResult.Rows.InsertAt(row, 0);
				try
				{
					if (dataGrid1.CurrentCell.RowIndex != 0) dataGrid1.CurrentCell = dataGrid1[0, 0];
				}
				catch{}
				}));
				m_filewriter.WriteLine(err + " " + (PageParam.Length - 1) + " " + (cnt + 1).ToString().PadLeft(6, '0') + " " + pagenames + " " + ErrorNumbers);
				// The writer is flushed every 10 sheets.
				if ((cnt + 1) % 10 == 0)
					m_filewriter.Flush();
				try
				{
					// Percent equals pages per sheet times sheets done times 100 over the file
					// count: with 2 pages, 50 files and 10 sheets done, 2*10*2 = 40.
					Invoke(new MethodInvoker(delegate { progg.Value = (int) Math.Round((double)(PageParam.Length * (cnt + 1) * (100f / files.Length)), 0); }));
				}
				catch{}
				PubVars.DemoCount++;
				// DemoCount wraps at 100; when IsValid is false, reaching 20 shows a message and
				// the loop condition ends the scan.
				if (PubVars.DemoCount == 100) PubVars.DemoCount = 0;
				if (!PubVars.IsValid && PubVars.DemoCount >= 20)
					Invoke(new MethodInvoker(delegate { MsgBox.Show("Đây là bản chạy thử!", PubVars.ProNameBrief); }));
				completedExam++;
				cnt++;
				bm.Dispose();
				GC.Collect();

				PubVars.ErrCode				= ErrorCode.None;
			}
			// Guarded because bm is null when no sheet was read.
			try
			{
				bm.Dispose();
			}
			catch {}
			m_filewriter.Close();
			save_resultfile(subfolder);
			McSaveResult(resultFile, subfolder);
			// DemoCount is reset so the next directory starts counting from zero.
			PubVars.DemoCount			= 0;
		}





		/// <summary>
		/// Thread entry point. Grid scroll bars are hidden while scanning, then restored along with
		/// the buttons and progress bar before the count of sheets read is shown.
		/// </summary>
		private void scanForm()
		{
			string rndstr				= FreeImage.RandString();
			PubVars.IsValid				= FreeImage.ToCmp(rndstr).Equals(FreeImage.FVXv3("MCTESTLITE", rndstr));

			Invoke(new MethodInvoker(delegate { dataGrid1.ScrollBars = ScrollBars.None; }));

			scanForm2(Directories);

			Invoke(new MethodInvoker(delegate {
			dataGrid1.ScrollBars		= ScrollBars.Both;
			try
			{
				#region Bat dau

				bnStop.Enabled			= false;
				progg.Value				= 0;
				bnStart.Enabled			= false;

				#endregion
			}
			catch {}


			MsgBox.Show("Đã quét xong " + completedExam.ToString() + " form", PubVars.ProNameBrief);
			}));
		}


		private void bnStart_Click(object sender, System.EventArgs e)
		{
			// A suspended scan is resumed. A new thread is started only when none exists or the
			// old one is not running.
			if (th != null && th.ThreadState == System.Threading.ThreadState.Suspended)
			{
				th.Resume();
				bnStart.Enabled			= false;
				bnStop.Enabled			= true;
			}
			else if (th == null || th.ThreadState != System.Threading.ThreadState.Running)
			{
				bnStart.Enabled			= false;
				bnStop.Enabled			= true;

				th						= new Thread(new ThreadStart(scanForm));
				th.Priority				= ThreadPriority.Highest;
				th.Start();
			}
		}
		

		/// <summary>
		/// Unless the close came from the Exit button, the same exit prompt runs first. Its answer
		/// decides through b_DisposeOnExit whether the close is cancelled.
		/// </summary>
		private void Progress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!m_terminatedByUser)
			   bnExit_Click(null, null);
			e.Cancel = !b_DisposeOnExit;
			if (th != null && !e.Cancel)
			{
				try
				{
					// The thread is resumed before Abort because aborting a suspended thread
					// throws instead of stopping it.
					th.Resume();
				} 
				catch {}
				try
				{
					th.Abort();
				} 
				catch {}
			}
		}

		/// <summary>
		/// Pauses the scan and turns off column autosizing and restores scroll bars so the grid can
		/// be browsed while paused.
		/// </summary>
		private void bnStop_Click(object sender, System.EventArgs e)
		{
			bnStart.Enabled						= true;
			bnStop.Enabled						= false;

			try {th.Suspend();} catch {}
			dataGrid1.AutoSizeColumnsMode		= DataGridViewAutoSizeColumnsMode.None;
			dataGrid1.ScrollBars				= ScrollBars.Both;
		}


		/// <summary>
		/// Each page takes 16 characters, of which the first 8 are Dx and Dy. "   3 -12  10   5"
		/// gives (3,-12). A blank or unparsable block leaves (0,0), and an empty string yields size
		/// empty points.
		/// </summary>
		private Point[]  parsePoints2(string s, int size)
		{
			if (string.IsNullOrEmpty(s)) return new Point[size];
			Point[] points			= new Point[size];
			string sx, sy;
			for (int i = 0; i < size; i++)
			{
				try
				{
					sx				= s.Substring(i * 16, 4);
					sy				= s.Substring(i * 16 + 4, 4);
					points[i]		= new Point(Convert.ToInt16(sx), Convert.ToInt16(sy));
				}
				catch {}

			}
			return points;
		}
		/// <summary>
		/// For each selected directory under ExamDir\Subject that holds at least one image, the
		/// table is cleared and that directory is scanned, so each save covers only its own rows.
		/// </summary>
		private void scanForm2(string [] directories)
		{
			foreach (string d in directories)
			{

				string exam					= d;

				string subdir				= PublicVars.ExamDir + "\\" + PublicVars.CurSubject + "\\" + exam;

				if (Array.Exists(System.IO.Directory.GetFiles(subdir), f => f.EndsWith(ImageExt, StringComparison.OrdinalIgnoreCase)))
				{
					Invoke(new MethodInvoker(delegate { tblResult.Rows.Clear(); }));
					scanForm2(exam);
				}
			}

		}

		#endregion

		#region Contextmenu event handlers

		/// <summary>
		/// Reads grid cells by position: 1 serial, 2 source name, 3 pages, 4 offsets, 5 onward
		/// field values. Any failure closes nothing and shows nothing.
		/// </summary>
		private void mViewFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!(m_checkedclick.Type == DataGridViewHitTestType.Cell)) return;
				int rowIndex				= m_checkedclick.RowIndex;
				string imgName				= dataGrid1.Rows[rowIndex].Cells[2].Value.ToString().Trim();
				int pages					= 0;
				try
				{
					pages					= Convert.ToInt16(dataGrid1.Rows[rowIndex].Cells[3].Value);
				}
				catch {}
				string[] listFiles			= new string[pages + 1];
				if (pages > 0)
				{
					string[] files			= Array.FindAll(System.IO.Directory.GetFiles(this.m_workingDir + "\\" + subdir), f => f.EndsWith(ImageExt, StringComparison.OrdinalIgnoreCase));
					Array.Sort<string>(files);
					// The sheet's first file is found again from its serial: serial 3 with pages 1
					// gives start (3-1)*2 = 4, so files 4 and 5.
					int start				= (Convert.ToInt32(dataGrid1.Rows[rowIndex].Cells[1].Value) - 1) * (pages + 1);
					for (int k = 0; k <= pages; k++) listFiles[k] = files[k + start];
				}
				else
				{
					listFiles[0]			= this.m_workingDir + "\\" + subdir + "\\" + imgName.Trim();
				}

				ViewForm view				= new ViewForm();
				view.ListFiles				= listFiles;
				view.Template				= JobTemplate;
				view.Values					= new string[dataGrid1.ColumnCount - 5];
				for (int p = 0; p < dataGrid1.ColumnCount - 5; p++)
				{
					view.Values[p]			= dataGrid1[p + 5, rowIndex].Value.ToString();
				}
				Point[] diffs				= parsePoints2(dataGrid1.Rows[rowIndex].Cells[4].Value.ToString(), pages + 1);
				for (int p = 0; p < diffs.Length; p++)
				{
					view.Designer.Document.Pages[p].Diff = diffs[p];
				}
				view.ShowDialog();
			}
			catch {}
		}

		/// <summary>
		/// Writes the small XML settings file that Form_Load reads back when a result file is
		/// reopened.
		/// </summary>
		private void McSaveResult(string tfile, string tsubdir)
		{
			StreamWriter logfile = new StreamWriter(tfile + ".log");
				logfile.WriteLine("<?xml version=\"1.0\" standalone=\"yes\"?>");
				logfile.WriteLine("<logs>");
				logfile.WriteLine("<add key=\"Template\" value=\"" + JobTemplate + "\"/>");
				logfile.WriteLine("<add key=\"time\" value=\"" + DateTime.Now.ToLongDateString() + "\"/>");
				logfile.WriteLine("<add key=\"directory\" value=\"" + tsubdir + "\"/>");
				logfile.WriteLine("</logs>");
				logfile.Close();
		}

		// the row whose cell the user last clicked, null if no cell was clicked
		private DataGridViewRow ClickedRow()
		{
			// m_checkedclick is null until the first mouse down on the grid.
			if (m_checkedclick != null && m_checkedclick.Type == DataGridViewHitTestType.Cell)
				return dataGrid1.Rows[m_checkedclick.RowIndex];
			return null;
		}

		/// <summary>
		/// The error item is shown only when the clicked row's first cell, the error column, is not
		/// blank.
		/// </summary>
		private void ConTextMenu_Popup(object sender, System.EventArgs e)
		{
			DataGridViewRow row							= ClickedRow();
			string error								= row == null ? "" : Convert.ToString(row.Cells[0].Value).Trim();
			if (error != "")
			{
				menuViewError.Visible					= true;
			}
			else menuViewError.Visible					= false;
		}

		private void mnuViewError_Click(object sender, System.EventArgs e)
		{
			// Falls back to the current row when no cell was clicked; a non-numeric code is
			// silently ignored.
			string error				= Convert.ToString((ClickedRow() ?? dataGrid1.CurrentRow).Cells[0].Value).Trim();
			try
			{
				MsgBox.Show(Common.GetErrorDesc(Convert.ToInt16(error)), PubVars.ProNameBrief);
				
			}
			catch {}
		}
		#endregion

		#region Control event handlers

		private void groupBox1_Resize(object sender, System.EventArgs e)
		{
			//Thay doi kich thuoc va vi tri cac nut 
			progg.Width				= groupBox1.Width - 3 * bnStart.Width - 28;
			bnStart.Left			= progg.Left + progg.Width + 4;
			bnStop.Left				= bnStart.Left + bnStart.Width + 2;
			bnExit.Left				= bnStop.Left + bnStop.Width + 2;
		}

		private void ProgressBar_Resize(object sender, System.EventArgs e)
		{
			// Keeps a 40-pixel margin around the group box and grid as the form resizes.
			groupBox1.Size			= new Size(Width - 40, groupBox1.Height);
			dataGrid1.Size			= new Size(Width - 40, Height - dataGrid1.Top - 40);
		}
		
		private void ProgressForm_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				// Errors are ignored, which covers a writer that was never created because nothing
				// was scanned.
				m_filewriter.Close();
			}
			catch{}
		}
		
		private void DGDbClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Uses the hit test stored by the MouseDown that came before the double click.
			mViewFile_Click(null, null);
		}

		
		private void DgMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Every mouse down records the hit test; a right click on a cell opens the menu by
				// hand.
				this.m_checkedclick				= dataGrid1.HitTest(e.X, e.Y);
				if (e.Button == MouseButtons.Right)
				{
					if (this.m_checkedclick.Type == DataGridViewHitTestType.Cell)
					{
						cntxt.Show(dataGrid1, e.Location);
					}
				}
			}
			catch {}
		}

		private void dataGrid1_DataError(object sender, 
			DataGridViewDataErrorEventArgs e)
		{
			//nothing
		}

		#endregion

		private void bnExit_Click(object sender, System.EventArgs e)
		{
			if (th != null)
			{
				// The scan is paused while the question is shown. Yes resumes it so the close can
				// abort it. No resumes it only if it was running before, and makes
				// Progress_Closing cancel the close.
				if (th.ThreadState == System.Threading.ThreadState.Running || th.ThreadState == System.Threading.ThreadState.Suspended)
				{
					bool b			= th.ThreadState == System.Threading.ThreadState.Running;
					th.Suspend();
					if (MsgBox.Show("Chương trình đang quét. Có thoát không?", PubVars.ProNameBrief, MsgBoxButton.YesNo) == DialogResult.Yes)
					{
						th.Resume();
					}
					else
					{
						try
						{
							if (b) th.Resume();
						}
						catch {}
						b_DisposeOnExit			= false;
						m_terminatedByUser		= false;
						return;
					}
				}
			}
			m_terminatedByUser			= true;
			b_DisposeOnExit				= true;
			Close();
		}

		protected override void OnKeyDown(KeyEventArgs e) 
		{
			// Escape acts like the Exit button.
			if (e.KeyData == Keys.Escape)
			{
				bnExit_Click(null, null);
			}
		}

		/// <summary>
		/// Replaces this directory's rows for the subject in baithi, then resets the subject's ttlo
		/// row.
		/// </summary>
		private void save_resultfile(string tsubdir)
		{
			//1, lưu kết quả
			DbConnect.ExecSql("Delete * From baithi Where Locham=? And mamon=?",
				new OleDbParameter[] {
					new OleDbParameter("Locham", tsubdir),
					new OleDbParameter("mamon", PublicVars.CurSubject) });

			DataTable dt = (DataTable) dataGrid1.DataSource;
			int nume					= 0;
			DataTable dtx				= DbConnect.Select("Select max(mautin) as a From baithi Where mamon=?",
				new OleDbParameter[] { new OleDbParameter("mamon", PublicVars.CurSubject) });
			try
			{
				// New numbers continue after the subject's highest mautin; a null maximum makes
				// the cast fail and leaves nume at 0.
				nume					= (int) dtx.Rows[0][0];
			}
			catch {}
			ArrayList a					= new ArrayList();
			ArrayList b					= new ArrayList();
			ArrayList c					= new ArrayList();
			getSbdMaDeTraloi(ref a, ref b, ref c);
			string sql;

			foreach (DataRow row in dt.Rows)
			{
                sql = "Insert Into Baithi(mamon,mautin,sbdc,made,traloi,locham,tenfile,sotrang) Values(?,?,?,?,?,?,?,?)";

                DbConnect.ExecSql(sql, new OleDbParameter[] {
                    new OleDbParameter("mamon", PublicVars.CurSubject),
                    new OleDbParameter("mautin", Convert.ToInt16(row["STT"]) + nume),
                    new OleDbParameter("sbdc", getSBD(a, row)),
                    new OleDbParameter("made", getMa(b, row)),
                    new OleDbParameter("traloi", getTraloi(c, row)),
                    new OleDbParameter("locham", tsubdir),
                    new OleDbParameter("tenfile", row["SourceFile"].ToString()),
                    new OleDbParameter("sotrang", row["Pages"]) });
			}


			DbConnect.ExecSql("Delete From ttlo Where mamon=?",
				new OleDbParameter[] { new OleDbParameter("mamon", PublicVars.CurSubject) });
			DbConnect.ExecSql("Insert Into ttlo Values(?,-1,-1,False)",
				new OleDbParameter[] { new OleDbParameter("mamon", PublicVars.CurSubject) });
		}

		/// <summary>
		/// Field indexes kk run across all pages in order and match the FieldN column names. Page
		/// fields [SBD, Made, Q1] give a={0}, b={1}, c={2}.
		/// </summary>
		private void getSbdMaDeTraloi(ref ArrayList a, ref ArrayList b, ref ArrayList c)
		{
			a						= new ArrayList();
			b						= new ArrayList();
			c						= new ArrayList();
			McField f;
			int kk					= 0;

			for (int i = 0; i < PageParam.Length; i++)
			{
				for (int k = 0; k < PageParam[i].ListFields.Count; k++)
				{
					f				= PageParam[i].ListFields[k] as McField;
					if (f.FieldType	== FieldNames.SBD) a.Insert(a.Count, kk++);
					else if (f.FieldType == FieldNames.Made) b.Insert(b.Count, kk++);
					else c.Insert(c.Count, kk++);
				}
			}
		}

		/// <summary>
		/// Concatenates the listed FieldN columns of the row in list order.
		/// </summary>
		private string getSBD(ArrayList a, DataRow row)
		{
			string s				= "";
			for (int i = 0; i < a.Count; i++)
			{
				s					+= row["Field" + a[i].ToString()].ToString();
			}
			return s;
		}

		/// <summary>
		/// Same concatenation, used for the list of Made fields.
		/// </summary>
		private string getMa(ArrayList a, DataRow row)
		{
			string s				= "";
			for (int i = 0; i < a.Count; i++)
			{
				s					+= row["Field" + a[i].ToString()].ToString();
			}
			return s;
		}

		/// <summary>
		/// Same concatenation, used for every remaining field.
		/// </summary>
		private string getTraloi(ArrayList a, DataRow row)
		{
			string s				= "";
			for (int i = 0; i < a.Count; i++)
			{
				s					+= row["Field" + a[i].ToString()].ToString();
			}
			return s;
		}
	}
}
