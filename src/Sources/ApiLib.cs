using System;
using System.Runtime.InteropServices;
namespace SelvaRa.Scanner
{
	public class ApiLib
	{

		public enum TernaryRasterOperations
		{
			SRCCOPY = 0x00CC0020, /* dest = source                   */
			SRCPAINT = 0x00EE0086, /* dest = source OR dest           */
			SRCAND = 0x008800C6, /* dest = source AND dest          */
			SRCINVERT = 0x00660046, /* dest = source XOR dest          */
			SRCERASE = 0x00440328, /* dest = source AND (NOT dest)    */
			NOTSRCCOPY = 0x00330008, /* dest = (NOT source)          */
			NOTSRCERASE = 0x001100A6, /* dest = (NOT (source OR dest)) */
			MERGECOPY = 0x00C000CA, /* dest = (source AND pattern)   */
			MERGEPAINT = 0x00BB0226, /* dest = (NOT source) OR dest  */
			PATCOPY = 0x00F00021, /* dest = pattern                  */
			PATPAINT = 0x00FB0A09, /* dest = DPSnoo                   */
			PATINVERT = 0x005A0049, /* dest = pattern XOR dest        */
			DSTINVERT = 0x00550009, /* dest = (not dest)              */
			BLACKNESS = 0x00000042, /* dest = BLACK                   */
			WHITENESS = 0x00FF0062   /* dest = WHITE                  */
		}
		
		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdcDest, // handle to DEST DC
			int xDest,		// x-coord of destination upper-left corner
			int yDest,		// y-coord of destination upper-left corner
			int wDest,		// width of destination rectangle
			int hDest,		// height of destination rectangle
			IntPtr hdcSource,	// handle to source DC
			int xSrc,		// x-coordinate of source upper-left corner
			int ySrc,		// y-coordinate of source upper-left corner
			TernaryRasterOperations RasterOp
			// raster operation code
			);
		
		[DllImport("gdi32.dll")]
		public static extern bool StretchBlt( IntPtr hdcDest,       // handle to destination device context 
		  int nXOriginDest,    // x-coord of destination upper-left corner 
		  int nYOriginDest,    // y-coord of destination upper-left corner 
		  int nWidthDest,      // width of destination rectangle 
		  int nHeightDest,     // height of destination rectangle
		  IntPtr hdcSrc,      // handle to source device context 
		  int nXOriginSrc,     // x-coord of source upper-left corner 
		  int nYOriginSrc,     // y-coord of source upper-left corner 
		  int nWidthSrc,       // width of source rectangle 
		  int nHeightSrc,      // height of source rectangle
		  TernaryRasterOperations dwRop    // raster operation code  
		  );

		/// <summary>

		/// Create device context related to the display.

		/// IntPtr->DC

		/// </summary>

		[DllImport("gdi32.dll",EntryPoint="CreateCompatibleDC",ExactSpelling=true,SetLastError=true)]

		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);




		/// <summary>

		/// Deletes a memory device context.

		/// </summary>

		[DllImport("gdi32.dll",EntryPoint="DeleteDC",ExactSpelling=true,SetLastError=true)]

		public static extern bool DeleteDC(IntPtr hdc);




		/// <summary>

		/// Obtain a handle that may be used to draw to the surface.

		/// </summary>

		[DllImport("gdi32.dll",EntryPoint="SelectObject",ExactSpelling=true,SetLastError=true)]

		public static extern IntPtr SelectObject(IntPtr hdc,IntPtr hgdiobj);




		/// <summary>

		/// Release objects not longer required.

		/// </summary>

		[DllImport("gdi32.dll",EntryPoint="DeleteObject",ExactSpelling=true,SetLastError=true)]

		public static extern bool DeleteObject(IntPtr hObject);


		/// <summary>
		/// Manipulates Stretch Mode
		/// </summary>
		public enum StretchMode
		{
			STRETCH_ANDSCANS   =1,
			STRETCH_ORSCANS    =2,
			STRETCH_DELETESCANS=3,
			STRETCH_HALFTONE   =4
		}

		/// <summary>
		/// Sets stretch mode
		/// </summary>
		[DllImport("GDI32.dll")]
		public static extern bool SetStretchBltMode(
			IntPtr hdc, 
			StretchMode iStretchMode
			);

		[DllImport("gdi32.dll")]
		public static extern bool BitBlt( 
			IntPtr hdcDest, // handle to DEST DC
			int xDest, // x-coord of destination upper-left corner
			int yDest, // y-coord of destination upper-left corner
			int wDest, // width of destination rectangle
			int hDest, // height of destination rectangle
			IntPtr hdcSource, // handle to source DC
			int xSrc, // x-coordinate of source upper-left corner
			int ySrc, // y-coordinate of source upper-left corner
			int RasterOp // raster operation code
			);

		/// <summary>

		/// Creates a bitmap compatible with the device that is associated

		/// with the specified device context.

		/// </summary>


		[DllImport("gdi32.dll")]

		public static extern IntPtr CreateCompatibleBitmap (IntPtr hdc,int nWidth,int nHeight);




		/// <summary>

		/// Retrieves a handle to the desktop window. The desktop window covers the entire screen.

		/// The desktop window is the area on top of which other windows are painted.

		/// </summary>

		[DllImport("user32.dll")]

		public static extern IntPtr GetDesktopWindow();

		/// <summary>

		/// Retrieves a handle to a device context (DC) for the client area of a window or for the entire screen.

		/// </summary>

		[DllImport("user32.dll")]

		public static extern IntPtr GetDC(IntPtr ptr);




		/// <summary>

		/// Retrieves the specified system metric or system configuration setting.

		/// Return->requested system metric or configuration flag.

		/// </summary>

		[DllImport("user32.dll")]

		public static extern int GetSystemMetrics(int abc);




		/// <summary>

		/// Retrieves the device context (DC) for the entire window, including title bar, menus, and scroll bars.

		/// </summary>

		[DllImport("user32.dll")]

		public static extern IntPtr GetWindowDC(int ptr);




		/// <summary>

		/// Releases a device context (DC), freeing it for use by other applications.
		/// The effect of the ReleaseDC function depends on the type of DC.
		/// It frees only common and window DCs. It has no effect on class or private DCs.

		/// </summary>

		[DllImport("user32.dll")]

		public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

		public const int SM_CXSCREEN = 0;

		public const int SM_CYSCREEN = 1;
	}
}
