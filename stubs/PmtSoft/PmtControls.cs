// Replacement for PmtSoft's library (PmtSoft.Windows.Forms controls), written from the program's calls:
// the plain Windows Forms controls the program derives from, with the few extra members it uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtLabel : Label
    {
        private Color fontShadow = Color.Transparent;

        // colour of a shadow drawn one pixel below and right of the text
        public Color FontShadow
        {
            get { return fontShadow; }
            set { fontShadow = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (fontShadow.A != 0 && Text != "")
            {
                Rectangle r = ClientRectangle;
                r.Offset(1, 1);
                TextFormatFlags flags = TextFormatFlags.WordBreak;
                if (TextAlign == ContentAlignment.MiddleLeft || TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.MiddleRight)
                    flags |= TextFormatFlags.VerticalCenter;
                else if (TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.BottomCenter || TextAlign == ContentAlignment.BottomRight)
                    flags |= TextFormatFlags.Bottom;
                if (TextAlign == ContentAlignment.TopCenter || TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.BottomCenter)
                    flags |= TextFormatFlags.HorizontalCenter;
                else if (TextAlign == ContentAlignment.TopRight || TextAlign == ContentAlignment.MiddleRight || TextAlign == ContentAlignment.BottomRight)
                    flags |= TextFormatFlags.Right;
                TextRenderer.DrawText(e.Graphics, Text, Font, r, fontShadow, flags);
            }
            base.OnPaint(e);
        }
    }

    public class PmtButton : Button
    {
    }

    public class PmtTextBox : System.Windows.Forms.TextBox
    {
    }

    public class PmtRichTextBox : RichTextBox
    {
    }

    public class PmtNumericUpDown : NumericUpDown
    {
    }

    public class PmtListBox : ListBox
    {
    }

    public class PmtCheckBox : CheckBox
    {
    }

    public class PmtRadioButton : RadioButton
    {
    }

    public class PmtComboBox : ComboBox
    {
        // the text must be one of the items: other text is put back to the selected item on leaving
        public bool LimitToList { get; set; }

        public event EventHandler TagChanged;

        public new object Tag
        {
            get { return base.Tag; }
            set
            {
                base.Tag = value;
                if (TagChanged != null)
                    TagChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (LimitToList && DropDownStyle != ComboBoxStyle.DropDownList && FindStringExact(Text) < 0)
                Text = SelectedIndex >= 0 ? GetItemText(SelectedItem) : "";
            base.OnValidating(e);
        }
    }

    public class PmtGroupBox : GroupBox
    {
        public bool HasBorder { get; set; }

        // Tag of the checked PmtRadioButton in the box; setting it checks the button with that Tag
        public object Value
        {
            get
            {
                foreach (Control c in Controls)
                    if (c is PmtRadioButton && ((PmtRadioButton)c).Checked)
                        return c.Tag;
                return null;
            }
            set
            {
                if (value == null)
                    return;
                foreach (Control c in Controls)
                    if (c is PmtRadioButton && c.Tag != null && c.Tag.ToString() == value.ToString())
                        ((PmtRadioButton)c).Checked = true;
            }
        }
    }

    public class PmtCustomPicker : DateTimePicker
    {
        // text of the chosen date; "" while no date has been chosen
        public string CustomText { get; set; }

        public PmtCustomPicker()
        {
            CustomText = "";
        }

        public new DateTime Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
                CustomText = ValueText();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (value == null || value == "")
                    CustomText = "";
                else
                {
                    base.Text = value;
                    CustomText = ValueText();
                }
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            CustomText = ValueText();
            base.OnValueChanged(e);
        }

        private string ValueText()
        {
            switch (Format)
            {
                case DateTimePickerFormat.Custom: return base.Value.ToString(CustomFormat);
                case DateTimePickerFormat.Short: return base.Value.ToShortDateString();
                case DateTimePickerFormat.Time: return base.Value.ToLongTimeString();
                default: return base.Value.ToLongDateString();
            }
        }
    }
}
