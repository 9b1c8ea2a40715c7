/*
 * An About dialog built on PmtForm that shows product, author and registration details. About_Load
 * fills the registration labels from stored settings, depending on a check against FreeImage
 * values. The Register button opens the Register dialog and, on a Yes result, runs About_Load
 * again. The code table combo box saves a new "CodeTable" setting and exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Scanner
{
	using PmtSoft.Windows.Forms;

	///	<summary>
	///	Summary description for About.
	///	</summary>
	public class About : PmtForm
	{
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblVersion;
		private PmtSoft.Windows.Forms.PmtButton btnExit;
		private PmtSoft.Windows.Forms.PmtButton btnRegister;
		private System.Windows.Forms.GroupBox grpInfo;
		private System.Windows.Forms.GroupBox grpSeparator;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.GroupBox grpAuthors;
		private System.Windows.Forms.Label lblAuthor1;
		private System.Windows.Forms.Label lblAuthor1Contact;
		private System.Windows.Forms.GroupBox grpRegistration;
		private System.Windows.Forms.Label lblOffice;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblRegister;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblCodeTable;
		private System.Windows.Forms.ComboBox cboCode;
		private System.Windows.Forms.Label lblAuthor2Contact;
		private System.Windows.Forms.Label lblAuthor2;
		private System.Windows.Forms.LinkLabel lnkWebsite;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public About()
		{
			InitializeComponent();
		}

		///	<summary>
		///	Clean up any resources being used.
		///	</summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnExit = new PmtSoft.Windows.Forms.PmtButton();
			this.btnRegister = new PmtSoft.Windows.Forms.PmtButton();
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.lnkWebsite = new System.Windows.Forms.LinkLabel();
			this.grpAuthors = new System.Windows.Forms.GroupBox();
			this.lblAuthor2Contact = new System.Windows.Forms.Label();
			this.lblAuthor2 = new System.Windows.Forms.Label();
			this.lblAuthor1Contact = new System.Windows.Forms.Label();
			this.lblAuthor1 = new System.Windows.Forms.Label();
			this.lblRegister = new System.Windows.Forms.Label();
			this.grpRegistration = new System.Windows.Forms.GroupBox();
			this.lblOffice = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.grpSeparator = new System.Windows.Forms.GroupBox();
			this.lblCodeTable = new System.Windows.Forms.Label();
			this.cboCode = new System.Windows.Forms.ComboBox();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.grpInfo.SuspendLayout();
			this.grpAuthors.SuspendLayout();
			this.grpRegistration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(450, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 373);
			this.stInfo.Size = new System.Drawing.Size(450, 24);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 330;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(448, 20);
			this.lblTitle.Text = "Giới Thiệu Sản Phẩm";
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductName.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblProductName.Location = new System.Drawing.Point(54, 40);
			this.lblProductName.Name = "label1";
			this.lblProductName.Size = new System.Drawing.Size(370, 23);
			this.lblProductName.TabIndex = 2;
			this.lblProductName.Text = "Chương Trình Nhận Dạng Bài Thi Trắc Nghiệm (SelvaRa.Scanner)";
			this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersion.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblVersion.Location = new System.Drawing.Point(54, 64);
			this.lblVersion.Name = "label2";
			this.lblVersion.Size = new System.Drawing.Size(370, 23);
			this.lblVersion.TabIndex = 3;
			this.lblVersion.Text = "Phiên Bản 2007.05";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.Transparent;
			this.btnExit.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnExit.Image = null;
			this.btnExit.Location = new System.Drawing.Point(376, 363);
			this.btnExit.Name = "exit";
			this.btnExit.Size = new System.Drawing.Size(56, 23);
			this.btnExit.TabIndex = 4;
			this.btnExit.Text = "Thoát";
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnRegister
			// 
			this.btnRegister.BackColor = System.Drawing.Color.Transparent;
			this.btnRegister.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnRegister.Image = null;
			this.btnRegister.Location = new System.Drawing.Point(9, 363);
			this.btnRegister.Name = "reg";
			this.btnRegister.Size = new System.Drawing.Size(124, 23);
			this.btnRegister.TabIndex = 5;
			this.btnRegister.Text = "Đăng ký/Sửa tên CQ";
			this.btnRegister.UseVisualStyleBackColor = false;
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.lnkWebsite);
			this.grpInfo.Controls.Add(this.grpAuthors);
			this.grpInfo.Controls.Add(this.lblRegister);
			this.grpInfo.Controls.Add(this.grpRegistration);
			this.grpInfo.Controls.Add(this.picLogo);
			this.grpInfo.Controls.Add(this.lblCopyright);
			this.grpInfo.Location = new System.Drawing.Point(16, 32);
			this.grpInfo.Name = "groupBox1";
			this.grpInfo.Size = new System.Drawing.Size(416, 306);
			this.grpInfo.TabIndex = 6;
			this.grpInfo.TabStop = false;
			// 
			// lnkWebsite
			// 
			this.lnkWebsite.AutoSize = true;
			this.lnkWebsite.LinkArea = new System.Windows.Forms.LinkArea(9, 30);
			this.lnkWebsite.Location = new System.Drawing.Point(112, 80);
			this.lnkWebsite.Name = "linkLabel1";
			this.lnkWebsite.Size = new System.Drawing.Size(205, 17);
			this.lnkWebsite.TabIndex = 9;
			this.lnkWebsite.TabStop = true;
			this.lnkWebsite.Text = "Website: http://www.nsv.example/dorbeLia";
			this.lnkWebsite.UseCompatibleTextRendering = true;
			this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
			// 
			// grpAuthors
			// 
			this.grpAuthors.Controls.Add(this.lblAuthor2Contact);
			this.grpAuthors.Controls.Add(this.lblAuthor2);
			this.grpAuthors.Controls.Add(this.lblAuthor1Contact);
			this.grpAuthors.Controls.Add(this.lblAuthor1);
			this.grpAuthors.Location = new System.Drawing.Point(112, 100);
			this.grpAuthors.Name = "groupBox3";
			this.grpAuthors.Size = new System.Drawing.Size(280, 85);
			this.grpAuthors.TabIndex = 1;
			this.grpAuthors.TabStop = false;
			// 
			// lblAuthor2Contact
			// 
			this.lblAuthor2Contact.BackColor = System.Drawing.Color.Transparent;
			this.lblAuthor2Contact.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAuthor2Contact.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblAuthor2Contact.Location = new System.Drawing.Point(16, 57);
			this.lblAuthor2Contact.Name = "label5";
			this.lblAuthor2Contact.Size = new System.Drawing.Size(232, 23);
			this.lblAuthor2Contact.TabIndex = 3;
			this.lblAuthor2Contact.Text = "ĐT: 0900000002 Mail: dev2@mail.example";
			// 
			// lblAuthor2
			// 
			this.lblAuthor2.BackColor = System.Drawing.Color.Transparent;
			this.lblAuthor2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAuthor2.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblAuthor2.Location = new System.Drawing.Point(16, 41);
			this.lblAuthor2.Name = "label8";
			this.lblAuthor2.Size = new System.Drawing.Size(256, 23);
			this.lblAuthor2.TabIndex = 2;
			this.lblAuthor2.Text = "Lê Minh Tú - Kỹ sư ";
			// 
			// lblAuthor1Contact
			// 
			this.lblAuthor1Contact.BackColor = System.Drawing.Color.Transparent;
			this.lblAuthor1Contact.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAuthor1Contact.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblAuthor1Contact.Location = new System.Drawing.Point(16, 25);
			this.lblAuthor1Contact.Name = "label4";
			this.lblAuthor1Contact.Size = new System.Drawing.Size(232, 23);
			this.lblAuthor1Contact.TabIndex = 1;
			this.lblAuthor1Contact.Text = "ĐT: 0900000001 Mail: dev1@mail.example";
			// 
			// lblAuthor1
			// 
			this.lblAuthor1.BackColor = System.Drawing.Color.Transparent;
			this.lblAuthor1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAuthor1.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblAuthor1.Location = new System.Drawing.Point(16, 9);
			this.lblAuthor1.Name = "label3";
			this.lblAuthor1.Size = new System.Drawing.Size(256, 23);
			this.lblAuthor1.TabIndex = 0;
			this.lblAuthor1.Text = "Thạc sĩ Phạm Đức Long-Đại học Bách Khoa TP.HCM";
			// 
			// lblRegister
			// 
			this.lblRegister.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRegister.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblRegister.Location = new System.Drawing.Point(104, 188);
			this.lblRegister.Name = "register";
			this.lblRegister.Size = new System.Drawing.Size(264, 23);
			this.lblRegister.TabIndex = 3;
			this.lblRegister.Text = "Đăng ký:";
			// 
			// grpRegistration
			// 
			this.grpRegistration.Controls.Add(this.lblOffice);
			this.grpRegistration.Controls.Add(this.lblName);
			this.grpRegistration.Location = new System.Drawing.Point(112, 212);
			this.grpRegistration.Name = "groupBox4";
			this.grpRegistration.Size = new System.Drawing.Size(280, 80);
			this.grpRegistration.TabIndex = 2;
			this.grpRegistration.TabStop = false;
			// 
			// lblOffice
			// 
			this.lblOffice.AutoSize = true;
			this.lblOffice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOffice.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblOffice.Location = new System.Drawing.Point(48, 48);
			this.lblOffice.Name = "comp";
			this.lblOffice.Size = new System.Drawing.Size(0, 13);
			this.lblOffice.TabIndex = 2;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblName.Location = new System.Drawing.Point(48, 24);
			this.lblName.Name = "name";
			this.lblName.Size = new System.Drawing.Size(0, 13);
			this.lblName.TabIndex = 1;
			// 
			// picLogo
			// 
			this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.picLogo.Location = new System.Drawing.Point(8, 100);
			this.picLogo.Name = "pictureBox1";
			this.picLogo.Size = new System.Drawing.Size(96, 88);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 0;
			this.picLogo.TabStop = false;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCopyright.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblCopyright.Location = new System.Drawing.Point(38, 52);
			this.lblCopyright.Name = "label6";
			this.lblCopyright.Size = new System.Drawing.Size(370, 23);
			this.lblCopyright.TabIndex = 8;
			this.lblCopyright.Text = "All right reserved";
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// grpSeparator
			// 
			this.grpSeparator.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.grpSeparator.Location = new System.Drawing.Point(0, 350);
			this.grpSeparator.Name = "groupBox2";
			this.grpSeparator.Size = new System.Drawing.Size(464, 3);
			this.grpSeparator.TabIndex = 7;
			this.grpSeparator.TabStop = false;
			// 
			// lblCodeTable
			// 
			this.lblCodeTable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCodeTable.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblCodeTable.Location = new System.Drawing.Point(139, 367);
			this.lblCodeTable.Name = "label7";
			this.lblCodeTable.Size = new System.Drawing.Size(125, 23);
			this.lblCodeTable.TabIndex = 8;
			this.lblCodeTable.Text = "Bảng mã hệ thống";
			// 
			// cboCode
			// 
			this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCode.Items.AddRange(new object[] {
            "Uni",
            "Abc"});
			this.cboCode.Location = new System.Drawing.Point(248, 365);
			this.cboCode.Name = "cboCode";
			this.cboCode.Size = new System.Drawing.Size(64, 21);
			this.cboCode.TabIndex = 9;
			this.cboCode.SelectedIndexChanged += new System.EventHandler(this.cboCode_SelectedIndexChanged);
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(450, 397);
			this.Controls.Add(this.cboCode);
			this.Controls.Add(this.lblCodeTable);
			this.Controls.Add(this.grpSeparator);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.grpInfo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.Text = "Chương Trình Nhận Dạng Bài Thi Trắc Nghiệm";
			this.Load += new System.EventHandler(this.About_Load);
			this.Controls.SetChildIndex(this.grpInfo, 0);
			this.Controls.SetChildIndex(this.lblProductName, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.btnExit, 0);
			this.Controls.SetChildIndex(this.btnRegister, 0);
			this.Controls.SetChildIndex(this.grpSeparator, 0);
			this.Controls.SetChildIndex(this.lblCodeTable, 0);
			this.Controls.SetChildIndex(this.cboCode, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.grpInfo.ResumeLayout(false);
			this.grpInfo.PerformLayout();
			this.grpAuthors.ResumeLayout(false);
			this.grpRegistration.ResumeLayout(false);
			this.grpRegistration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void About_Load(object sender, System.EventArgs e)
		{
			// Setting the maximum to the current size stops the user from enlarging the dialog.
			this.MaximumSize = this.Size;
			this.Text = Common.FormatText(this.Text);
			// Setting Text on a DropDownList selects the matching item and can raise
			// SelectedIndexChanged. The handler returns at once because the text equals
			// PubVars.CodeTable.
			cboCode.Text = PubVars.CodeTable;

			string RS = FreeImage.RandString();
			// The registered branch runs only when the two FreeImage results, both derived from
			// the same random string RS, are equal. Otherwise the name and office labels stay
			// empty.
			if (FreeImage.ToCmp(RS).Equals(FreeImage.FVXv3("MCTESTLITE", RS)))
			{
				lblOffice.Text = "Cơ quan: " + Common.ReadStrSetting("Office");
				lblName.Text = "Tên: " + Common.ReadStrSetting("Name");
				// This appends to the label's current text, so each run of About_Load adds another
				// suffix unless the text is reset first.
				lblRegister.Text += " (Đã đăng ký)";
			}
			else lblRegister.Text += " (Bản chạy thử)";
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			Register fReg = new Register();
			if (fReg.ShowDialog() == DialogResult.Yes)
			{
				// The label is reset before About_Load runs again, so the status suffix does not
				// appear twice.
				lblRegister.Text = "Đăng ký:";
				About_Load(null, null);
				if (PubVars.fMain != null) PubVars.fMain.Text = PubVars.fMain.cl.GetString("Text", "Report Designer", true);
			}
		}

		private void cboCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The comparison ignores case. Selections that match the current table, including the
			// programmatic resets, therefore cause no prompt.
			if (cboCode.Text.ToLower() == PubVars.CodeTable.ToLower()) return;
			if (MsgBox.Show("Font hệ thống sẽ đổi, có lưu không?", PubVars.ProNameBrief, MsgBoxButton.YesNo) == DialogResult.Yes)
			{
				// The new table is only saved here. It takes effect after the restart that
				// follows.
				Common.WriteSetting("CodeTable", cboCode.Text);
				MsgBox.Show("Hãy khởi động chương trình lại", PubVars.ProNameBrief);
				Application.Exit();
			}
			else cboCode.Text = PubVars.CodeTable;
		}

		private void lnkWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.nsv.example/dorbelia");
		}
	}
}
