/*
 * Tree nodes built on the Aga Node class: BaseNode adds a number, a description, an image index
 * and an untyped Content payload, and GroupNode also carries a PaperID string.
 */
using System.Drawing;
using Aga.Controls.Tree;

namespace SelvaRa.TreeHelper
{
    public class BaseNode : Node
    {
        private string _Nbr;
        private string _Descr;

        public string Nbr
        {
            get
            {
                return _Nbr;
            }

            set
            {
                _Nbr = value;
            }
        }

        public string Descr
        {
            get
            {
                return _Descr;
            }

            set
            {
                _Descr = value;
            }
        }

        /// <summary>
        /// Returns an empty string on every read, whatever the node's state, and has no setter.
        /// </summary>
        public string NullString
        {
            get
            {
                return "";
            }
        }
        protected int imageIndex;
        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        /// <summary>
        /// Untyped payload, so callers must cast it back to whatever type they stored.
        /// </summary>
        public object Content;

        public BaseNode(string id)
            : base(id)
        {
            // Both constructors set this, so every node starts out dark blue.
            this.TextColor = Color.DarkBlue;
        }

        public BaseNode()
        {
            this.TextColor = Color.DarkBlue;
        }
    }

    public class GroupNode : BaseNode
    {
        public string PaperID;

        public GroupNode()
        {

        }
    }

}
