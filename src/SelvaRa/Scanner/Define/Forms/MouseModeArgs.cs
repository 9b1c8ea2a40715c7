namespace SelvaRa.Scanner.Define.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// Mouse event for the mouse modes, with the modifier keys held at the time.
    /// </summary>
    internal class MouseModeArgs : MouseEventArgs
    {
        private Keys modifiers;

        /// <summary>
        /// Button, clicks, position and wheel delta are copied from e; only the modifier keys are
        /// added.
        /// </summary>
        public MouseModeArgs(MouseEventArgs e, Keys modifiers)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            this.modifiers = modifiers;
        }

        public bool Shift
        {
            // Shift and Control are tested independently, so both can be true at once.
            get { return (modifiers & Keys.Shift) != 0; }
        }

        public bool Control
        {
            get { return (modifiers & Keys.Control) != 0; }
        }
    }
}
