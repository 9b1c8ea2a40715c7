using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Tab of the designer's property grid: the browsable properties of the selected template objects.
	/// </summary>
	public class McPropertyTab : PropertyTab
	{
		/// <summary>
		/// The tab icon is one blank 16x16 bitmap shared by every instance of the tab.
		/// </summary>
		private static Bitmap bitmap = new Bitmap(16, 16);

		public override string TabName
		{
			get { return "Thuộc tính"; }
		}

		public override Bitmap Bitmap
		{
			get { return bitmap; }
		}

		/// <summary>
		/// Properties come straight from TypeDescriptor, filtered by the attributes the grid passes
		/// in.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(component, attributes);
		}
	}
}
