using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// The surface the designer paints the page on. It takes the focus and gets the arrow and Tab keys.
	/// </summary>
	public class PaintBox : Control
	{
		public PaintBox()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Tab:
					return true;
			}
			return base.IsInputKey(keyData);
		}
	}
}
