/*
 * Event data whose Handled flag starts false; a handler can set it and the code that raised the
 * event can read it back.
 */
using System;

namespace SelvaRa.Scanner.Define.Forms
{
    public class ExecutingEventArgs : EventArgs
    {
        private Boolean _handled;

        public ExecutingEventArgs()
        {
            _handled = false;
        }

        public Boolean Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
    }
}
