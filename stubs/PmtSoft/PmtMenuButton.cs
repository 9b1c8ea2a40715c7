// Replacement for PmtSoft's library (PmtSoft.Windows.Forms.PmtMenuButton), written from the program's calls:
// a flat button with an image. The hover and pressed colours go to the flat-style colours, an image
// placed left goes before the text, and a KeepPress button stays pressed (IsPressed) until clicked again.
// The other style settings (arrow, split part, group position, fading) are kept but not drawn.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtMenuButton : Button
    {
        public enum e_arrow { None, none, Normal, ToDown }
        public enum e_groupPos { None, none, Left }
        public enum e_imagelocation { None, Left, CenterLeft }
        public enum e_showbase { Yes, No, Normal, Always, All }
        public enum e_splitbutton { None, none, No, Normal }

        private Color colorOn, colorPress;
        private e_imagelocation imageLocation = e_imagelocation.None;

        public e_arrow Arrow { get; set; }
        public e_groupPos GroupPos { get; set; }
        public e_showbase ShowBase { get; set; }
        public e_splitbutton SplitButton { get; set; }
        public Color ColorBase { get; set; }
        public Color ColorBaseStroke { get; set; }
        public Color ColorOnStroke { get; set; }
        public Color ColorPressStroke { get; set; }
        public int FadingSpeed { get; set; }
        public int ImageOffset { get; set; }
        public int Radius { get; set; }
        public int SplitDistance { get; set; }
        public bool IsPressed { get; set; }
        public bool KeepPress { get; set; }
        public Point MaxImageSize { get; set; }
        public Point MenuPos { get; set; }
        public string Title { get; set; }

        public Color ColorOn
        {
            get { return colorOn; }
            set { colorOn = value; FlatAppearance.MouseOverBackColor = value; }
        }

        public Color ColorPress
        {
            get { return colorPress; }
            set { colorPress = value; FlatAppearance.MouseDownBackColor = value; }
        }

        public e_imagelocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                if (value == e_imagelocation.None)
                {
                    ImageAlign = ContentAlignment.MiddleCenter;
                    TextImageRelation = TextImageRelation.Overlay;
                }
                else
                {
                    ImageAlign = ContentAlignment.MiddleLeft;
                    TextImageRelation = TextImageRelation.ImageBeforeText;
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (KeepPress)
                IsPressed = !IsPressed;
            base.OnClick(e);
        }
    }
}
