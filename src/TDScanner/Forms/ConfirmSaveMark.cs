/*
 * Lets the user confirm, per page, which recognition marks are saved. The constructor builds one
 * label and one combo for each of PubVars.PageCount pages, and each combo starts with a single "no
 * marks" item. The caller fills the combos through ListCombo before showing the dialog. OnLoad
 * then stacks only the rows that should be shown, preselects a value in each, and sizes the dialog
 * to fit. The OK and Cancel buttons set the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Asks, page by page, which recognition marks found on the sheet image are saved with the template.
	/// The designer fills one combo per page (item 0: no marks); pages it leaves untouched are not shown.
	/// </summary>
	public class ConfirmSaveMark : Form
	{
		/// <summary>
		/// The array size is fixed from PubVars.PageCount when the form is constructed.
		/// </summary>
		private ComboBox[] listCombo = new ComboBox[PubVars.PageCount];
		private Label[] labels = new Label[PubVars.PageCount];
		private Button bnOk = new Button();
		private Button bnCancel = new Button();

		public ConfirmSaveMark()
		{
			for (int i = 0; i < listCombo.Length; i++)
			{
				labels[i] = new Label();
				labels[i].Text = "Trang " + (i + 1).ToString();
				labels[i].AutoSize = true;
				listCombo[i] = new ComboBox();
				listCombo[i].DropDownStyle = ComboBoxStyle.DropDownList;
				listCombo[i].Width = 220;
				listCombo[i].Items.Add("Không lưu dấu nhận dạng");
				Controls.Add(labels[i]);
				Controls.Add(listCombo[i]);
			}
			bnOk.Text = "Đồng ý";
			bnOk.DialogResult = DialogResult.OK;
			bnCancel.Text = "Thoát";
			bnCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(bnOk);
			Controls.Add(bnCancel);
			AcceptButton = bnOk;
			CancelButton = bnCancel;
			Text = "Lưu dấu nhận dạng";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public ComboBox[] ListCombo
		{
			get { return listCombo; }
		}

		protected override void OnLoad(EventArgs e)
		{
			int y = 12;
			for (int i = 0; i < listCombo.Length; i++)
			{
				// A row is shown if the caller added at least one option beyond item 0, or
				// disabled the combo.
				bool shown = listCombo[i].Items.Count > 1 || !listCombo[i].Enabled;
				labels[i].Visible = shown;
				listCombo[i].Visible = shown;
				if (!shown)
					continue;
				labels[i].Location = new Point(12, y + 4);
				listCombo[i].Location = new Point(80, y);
				// Preselects the last item. For a combo that is disabled but was never filled,
				// this is the "no marks" item.
				listCombo[i].SelectedIndex = listCombo[i].Items.Count - 1;
				y += 28;
			}
			bnOk.Location = new Point(140, y + 8);
			bnCancel.Location = new Point(225, y + 8);
			// With two pages shown, y ends at 12+28+28=68, the buttons sit at 76, and the client
			// height is 112.
			ClientSize = new Size(312, y + 44);
			// Runs after layout, so Load handlers see the final positions and selections.
			base.OnLoad(e);
		}
	}
}
