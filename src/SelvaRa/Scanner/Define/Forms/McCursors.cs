/*
 * Holds the designer's cursors as static values. Each one is loaded once, from a .cur resource
 * embedded in this assembly, when the class is first used. A cursor whose resource is missing
 * stays null.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	using System.IO;
	using System.Windows.Forms;

	class McCursors
	{
		private static Cursor overSensitiveObject;
		private static Cursor pan;
		private static Cursor panPressed;
		private static Cursor pen;
		private static Cursor windowZoom;
		private static Cursor zoom;
		private static Cursor zoomIn;
		private static Cursor zoomOut;

		/// <summary>
		/// Private, so only the static members are used.
		/// </summary>
		private McCursors()
		{

		}

		static McCursors()
		{
			zoom = LoadCursor("Zoom.cur");
			pan = LoadCursor("Pan.cur");
			panPressed = LoadCursor("Pan_Pressed.cur");
			pen = LoadCursor("Pen.cur");
			zoomIn = LoadCursor("ZoomPlus.cur");
			zoomOut = LoadCursor("ZoomMinus.cur");
			overSensitiveObject = LoadCursor("DynamicZoom.cur");
			windowZoom = LoadCursor("WindowZoom.cur");
		}

		/// <summary>
		/// Returns the cursor loaded from DynamicZoom.cur.
		/// </summary>
		public static Cursor DynamicZoom
		{
			get
			{
				return overSensitiveObject;
			}
		}
		public static Cursor Pan
		{
			get
			{
				return pan;
			}
		}
		public static Cursor PanPressed
		{
			get
			{
				return panPressed;
			}
		}
		public static Cursor Pen
		{
			get
			{
				return pen;
			}
		}
		public static Cursor WindowZoom
		{
			get
			{
				return windowZoom;
			}
		}
		public static Cursor Zoom
		{
			get
			{
				return zoom;
			}
		}
		public static Cursor ZoomIn
		{
			get
			{
				return zoomIn;
			}
		}
		public static Cursor ZoomOut
		{
			get
			{
				return zoomOut;
			}
		}

		private static Cursor LoadCursor(string ResourceStreamName)
		{
			System.Reflection.Assembly ass = typeof(McCursors).Assembly;
			// This overload prefixes the name with McCursors' namespace, so each resource must be
			// embedded under that namespace.
			Stream st = ass.GetManifestResourceStream(typeof(McCursors), ResourceStreamName);

			Cursor csr = null;
			if (st != null)
			{
				csr = new Cursor(st);
				// The stream is closed as soon as the Cursor has been built from it.
				st.Close();

			}
			return csr;
		}



	}
}
