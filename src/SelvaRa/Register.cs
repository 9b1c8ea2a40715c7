/*
 * Registration dialog. It shows this machine's code, pre-fills office and name from saved
 * settings, and checks the entered key when Register is clicked. Only a key that passes the check
 * is saved, together with office and name, and the dialog then returns DialogResult.Yes. Cancel is
 * wired to btnExit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Đăng ký sử dụng: cơ quan, tên và mã đăng ký của máy này.
    /// Trả về DialogResult.Yes khi đăng ký thành công.
    /// </summary>
    public class Register : PmtForm
    {
        private Label lblMachine;
        private PmtTextBox txtMachine;
        private Label lblOffice;
        private PmtTextBox txtOffice;
        private Label lblName;
        private PmtTextBox txtName;
        private Label lblKey;
        private PmtTextBox txtKey;
        private PmtButton btnRegister;
        private PmtButton btnExit;

        public Register()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMachine = new Label();
            this.txtMachine = new PmtTextBox();
            this.lblOffice = new Label();
            this.txtOffice = new PmtTextBox();
            this.lblName = new Label();
            this.txtName = new PmtTextBox();
            this.lblKey = new Label();
            this.txtKey = new PmtTextBox();
            this.btnRegister = new PmtButton();
            this.btnExit = new PmtButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Đăng ký sử dụng";
            this.lblTitle.ForeColor = Color.RoyalBlue;
            this.lblTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblTitle.Size = new Size(380, 20);
            // 
            // labels and text boxes
            // 
            this.lblMachine.Location = new Point(12, 38);
            this.lblMachine.Size = new Size(90, 20);
            this.lblMachine.Text = "Mã máy:";
            this.txtMachine.Location = new Point(105, 35);
            this.txtMachine.Size = new Size(270, 20);
            this.txtMachine.ReadOnly = true;
            this.txtMachine.TabStop = false;
            this.lblOffice.Location = new Point(12, 68);
            this.lblOffice.Size = new Size(90, 20);
            this.lblOffice.Text = "Cơ quan:";
            this.txtOffice.Location = new Point(105, 65);
            this.txtOffice.Size = new Size(270, 20);
            this.txtOffice.TabIndex = 0;
            this.lblName.Location = new Point(12, 98);
            this.lblName.Size = new Size(90, 20);
            this.lblName.Text = "Tên:";
            this.txtName.Location = new Point(105, 95);
            this.txtName.Size = new Size(270, 20);
            this.txtName.TabIndex = 1;
            this.lblKey.Location = new Point(12, 128);
            this.lblKey.Size = new Size(90, 20);
            this.lblKey.Text = "Mã đăng ký:";
            this.txtKey.Location = new Point(105, 125);
            this.txtKey.Size = new Size(270, 20);
            this.txtKey.TabIndex = 2;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(205, 160);
            this.btnRegister.Size = new Size(80, 26);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "Đăng ký";
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(295, 160);
            this.btnExit.Size = new Size(80, 26);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Thoát";
            // 
            // Register
            // 
            this.AcceptButton = this.btnRegister;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(390, 200);
            this.Controls.AddRange(new Control[] { this.lblMachine, this.txtMachine, this.lblOffice, this.txtOffice,
                this.lblName, this.txtName, this.lblKey, this.txtKey, this.btnRegister, this.btnExit });
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Đăng ký";
            this.Load += new EventHandler(this.Register_Load);
            this.ResumeLayout(false);
        }

        private void Register_Load(object sender, EventArgs e)
        {
            // Read-only, because this code is what the user sends to get a key.
            txtMachine.Text = Config.MachineCode();
            txtOffice.Text = Config.ReadStrSetting("Office");
            txtName.Text = Config.ReadStrSetting("Name");
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string key = txtKey.Text.Trim();
            // Both sides of the comparison use the same fresh random string. Because of that, the
            // result depends only on the key, the product code and this machine.
            string hexStr = Config.RandString();
            // A mismatch keeps the dialog open, with focus back on the key box.
            if (!Config.ToCmp(hexStr, key).Equals(Config.FVXv3("MCTESTLITE", hexStr)))
            {
                MsgBox.Show("Mã đăng ký không đúng!", PublicVars.msgTitle);
                txtKey.Focus();
                return;
            }
            // Settings are written only after the check has passed.
            Config.WriteSetting("Office", txtOffice.Text.Trim());
            Config.WriteSetting("Name", txtName.Text.Trim());
            Config.WriteSetting("RegKey", key);
            this.DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
