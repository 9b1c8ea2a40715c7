/*
 * Base window for the program's forms. It adds a shadow label over the inherited title, a
 * separator line, a shared image list and OK/Exit buttons. The constructor builds the controls
 * and, outside design mode, parents the shadow inside lblTitle and copies DbConnect.Connection.
 * Load sets the caption, optionally fixes the size and sets Loaded. Enter and Escape call the
 * virtual RunCmdDefault and RunCmdExit, which are empty here for subclasses to override.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using System.Data.OleDb;

namespace SelvaRa
{
	public class FormBase : PmtSoft.Windows.Forms.PmtForm
    {
		[System.ComponentModel.DefaultValue(false)]
		public bool AllowSizing  
		{
			get { return FAllowSizing; }
			set { FAllowSizing = value ;}
		}

        /// <summary>
        /// Always returns false.
        /// </summary>
        protected bool FullFunction
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// When false, Load pins MinimumSize and MaximumSize to the size the form has at load time.
        /// </summary>
        private bool FAllowSizing=true;

		private System.Windows.Forms.GroupBox gLine1;
		public  System.Windows.Forms.GroupBox LineLabel;
		protected PmtSoft.Windows.Forms.PmtLabel shadow;
		protected System.Data.OleDb.OleDbConnection oleDbConnection;
        public System.Windows.Forms.ImageList images;
		protected PmtSoft.Windows.Forms.PmtMenuButton bnOK1;
		protected PmtSoft.Windows.Forms.PmtMenuButton bnExit1;
        /// <summary>
        /// Becomes true only at the end of the Load handler.
        /// </summary>
        public bool Loaded = false;
        private System.ComponentModel.IContainer components = null;

		public FormBase()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent() ;
			if (!this.DesignMode)
			{
				// This copies the reference held at construction, so a later
				// DbConnect.ResetConnecttion does not change this field.
				oleDbConnection = DbConnect.Connection;
				shadow.Font = lblTitle.Font;
				shadow.Size = lblTitle.Size;
				lblTitle.Controls.Add(shadow);
				// Sits inside lblTitle, one pixel to the left of its origin.
				shadow.Location = new System.Drawing.Point(-1,0);
			}
			shadow.Paint += new PaintEventHandler(shadow_Paint);
		}

		private void shadow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		#region Event handles
		protected void bnExitClick(object sender, System.EventArgs e)
		{
			Close() ;
		}
		
		protected void bnOKClick(object sender, System.EventArgs e)
		{
		}
		#endregion

        #region form and control

        private void FormBase_Load(object a, System.EventArgs b)
        {
            Text = PubFuncs.FormatText(PublicVars.ProductNameFull);
            shadow.Text = lblTitle.Text;
            shadow.ForeColor = Color.Blue;
            shadow.Visible = false;
            // Setting both limits to the current size stops resizing.
            if (!FAllowSizing && !DesignMode)
            {
                this.MaximumSize = this.Size;
                this.MinimumSize = this.Size;
            }
			bnOK1.BringToFront();
			bnExit1.BringToFront();
            Loaded=true;
        }
        protected virtual void RunCmdDefault()
        {
        }

        protected virtual void RunCmdExit()
        {
        }

        private void FormBase_Resize(object a, System.EventArgs b)
        {
            // Keeps the separator at full form width, the title 16 pixels narrower, and the shadow
            // the same size as the title.
            gLine1.Width = this.Width;
			lblTitle.Width = Width - 16;
			shadow.Size = lblTitle.Size;
        }

        private void lblTitle_TextChanged(object a, System.EventArgs b)
        {
			shadow.Text=lblTitle.Text;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData holds the modifiers too, so Shift+Enter or Ctrl+Escape matches neither
            // branch.
            if (e.KeyData == Keys.Return) RunCmdDefault();
            else
                if (e.KeyData == Keys.Escape) RunCmdExit();
            base.OnKeyDown(e);
        }

        private void lblTitle_Paint(object a, System.Windows.Forms.PaintEventArgs b)
        {
			// Together with lblTitle_TextChanged this keeps the title and shadow texts equal in
			// both directions.
			lblTitle.Text=shadow.Text;
        }
        #endregion

        #region Show form
        /// <summary>
        /// Shows f modally without a taskbar entry and returns its dialog result.
        /// </summary>
        public DialogResult ShowForm(Form f)
        {
			f.ShowInTaskbar=false;
			DialogResult ret = f.ShowDialog();
			return ret;
        }
        #endregion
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
			this.gLine1 = new System.Windows.Forms.GroupBox();
			this.shadow = new PmtSoft.Windows.Forms.PmtLabel();
			this.LineLabel = new System.Windows.Forms.GroupBox();
			this.oleDbConnection = new System.Data.OleDb.OleDbConnection();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.bnOK1 = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnExit1 = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.panelHeader.Controls.Add(this.shadow);
			this.panelHeader.Size = new System.Drawing.Size(515, 20);
			this.panelHeader.Controls.SetChildIndex(this.shadow, 0);
			this.panelHeader.Controls.SetChildIndex(this.lblTitle, 0);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 400);
			this.stInfo.Size = new System.Drawing.Size(515, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 395;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.FontShadow = System.Drawing.Color.White;
			this.lblTitle.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblTitle.Location = new System.Drawing.Point(15, 0);
			this.lblTitle.Size = new System.Drawing.Size(513, 20);
			this.lblTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.lblTitle_Paint);
			this.lblTitle.TextChanged += new System.EventHandler(this.lblTitle_TextChanged);
			// 
			// gLine1
			// 
			this.gLine1.Location = new System.Drawing.Point(0, 23);
			this.gLine1.Name = "gLine1";
			this.gLine1.Size = new System.Drawing.Size(517, 2);
			this.gLine1.TabIndex = 66;
			this.gLine1.TabStop = false;
			// 
			// shadow
			// 
			this.shadow.Font = new System.Drawing.Font("Tahoma", 8F);
			this.shadow.FontShadow = System.Drawing.Color.Transparent;
			this.shadow.ForeColor = System.Drawing.Color.White;
			this.shadow.Location = new System.Drawing.Point(181, 4);
			this.shadow.Name = "shadow";
			this.shadow.Size = new System.Drawing.Size(80, 13);
			this.shadow.TabIndex = 67;
			this.shadow.Text = "Shadowed Title";
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-1, 199);
			this.LineLabel.Name = "LineLabel";
			this.LineLabel.Size = new System.Drawing.Size(517, 2);
			this.LineLabel.TabIndex = 67;
			this.LineLabel.TabStop = false;
			// 
			// images
			// 
			this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
			this.images.TransparentColor = System.Drawing.Color.Magenta;
			this.images.Images.SetKeyName(0, "");
			this.images.Images.SetKeyName(1, "");
			this.images.Images.SetKeyName(2, "");
			this.images.Images.SetKeyName(3, "");
			this.images.Images.SetKeyName(4, "");
			this.images.Images.SetKeyName(5, "");
			this.images.Images.SetKeyName(6, "");
			this.images.Images.SetKeyName(7, "");
			this.images.Images.SetKeyName(8, "");
			this.images.Images.SetKeyName(9, "");
			this.images.Images.SetKeyName(10, "");
			this.images.Images.SetKeyName(11, "");
			this.images.Images.SetKeyName(12, "");
			this.images.Images.SetKeyName(13, "");
			this.images.Images.SetKeyName(14, "");
			this.images.Images.SetKeyName(15, "");
			this.images.Images.SetKeyName(16, "");
			this.images.Images.SetKeyName(17, "");
			this.images.Images.SetKeyName(18, "");
			this.images.Images.SetKeyName(19, "");
			this.images.Images.SetKeyName(20, "");
			this.images.Images.SetKeyName(21, "");
			this.images.Images.SetKeyName(22, "");
			this.images.Images.SetKeyName(23, "");
			this.images.Images.SetKeyName(24, "");
			this.images.Images.SetKeyName(25, "");
			this.images.Images.SetKeyName(26, "");
			this.images.Images.SetKeyName(27, "");
			this.images.Images.SetKeyName(28, "");
			this.images.Images.SetKeyName(29, "");
			this.images.Images.SetKeyName(30, "");
			this.images.Images.SetKeyName(31, "");
			this.images.Images.SetKeyName(32, "");
			this.images.Images.SetKeyName(33, "check.bmp");
			// 
			// bnOK1
			// 
			this.bnOK1.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
			this.bnOK1.BackColor = System.Drawing.Color.Transparent;
			this.bnOK1.ColorBase = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(209)), ((System.Byte)(240)));
			this.bnOK1.ColorBaseStroke = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(187)), ((System.Byte)(213)));
			this.bnOK1.ColorOn = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(214)), ((System.Byte)(78)));
			this.bnOK1.ColorOnStroke = System.Drawing.Color.FromArgb(((System.Byte)(196)), ((System.Byte)(177)), ((System.Byte)(118)));
			this.bnOK1.ColorPress = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.bnOK1.ColorPressStroke = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.bnOK1.FadingSpeed = 35;
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnOK1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnOK1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnOK1.ForeColor = System.Drawing.Color.Navy;
			this.bnOK1.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
			this.bnOK1.ImageIndex = 12;
			this.bnOK1.ImageList = this.images;
			this.bnOK1.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.CenterLeft;
			this.bnOK1.ImageOffset = 0;
			this.bnOK1.IsPressed = false;
			this.bnOK1.KeepPress = false;
			this.bnOK1.Location = new System.Drawing.Point(232, 248);
			this.bnOK1.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnOK1.MenuPos = new System.Drawing.Point(0, 0);
			this.bnOK1.Name = "bnOK1";
			this.bnOK1.Radius = 4;
			this.bnOK1.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
			this.bnOK1.Size = new System.Drawing.Size(72, 26);
			this.bnOK1.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
			this.bnOK1.SplitDistance = 0;
			this.bnOK1.TabIndex = 73;
			this.bnOK1.Text = "Lưu";
			this.bnOK1.Title = "";
			this.bnOK1.UseVisualStyleBackColor = true;
			// 
			// bnExit1
			// 
			this.bnExit1.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
			this.bnExit1.BackColor = System.Drawing.Color.Transparent;
			this.bnExit1.ColorBase = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(209)), ((System.Byte)(240)));
			this.bnExit1.ColorBaseStroke = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(187)), ((System.Byte)(213)));
			this.bnExit1.ColorOn = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(214)), ((System.Byte)(78)));
			this.bnExit1.ColorOnStroke = System.Drawing.Color.FromArgb(((System.Byte)(196)), ((System.Byte)(177)), ((System.Byte)(118)));
			this.bnExit1.ColorPress = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.bnExit1.ColorPressStroke = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.bnExit1.FadingSpeed = 35;
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnExit1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnExit1.ForeColor = System.Drawing.Color.Navy;
			this.bnExit1.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
			this.bnExit1.Image = global::SelvaRa.Properties.Resources.back;
			this.bnExit1.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.CenterLeft;
			this.bnExit1.ImageOffset = 0;
			this.bnExit1.IsPressed = false;
			this.bnExit1.KeepPress = false;
			this.bnExit1.Location = new System.Drawing.Point(317, 248);
			this.bnExit1.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnExit1.MenuPos = new System.Drawing.Point(0, 0);
			this.bnExit1.Name = "bnExit1";
			this.bnExit1.Radius = 4;
			this.bnExit1.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
			this.bnExit1.Size = new System.Drawing.Size(72, 26);
			this.bnExit1.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
			this.bnExit1.SplitDistance = 0;
			this.bnExit1.TabIndex = 74;
			this.bnExit1.Text = "Thoát";
			this.bnExit1.Title = "";
			this.bnExit1.UseVisualStyleBackColor = true;
			// 
			// FormBase
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(515, 400);
			this.Controls.Add(this.bnExit1);
			this.Controls.Add(this.bnOK1);
			this.Controls.Add(this.LineLabel);
			this.Controls.Add(this.gLine1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBase";
			this.ShowInTaskbar = false;
			this.Text = "Chương Trình Quản Lý Thi Trắc Nghiệm";
			this.Resize += new System.EventHandler(this.FormBase_Resize);
			this.Load += new System.EventHandler(this.FormBase_Load);
			this.Controls.SetChildIndex(this.gLine1, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
