/*
 * Lets the user pick which batch folders under ExamDir/CurSubject to process and which .tpl
 * template to use. On load it lists the batch subfolders, all checked by default. It also lists
 * the template files in CurDir/Data/Templates and preselects the template saved in Subject.filemau
 * for the current subject. Picking a template puts its name in the read-only box and its full path
 * in the hidden txtFStandard. OK succeeds only with at least one checked batch and an existing
 * template file. Callers then read SelectedDir and txtFStandard.Text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Chọn các lô bài làm (thư mục con của ExamDir\CurSubject) và mẫu nhận dạng cho Progress.
	/// </summary>
	public class Project : PmtForm
	{
		/// <summary>
		/// Holds the checked folder names, not full paths, and is filled only when OK succeeds;
		/// until then it is an empty array, never null.
		/// </summary>
		public string[]				SelectedDir = new string[0];
		public TextBox				txtTemplate;
		/// <summary>
		/// Hidden; carries the full template path to the caller, and stays empty while no template
		/// is selected.
		/// </summary>
		public TextBox				txtFStandard;
		private CheckedListBox		lstDir;
		private ListBox				lstTemplate;
		private Label				lblDir;
		private Label				lblTemplate;
		private PmtButton			bnOK;
		private PmtButton			bnCancel;

		public Project()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblDir = new Label();
			this.lstDir = new CheckedListBox();
			this.lblTemplate = new Label();
			this.lstTemplate = new ListBox();
			this.txtTemplate = new TextBox();
			this.txtFStandard = new TextBox();
			this.bnOK = new PmtButton();
			this.bnCancel = new PmtButton();
			this.SuspendLayout();
			// 
			// lblDir
			// 
			this.lblDir.Location = new Point(12, 32);
			this.lblDir.Size = new Size(200, 16);
			this.lblDir.Text = "Lô bài làm";
			// 
			// lstDir
			// 
			this.lstDir.CheckOnClick = true;
			this.lstDir.Location = new Point(12, 50);
			this.lstDir.Size = new Size(200, 184);
			// 
			// lblTemplate
			// 
			this.lblTemplate.Location = new Point(224, 32);
			this.lblTemplate.Size = new Size(200, 16);
			this.lblTemplate.Text = "Mẫu nhận dạng";
			// 
			// lstTemplate
			// 
			this.lstTemplate.Location = new Point(224, 50);
			this.lstTemplate.Size = new Size(200, 158);
			this.lstTemplate.SelectedIndexChanged += new EventHandler(this.lstTemplate_SelectedIndexChanged);
			// 
			// txtTemplate
			// 
			this.txtTemplate.Location = new Point(224, 214);
			this.txtTemplate.ReadOnly = true;
			this.txtTemplate.Size = new Size(200, 20);
			// 
			// txtFStandard
			// 
			this.txtFStandard.Visible = false;
			// 
			// bnOK
			// 
			this.bnOK.Location = new Point(268, 246);
			this.bnOK.Size = new Size(75, 26);
			this.bnOK.Text = "Đồng ý";
			this.bnOK.Click += new EventHandler(this.bnOK_Click);
			// 
			// bnCancel
			// 
			this.bnCancel.DialogResult = DialogResult.Cancel;
			this.bnCancel.Location = new Point(349, 246);
			this.bnCancel.Size = new Size(75, 26);
			this.bnCancel.Text = "Thoát";
			// 
			// Project
			// 
			this.AcceptButton = this.bnOK;
			this.CancelButton = this.bnCancel;
			this.ClientSize = new Size(436, 284);
			this.Controls.Add(this.lblDir);
			this.Controls.Add(this.lstDir);
			this.Controls.Add(this.lblTemplate);
			this.Controls.Add(this.lstTemplate);
			this.Controls.Add(this.txtTemplate);
			this.Controls.Add(this.txtFStandard);
			this.Controls.Add(this.bnOK);
			this.Controls.Add(this.bnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Nhận Dạng";
			this.lblTitle.Text = "Chọn lô bài làm và mẫu nhận dạng";
			this.Load += new EventHandler(this.Project_Load);
			this.ResumeLayout(false);
		}

		private string TemplateDir
		{
			get { return Path.Combine(PublicVars.CurDir, "Data", "Templates"); }
		}

		private void Project_Load(object sender, EventArgs e)
		{
			lstDir.Items.Clear();
			// Backslashes in ExamDir are turned into the platform separator before joining, so a
			// Windows-style stored path still resolves.
			string dir = Path.Combine(PublicVars.ExamDir.Replace('\\', Path.DirectorySeparatorChar), PublicVars.CurSubject);
			if (Directory.Exists(dir))
			{
				string[] dirs = Directory.GetDirectories(dir);
				Array.Sort<string>(dirs);
				foreach (string d in dirs)
				{
					// The true argument checks every batch, so by default all batches are
					// processed.
					lstDir.Items.Add(Path.GetFileName(d), true);
				}
			}

			lstTemplate.Items.Clear();
			if (Directory.Exists(TemplateDir))
			{
				string[] files = Directory.GetFiles(TemplateDir, "*.tpl");
				Array.Sort<string>(files);
				foreach (string f in files)
				{
					lstTemplate.Items.Add(Path.GetFileName(f));
				}
			}

			// mẫu đã dùng lần trước cho môn thi này
			try
			{
				DataTable dt = DbConnect.Select("Select filemau From Subject Where SubjectNbr=?",
					new OleDbParameter[] { new OleDbParameter("SubjectNbr", PublicVars.CurSubject) });
				// IndexOf gives -1 when the saved template is no longer in the folder, which
				// clears the selection; a missing row throws and the empty catch just leaves
				// nothing selected.
				lstTemplate.SelectedIndex = lstTemplate.Items.IndexOf(dt.Rows[0]["filemau"].ToString());
			}
			catch {}
		}

		private void lstTemplate_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtTemplate.Text = lstTemplate.Text;
			// An empty selection yields an empty path, which File.Exists rejects in bnOK_Click.
			txtFStandard.Text = lstTemplate.Text == "" ? "" : Path.Combine(TemplateDir, lstTemplate.Text);
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			if (lstDir.CheckedItems.Count == 0)
			{
				MsgBox.Show("Chọn lô bài làm (thư mục con của " + Path.Combine(PublicVars.ExamDir.Replace('\\', Path.DirectorySeparatorChar), PublicVars.CurSubject) + ")!", PubVars.ProNameBrief);
				return;
			}
			if (!File.Exists(txtFStandard.Text))
			{
				MsgBox.Show("Chọn mẫu nhận dạng!", PubVars.ProNameBrief);
				return;
			}
			SelectedDir = new string[lstDir.CheckedItems.Count];
			lstDir.CheckedItems.CopyTo(SelectedDir, 0);
			// The result is Yes, not OK, so callers must test for Yes; setting it closes the modal
			// dialog.
			DialogResult = DialogResult.Yes;
		}
	}
}
