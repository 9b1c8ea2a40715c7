/*
 * Modal dialog for picking a template file name in the Data\Templates folder beside the
 * executable, for either opening or saving. Load fills the list with the .tpl names found there,
 * and picking an entry copies it into the name box, which is read-only in open mode. OK checks the
 * name, asks before overwriting when saving, and closes with an OK result so the caller can read
 * the full path from FileName. The list's context menu deletes templates together with their page
 * images.
 */
namespace SelvaRa.Scanner
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms; 
	using PmtSoft.Windows.Forms;
	using SelvaRa.Scanner.Define.Objects;

	public class OpenSaveTemplate : PmtSoft.Windows.Forms.PmtForm
	{
		
		//Save & Open File độc lập:
		private const string strPath="\\Data\\Templates\\";

		#region Components
		private PmtSoft.Windows.Forms.PmtButton bnOk;
		private PmtSoft.Windows.Forms.PmtButton bnCancel;
		private PmtSoft.Windows.Forms.PmtContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuDel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private PmtSoft.Windows.Forms.PmtListBox lstFile;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
		private PmtSoft.Windows.Forms.PmtTextBox txtFile;
		#endregion
		#region Properties
		/// <summary>
		/// Trims the typed name, appends .tpl unless it already ends in .tpl in any letter case,
		/// and prefixes the folder. "exam" becomes ...\Data\Templates\exam.tpl, "a.TPL" keeps its
		/// extension, and a name of three characters or fewer always gets .tpl added.
		/// </summary>
		public string FileName
		{
			get
			{
				string fileNam=txtFile.Text.Trim();
				if(fileNam.Length>3)
				{
					if(fileNam.Substring(fileNam.Length-4,4).ToLower()!=".tpl")
						fileNam+=".tpl";
				}
				else
					fileNam+=".tpl";
				return BasePath + strPath + fileNam;
			}
		}


		#endregion //Properties

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool IsOpen=false;
		private string BasePath="";

		public OpenSaveTemplate(bool IsOpen)
		{
			//
			// Required for Windows Form Designer support
			//
			BasePath=System.Windows.Forms.Application.ExecutablePath;
			BasePath=System.IO.Path.GetDirectoryName(BasePath);
			// The folder must already exist; if it does not, an error is shown and the application
			// is asked to exit.
			if(!System.IO.Directory.Exists(BasePath + strPath))
			{
				MsgBox.Show("Lỗi hệ thống!" + BasePath,PubVars.ProNameBrief);
				Application.Exit();
			}
			this.IsOpen=IsOpen;
			InitializeComponent();
			// In open mode the name can only come from the list.
			if(IsOpen) txtFile.ReadOnly=true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenSaveTemplate));
			this.bnOk = new PmtSoft.Windows.Forms.PmtButton();
			this.bnCancel = new PmtSoft.Windows.Forms.PmtButton();
			this.contextMenu1 = new PmtSoft.Windows.Forms.PmtContextMenu();
			this.mnuDel = new System.Windows.Forms.MenuItem();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lstFile = new PmtSoft.Windows.Forms.PmtListBox();
			this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.txtFile = new PmtSoft.Windows.Forms.PmtTextBox();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(442, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 279);
			this.stInfo.Name = "stInfo";
			this.stInfo.Size = new System.Drawing.Size(442, 24);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 322;
			// 
			// lblTitle
			// 
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(440, 20);
			this.lblTitle.Text = "";
			// 
			// bnOk
			// 
			this.bnOk.BackColor = System.Drawing.Color.Transparent;
			this.bnOk.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnOk.ForeColor = System.Drawing.Color.MediumBlue;
			this.bnOk.Image = null;
			this.bnOk.Location = new System.Drawing.Point(312, 272);
			this.bnOk.Name = "bnOk";
			this.bnOk.Size = new System.Drawing.Size(56, 23);
			this.bnOk.TabIndex = 7;
			this.bnOk.Text = "Đồng ý";
			this.bnOk.Click += new System.EventHandler(this.bnOk_Click);
			// 
			// bnCancel
			// 
			this.bnCancel.BackColor = System.Drawing.Color.Transparent;
			this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnCancel.ForeColor = System.Drawing.Color.MediumBlue;
			this.bnCancel.Image = null;
			this.bnCancel.Location = new System.Drawing.Point(368, 272);
			this.bnCancel.Name = "bnCancel";
			this.bnCancel.Size = new System.Drawing.Size(56, 23);
			this.bnCancel.TabIndex = 8;
			this.bnCancel.Text = "Thoát";
			this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuDel});
			// 
			// mnuDel
			// 
			this.mnuDel.Index = 0;
			this.mnuDel.Text = "Xóa";
			this.mnuDel.Click += new System.EventHandler(this.mnuDel_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.groupBox2.Location = new System.Drawing.Point(0, 261);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(448, 3);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lstFile);
			this.groupBox1.Controls.Add(this.pmtLabel2);
			this.groupBox1.Controls.Add(this.pmtLabel1);
			this.groupBox1.Controls.Add(this.txtFile);
			this.groupBox1.Location = new System.Drawing.Point(16, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 224);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// lstFile
			// 
			this.lstFile.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstFile.ForeColor = System.Drawing.Color.MediumBlue;
			this.lstFile.ItemHeight = 14;
			this.lstFile.Location = new System.Drawing.Point(120, 64);
			this.lstFile.Name = "lstFile";
			this.lstFile.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstFile.Size = new System.Drawing.Size(248, 144);
			this.lstFile.TabIndex = 10;
			this.lstFile.DoubleClick += new System.EventHandler(this.lstFile_DoubleClick);
			this.lstFile.SelectedIndexChanged += new System.EventHandler(this.lstFile_SelectedIndexChanged);
			// 
			// pmtLabel2
			// 
			this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pmtLabel2.ForeColor = System.Drawing.Color.MediumBlue;
			this.pmtLabel2.Location = new System.Drawing.Point(16, 64);
			this.pmtLabel2.Name = "pmtLabel2";
			this.pmtLabel2.Size = new System.Drawing.Size(88, 48);
			this.pmtLabel2.TabIndex = 9;
			this.pmtLabel2.Text = "Danh sách tập tin mẫu";
			// 
			// pmtLabel1
			// 
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pmtLabel1.ForeColor = System.Drawing.Color.MediumBlue;
			this.pmtLabel1.Location = new System.Drawing.Point(16, 24);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.TabIndex = 8;
			this.pmtLabel1.Text = "Tên tập tin mẫu";
			// 
			// txtFile
			// 
			this.txtFile.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtFile.ForeColor = System.Drawing.Color.MediumBlue;
			this.txtFile.Location = new System.Drawing.Point(120, 24);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(248, 22);
			this.txtFile.TabIndex = 7;
			this.txtFile.Text = "";
			// 
			// OpenSaveTemplate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(442, 303);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.bnCancel);
			this.Controls.Add(this.bnOk);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenSaveTemplate";
			this.ShowInTaskbar = false;
			this.Text = "Chương Trình Nhận Dạng Bài Thi Trắc Nghiệm";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OpenSaveTemplate_KeyPress);
			this.Load += new System.EventHandler(this.OpenSaveTemplate_Load);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.bnOk, 0);
			this.Controls.SetChildIndex(this.bnCancel, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		private void OpenSaveTemplate_Load(object sender, System.EventArgs e)
		{
			// Setting the maximum size to the designed size keeps the dialog from being enlarged.
			MaximumSize=this.Size;
			this.Text=Common.FormatText(this.Text);
			mnuDel.Text=Common.FormatText(mnuDel.Text);
			string fName="";
			if(IsOpen)
			{
				lblTitle.Text="Mở Tập Tin Mẫu";
			}
			else
			{
				lblTitle.Text="Lưu Tập Tin Mẫu";
			}
			// Only bare file names are listed, so they can be compared with the name part of
			// FileName.
			string [] arr=System.IO.Directory.GetFiles(BasePath + strPath, "*.tpl");
			foreach(string s in arr)
			{
				fName=System.IO.Path.GetFileName(s);
				lstFile.Items.Add(fName);
			}
			lstFile.ContextMenu=contextMenu1;
			PmtGraphicMenu m=new PmtGraphicMenu();
			if(PubVars.CodeTable.ToLower()=="abc") m.Font=new System.Drawing.Font("_tahoma",8);
			m.Init(contextMenu1);
		}

		private void lstFile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtFile.Text=lstFile.Text;
		}

		private void bnOk_Click(object sender, System.EventArgs e)
		{
			if (txtFile.Text.Trim()=="")
			{
				MsgBox.Show("Tên tập tin mẫu không rỗng",PubVars.ProNameBrief);
				return;
			}
			// Names containing path separators or a wildcard are refused, so the name cannot point
			// outside the templates folder.
			if(txtFile.Text.IndexOf("\\")>=0 || txtFile.Text.IndexOf("/")>=0 || txtFile.Text.IndexOf("*")>=0)
			{
				MsgBox.Show("Tên tập tin mẫu không đúng qui cách đặt tên",PubVars.ProNameBrief);
				return;
			}
			// Kiểm tra tập tin mẫu đã có chưa khi lưu mới?
			if(!IsOpen)
			{
				string fName=this.FileName;
				// Only the part after the last backslash is checked against the list entries to
				// find an existing template.
				fName=fName.Substring(fName.LastIndexOf("\\")+1);
				if(lstFile.Items.IndexOf(fName)>=0)
				{
					if(MsgBox.Show("Tập tin mẫu này có rồi!. Lưu chồng?",PubVars.ProNameBrief,MsgBoxButton.YesNo)!=DialogResult.Yes) 
						return;
				}
			}
			// Setting DialogResult before Close lets the caller tell a confirmed choice from
			// Cancel.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void bnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuDel_Click(object sender, System.EventArgs e)
		{
			if(lstFile.SelectedIndex<0) return;
			if(MsgBox.Show("Xóa các tập tin đã chọn?", PubVars.ProNameBrief,MsgBoxButton.YesNo)==DialogResult.Yes) 
			{
				string dirPath=BasePath + strPath;
				// The selected items are copied first because the loop removes entries from the
				// list, which changes SelectedItems.
				string[] strItems=new string[lstFile.SelectedItems.Count];
				lstFile.SelectedItems.CopyTo(strItems,0);
				McTemplate tpl=null;
				string strFile=null;
				foreach(object o in strItems) 
				{
					try
					{
						// Each template is read back to find its pages. Each page image is deleted
						// by file name from the same folder, and then the template itself. If any
						// step fails, the rest of that file's work is skipped and the loop moves
						// on to the next file.
						tpl=(McTemplate)new SelvaRa.Scanner.Tools.XmlSerializationManager().DeSerialize(dirPath + o.ToString());
						lstFile.Items.Remove(o);
						foreach(McPage p in tpl.Pages) {
							strFile=System.IO.Path.GetFileName(p.ImageFile);
							System.IO.File.Delete(dirPath + strFile);
						}
						System.IO.File.Delete(dirPath + o.ToString());
					}catch{}
				}
				txtFile.Text="";
			}
		}

		private void OpenSaveTemplate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter acts like the OK button.
			if(e.KeyChar=='\r') bnOk_Click(null,null);
		}

		private void lstFile_DoubleClick(object sender, System.EventArgs e)
		{
			if(lstFile.SelectedIndex<0) return;
			bnOk_Click(null,null);
		}
		#endregion			



		
	}
}
