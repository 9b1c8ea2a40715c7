/*
 * Represents one page of a template whose size, bounds and coordinate origin all come from a
 * template image rather than from stored layout. Setting ImageFile resolves the path, with
 * relative names living under CurrentDir's Data\Templates folder, and loads the bitmap once to
 * derive _PageSize. Bounds, TemplateSize, Size and GetInternalRectangle are then all computed from
 * that size. Hit testing through ControlAt and FindParent walks the child controls from last to
 * first. MarkType selects which mark points CalculateForMarks locates in the image and which ones
 * GetBitmap draws back onto a copy of it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;




namespace SelvaRa.Scanner.Define.Objects
{
	public class McPage : McContainer
	{
		/// <summary>
		/// Both constructors start with a margin of 20 on each side; GetInternalRectangle reads
		/// this field directly rather than through the Margins getter, so it expects the field to
		/// be non-null.
		/// </summary>
		private Margins         nMargins;
		/// <summary>
		/// Set only by the ImageFile setter from the loaded bitmap; it stays 0,0 until an image
		/// loads successfully.
		/// </summary>
		private Vector _PageSize;
		
		private string _ImageFile="";

		private Vector _CustomSize = new Vector(0f, 0f);
		/// <summary>
		/// Set by the image constructor when the user cancels the dialog or when the chosen file
		/// cannot be opened as a bitmap.
		/// </summary>
		private bool _CreateError=false;

		private System.Drawing.Point nLeftMark, nRightMark;
		private System.Drawing.Point nBottMark;	

		public McPage()
		{
			this.nMargins = new Margins(20f, 20f, 20f, 20f);
			this._PageSize = new Vector(0f, 0f);
		}
		
		/// <summary>
		/// Passing null or an empty string asks the user to pick an image; any other value is
		/// assigned to ImageFile directly, and because that setter swallows load failures,
		/// CreateError stays false even if the image cannot be read.
		/// </summary>
		public McPage(string image)
		{
			this.nMargins = new Margins(20f, 20f, 20f, 20f);
			this._PageSize = new Vector(0f, 0f);

			if (image==null || image=="")
			{
				System.Windows.Forms.OpenFileDialog fOpen=new OpenFileDialog();

				fOpen.Title="Mở Tập Tin Ảnh Mẫu";
				fOpen.Filter="JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
				if (fOpen.ShowDialog()==DialogResult.OK)
				{
					System.Drawing.Bitmap bmp=null;

					try
					{
						// The bitmap only checks that the file decodes; on failure bmp stays null
						// and the page is flagged with CreateError.
						bmp= new System.Drawing.Bitmap(fOpen.FileName);
					}
					catch {;}
					
					if (bmp==null)
					{
						this._CreateError=true;
						return;
					}

					this.ImageFile=fOpen.FileName;
				}
				else
				{
					this._CreateError=true;
				}
			}
			else
			{
				this.ImageFile=image;
			}
		}

		/// <summary>
		///		标签类型：0－无标签，1－左标签，2－右标签，3－双标签。
		/// </summary>
		[Browsable(false), SelvaRa.Scanner.Tools.Stored(StoredModes.Value)]
		public int MarkType
		{
			get
			{
				return nMarkType;
			}
			set
			{
				nMarkType = value;
			}
		}
		/// <summary>
		/// CalculateForMarks and GetBitmap act on the values 1, 2 and 3 and do nothing for any
		/// other value.
		/// </summary>
		private int nMarkType = 0;

		/// <summary>
		///		左上标签的坐标，仅当类型为1或3时才有效。
		/// </summary>
		[Browsable(false), SelvaRa.Scanner.Tools.Stored(StoredModes.Value)]
		public System.Drawing.Point LeftMark
		{
			get
			{
				return nLeftMark;
			}
			set
			{
				nLeftMark = value;
			}
		}


		/// <summary>
		///		右上标签的坐标，仅当类型为2或3时才有效。
		/// </summary>
		[SelvaRa.Scanner.Tools.Stored(StoredModes.Value), Browsable(false)]
		public System.Drawing.Point RightMark
		{
			get
			{
				return nRightMark;
			}
			set
			{
				nRightMark = value;
			}
		}


		/// <summary>
		///		底部标签的坐标，仅当类型为3时才有效。
		/// </summary>
		[SelvaRa.Scanner.Tools.Stored(StoredModes.Value), Browsable(false)]
		public System.Drawing.Point BottMark
		{
			get
			{
				return nBottMark;
			}
			set
			{
				nBottMark = value;
			}
		}

		/// <summary>
		///		当建立croot时未能成功读入图像文件这个属性就将置为真。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool CreateError
		{
			get
			{
				return _CreateError;
			}
		}

		/// <summary>
		///		物理页的界限。虽然McPage继承了McBounderControl，但为物理页本身不需要这个属性，所以界限来自物理页图片。这样，物理页不可调整大小、不可移动，甚至物理页的坐标全都是0，0。
		/// </summary>
		public override VectorRect Bounds
		{
			get
			{
				return new VectorRect(new Vector(0f,0f),this.PageSize);
			}
		}

		/// <summary>
		///		物理页的图像文件。
		/// </summary>
		[Stored(StoredModes.Value), Browsable(false)]
		public string ImageFile
		{
			get
			{
				// A path counts as absolute when it has a drive separator after its first
				// character or starts with '/'; anything else is treated as a file name under
				// CurrentDir\Data\Templates, e.g. 'p1.jpg' becomes
				// CurrentDir\Data\Templates\p1.jpg, with backslashes then swapped for the platform
				// separator.
				if(_ImageFile.IndexOf(":\\")>0 || _ImageFile.StartsWith("/"))	return _ImageFile;
				else							return (PubVars.CurrentDir + "\\Data\\Templates\\"+_ImageFile).Replace('\\', Path.DirectorySeparatorChar);
			}
			set
			{
				_ImageFile=value;
				if(value.LastIndexOf("\\")>0)
				{
					string Dir=value.Substring(0,value.LastIndexOf("\\"));
					// Only the file name is kept when the folder equals CurrentDir (compared
					// case-insensitively) or when the file does not exist; e.g. with CurrentDir
					// C:\App, 'C:\App\p1.jpg' is stored as 'p1.jpg', and the getter then looks for
					// it under C:\App\Data\Templates. Other existing full paths are stored as
					// given.
					if(Dir.ToLower()==PubVars.CurrentDir.ToLower() || !File.Exists(value))		_ImageFile=value.Substring(value.LastIndexOf("\\")+1);
				}

				try
				{
					// Loads through the getter so that the resolved path is the one opened; pixel
					// width and height are converted as if they were points. A load failure is
					// swallowed and the previous page size is kept.
					Bitmap bmp=new Bitmap(this.ImageFile);
					this._PageSize= new Vector(Unit.Convert(bmp.Size.Width,Unit.Point,Unit.InternalUnit), Unit.Convert(bmp.Size.Height,Unit.Point,Unit.InternalUnit));

					bmp.Dispose();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		///		图纸边缘设置。
		/// </summary>
		[Category("Page Settings"), Browsable(false)]
		public Margins Margins
		{
			get
			{
				// Lazily replaces a null margin set with zero margins, so this getter never
				// returns null.
				if (this.nMargins == null)
				{
					this.nMargins = new Margins(0f, 0f, 0f, 0f);
				}
				return this.nMargins;
			}
			set
			{
				this.nMargins = value;
			}
		}

		/// <summary>
		///		图纸尺寸。
		/// </summary>
		[Browsable(false)]
		private Vector PageSize
		{
			get
			{
				return this._PageSize;
			}
		}
		
		/// <summary>
		///		模板尺寸。是图纸尺寸和自定义尺寸中更大的一个。
		/// </summary>
		[Category("Page Settings"), Browsable(false)]
		public Vector TemplateSize
		{
			get
			{
				// Each axis takes its own maximum, e.g. custom 0,0 and page 600,800 give 600,800.
				return new Vector(System.Math.Max(_CustomSize.Width, this.PageSize.Width), System.Math.Max(_CustomSize.Height, this.PageSize.Height));
			}
		}

		/// <summary>
		///		物理页的顺序。
		/// </summary>
		[SelvaRa.Scanner.Tools.Stored(StoredModes.Value), Category("Layout"), Browsable(false)]
		public int PageOrder
		{
			get
			{
				return this.nPageOrder;
			}
			set
			{
				this.nPageOrder = value;
			}
		}
		private int nPageOrder = 0;
		
		/// <summary>
		///		物理页的位置，就是物理页的界限的位置。
		/// </summary>
		[Browsable(false), SelvaRa.Scanner.Tools.Stored(StoredModes.Value), Category("Layout")]
		public Vector Location
		{
			get
			{
				// Bounds always starts at 0,0, so this returns 0,0; the setter discards
				// assignments, so the value stays derived.
				return this.Bounds.Location;
			}
			set
			{
			}
		}
		
		/// <summary>
		///		物理页的大小。
		/// </summary>
		[Category("Layout"), Browsable(false), SelvaRa.Scanner.Tools.Stored(StoredModes.Value)]
		public Vector Size
		{
			get
			{
				return this.Bounds.Size;
			}
			set
			{
			}
		}
		
		/// <summary>
		///		物理页上域的数量。
		/// </summary>
		[Category("")]
		public int Fields
		{
			get
			{
				// Counts only direct child controls; the setter ignores the value it is given.
				return this.Controls.Count;
			}
			set
			{
			}
		}
		
		public override McControl ControlAt(System.Drawing.PointF point)
		{
			System.Drawing.PointF ptLocal;
			
			//上级控件的坐标要和自身坐标相加，才是实际意义的坐标。
			//这功能貌似会受到物理页坐标的影响。
			ptLocal = new PointF(point.X - base.Location.X, point.Y - base.Location.Y);

			//先从最外层开始，循环判断相应坐标是在哪个控件内的。
			foreach (McControl c in new ListReverser(this.Controls))
			{
				McControl fnd;
				// Each child returns the control under the point or null; children are tried from
				// last to first, the first hit wins, and the page itself is returned when no child
				// claims the point.
				fnd = c.ControlAt(ptLocal);
				if ((fnd != null))
				{
					return fnd;
				}
			}
			return this;
		}

		public override IContainerControl FindParent(McControl c)
		{
			// Controls whose PageLocation lies outside the template area placed at the page's
			// location get no parent. Inside that area, the first child in reverse order that
			// accepts c becomes the parent; otherwise the page does.
			if (!(new VectorRect(base.Location, this.TemplateSize).Contains(c.PageLocation)))
			{
				return null;
			}
			foreach (McControl ch in new ListReverser(this.Controls))
			{
				IContainerControl cnt;
				cnt = ch.FindParent(c);
				if ((cnt != null))
				{
					return cnt;
				}
			}
			return this;
		}

		public VectorRect GetInternalRectangle()
		{
			float left = this.nMargins.Left;
			float top = this.nMargins.Top;
			Vector vector;
			Vector vector2 = vector = this.PageSize;
			// Based on PageSize, not TemplateSize; e.g. a 600x800 page with margins of 20 gives a
			// rectangle at 20,20 of size 560x760.
			return new VectorRect(left, top, vector2.X - this.nMargins.Right - this.nMargins.Left, vector.Y - this.nMargins.Bottom - this.nMargins.Top);
		}

		protected override void OnPaint(PaintArguments args)
		{
			base.OnPaint(args);
		}

		protected override void PopulateProperties(McControl production)
		{
			base.PopulateProperties(production);
			McPage page = production as McPage;
		}

		/// <summary>
		/// MetaProperty looks up methods named ShouldSerialize plus a property name by reflection
		/// and consults them in NeedSerialize when no DefaultValue attribute exists; this one
		/// always returns false.
		/// </summary>
		public bool ShouldSerializeCustomSize()
		{
			return false;
		}

		public bool ShouldSerializeTemplateSize()
		{
			Vector vector;
			Vector vector2 = vector = this.PageSize;
			float width = vector2.Width;
			vector2 = vector = this.TemplateSize;
			if (width < vector2.Width)
			{
				return true;
			}
			vector = this.TemplateSize;
			vector = this.PageSize;
			return (vector.Height < vector.Height);
		}

		
		public void CalculateForMarks()
		{
			// Opens the resolved ImageFile path and, unlike GetBitmap, lets a load failure throw.
			Bitmap bmp=new Bitmap(this.ImageFile);
			
			// Type 3 fills all three points, type 1 only the left and type 2 only the right,
			// passing kind 1, 2 or 3 to IdentifyMark; points that are not selected keep their
			// previous values.
			if(this.nMarkType==1 || this.nMarkType==3)
			{
				this.nLeftMark=Helper.IdentifyMark(bmp,1);
			}
			if(this.nMarkType==2 || this.nMarkType==3)
			{
				this.nRightMark=Helper.IdentifyMark(bmp,2);
			}
			if(this.nMarkType==3)
			{
				this.nBottMark=Helper.IdentifyMark(bmp,3);
			}
		}

		public bool ThumbnailCallback()
		{
			return false;
		}
		public Bitmap GetBitmap()
		{
			return GetBitmap(false);
		}

		/// <summary>
		/// Adds the two points component by component; it is used to shift stored mark points by
		/// Diff before drawing.
		/// </summary>
		Point AddPoint(Point a,Point b)
		{
			return new Point(a.X+b.X,a.Y+b.Y);
		}

		public Bitmap GetBitmap(bool drawMark)
		{
			Bitmap bmp;
			// Returns null instead of throwing when the image cannot be loaded.
			try
			{
				bmp= new System.Drawing.Bitmap(ImageFile);
			}
			catch
			{
				return null;
			}

			if(drawMark)
			{
				// Marks are drawn on a new Bitmap built from a clone held by a PictureBox sized to
				// the image, so the bitmap loaded from the file is not the one drawn on.
				System.Windows.Forms.PictureBox pic=new PictureBox();
				pic.Bounds=new Rectangle(0,0,bmp.Width,bmp.Height);
				pic.Image=(Bitmap)bmp.Clone();
				bmp=new Bitmap(pic.Image);

				// Drawing uses index 0 for left, 1 for right and 2 for bottom, one less than the
				// kinds passed to IdentifyMark; type 0 or any other value returns the copy without
				// marks.
				if(nMarkType==3)
				{
					Helper.DrawMark(ref bmp,AddPoint(nLeftMark,Diff),0,Color.Red);
					Helper.DrawMark(ref bmp,AddPoint(nRightMark,Diff),1,Color.Red);
					Helper.DrawMark(ref bmp,AddPoint(nBottMark,Diff),2,Color.Red);
				}
				else if(nMarkType==1)
				{
					Helper.DrawMark(ref bmp,AddPoint(nLeftMark,Diff),0,Color.Red);
				}
				else if(nMarkType==2)
				{
					Helper.DrawMark(ref bmp,AddPoint(nRightMark,Diff),1,Color.Red);
				}
			}
			return bmp;
		}
	}
}
