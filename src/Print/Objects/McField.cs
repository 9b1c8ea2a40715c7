/*
 * Defines an answer grid field on a template. Its Options and Number settings, arranged by
 * Direction, form a grid of cells, and each character of the Value string marks one cell. Painting
 * draws the Text, rotated if needed, then the border, red grid lines and a blue cross for each
 * recognised character, or a cross over a whole row or column for the PubVars multi-mark
 * character. The numeric setters reject out-of-range values by showing a message box and keeping
 * the previous value.
 */
namespace SelvaRa.Scanner.Define.Objects
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using SelvaRa.Scanner.Tools;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using SelvaRa.Scanner.Tools.GraphicTools;

	using PmtSoft.Windows.Forms;

	[ToolboxBitmap(typeof(McField))]
	public class McField:McControl
	{
		/// <summary>
		/// A character's position in one of these strings is the cell it marks along the option
		/// axis.
		/// </summary>
		public const string n_option = "0123456789";
		public const string c_option = "ABCDEFGHIJ";

		object field_value=null;
		int field_Angle;
		Font field_Font;

		Border field_Border;
		Margins field_Margins;

		private int fieldOption = 1;
		private int fieldNumber = 1;

		#region Properties

		public McField()
			: base()
		{
			field_value = null;
			field_Font = new Font("tahoma",18);
			field_Angle = 0;
			field_Border = new Border(new BorderLine(LineStyle.Solid, Color.Blue, 0.1f));
			field_Margins = new Margins(0, 0, 0, 0);
		}

		private FieldDirection fieldDir =FieldDirection.Doc;
		private TypeAnswer fieldTA = TypeAnswer.Chucai;

		/// <summary>
		/// -1 means no explicit Index has been set, so Index falls back to FieldNum.
		/// </summary>
		private int fieldIndex=-1;
		private int fieldPNum=-1;
		private float fieldSTD=1;
		private int fieldBlnk=0;
		private FieldNames fieldFN = FieldNames.Traloi;

		[Category("Thông số ô chấm bài")]
		[Stored(StoredModes.Value)]
		public FieldNames FieldType
		{
			get{return fieldFN;}
			set{fieldFN = value;}
		}

		[Stored(StoredModes.Value)]
		[Category("Thông số ô nhận dạng")]
		public int BlankNumber
		{
			get{return fieldBlnk;}
			set
			{
				// A rejected value shows a message box titled with PubVars.ProNameBrief and leaves
				// the stored value as it was; Options and Number work the same way but refuse zero
				// as well.
				if(value>=0)
					fieldBlnk = value;
				else
					MsgBox.Show("Phải nhập số dương hoặc số 0!" , PubVars.ProNameBrief);
			}
		}

		[Browsable(false)]
		public string FieldName
		{
			get{return Name;}
			set{Name = value;}
		}

		[Stored(StoredModes.Value)]
		[Browsable(false)]
		public float StdDark
		{
			get{return fieldSTD;}
			set{fieldSTD = value;}
		}

		[Category("Thông số ô nhận dạng")]
		[Stored(StoredModes.Value)]
		public int Options
		{
			get{return fieldOption;}
			set
			{
				if(value>0)
					fieldOption = value;
				else
					MsgBox.Show("Phải nhập số dương!", PubVars.ProNameBrief);
			}
		}

		[Category("Thông số ô nhận dạng")]
		[Stored(StoredModes.Value)]
		public int Number
		{
			get{return fieldNumber;}
			set
			{
				if(value>0)
					fieldNumber = value;
				else 
					MsgBox.Show("Phải nhập số dương!", PubVars.ProNameBrief);
			}
		}

		[Category("Thông số ô nhận dạng")]
		[Stored(StoredModes.Value)]
		public FieldDirection Direction
		{
			get{return fieldDir;}
			set{fieldDir = value;}
		}

		[Category("Thông số ô nhận dạng")]
		[Stored(StoredModes.Value)]
		public TypeAnswer Type
		{
			get{return fieldTA;}
			set{fieldTA = value;}
		}

		[Browsable(false)]
		[Stored(StoredModes.Value)]
		public int FieldNum
		{
			get{ return fieldPNum;}
			set
			{
				fieldPNum = value;
				// The first FieldNum also seeds Index while Index is still unset; later FieldNum
				// changes leave it alone.
				if(fieldIndex == -1)
					fieldIndex = value;
			}
		}

		[Stored(StoredModes.Value)]
		[Category("Thông số ô nhận dạng")]
		public int Index
		{
			get{ if(fieldIndex<0) return fieldPNum; else return fieldIndex;}
			set
			{
				// The setter refuses negatives, so once Index is set it no longer follows
				// FieldNum.
				if(value>=0)
					fieldIndex = value; 
				else
					MsgBox.Show("Phải nhập số dương!", PubVars.ProNameBrief);
			}
		}

		[Browsable(false)]
		public Point GridSize
		{
			get
			{
				// X is the cell count down the field and Y the count across it: Doc gives Number
				// rows by Options columns, and any other direction gives the reverse.
				int n = Direction == FieldDirection.Doc?Number:Options;
				int m = Direction == FieldDirection.Doc?Options:Number;
				return new Point(n, m);
			}
		}

		PointF ICellSize
		{
			get
			{
				Point p = GridSize;
				// Gives cell height, then width, in internal units: X divides the height by the
				// row count and Y divides the width by the column count. For example, Doc with
				// Number 5, Options 4 and Size (40, 100) gives (20, 10).
				return new PointF(Size.Y / p.X, Size.X / p.Y);
			}
		}

		[Browsable(false)]
		public PointF CellSize
		{
			get
			{
				Point p = GridSize;
				Vector v =new Vector(
					Unit.Convert(Size.X, Unit.InternalUnit, Unit.Point),
					Unit.Convert(Size.Y, Unit.InternalUnit, Unit.Point));
				// Same layout as ICellSize, but converted to points.
				return new PointF(v.Y / p.X, v.X / p.Y);
			}
		}

		[Browsable(false)]
		public int Left
		{
			// Bounds in internal units, converted to points and rounded to a whole number.
			get{return (int)Math.Round(Unit.Convert(Bounds.Left,Unit.InternalUnit,Unit.Point));}
		}

		[Browsable(false)]
		public int Top
		{
			get{return (int)Math.Round(Unit.Convert(Bounds.Top,Unit.InternalUnit,Unit.Point));}
		}

		[Browsable(false)]
		public int Width
		{
			get{return (int)Math.Round(Unit.Convert(Bounds.Width,Unit.InternalUnit,Unit.Point));}
		}

		[Browsable(false)]
		public int Height
		{
			get{return (int)Math.Round(Unit.Convert(Bounds.Height,Unit.InternalUnit,Unit.Point));}
		}

		[Browsable(false)]
		public RectangleF DisplayRectangle
		{
			// Uses local coordinates, because the caller has already translated to Location before
			// painting.
			get{return new RectangleF(new Vector(0,0), Size);}
		}

		[Browsable(false)]
		public Border Border
		{
			get{return field_Border;}
		}

		[Browsable(false)]
		public VectorRect ContentRectangle
		{
			get{return DisplayRectangle;}
		}

		[Browsable(false)]
		public Margins Margins
		{
			get{return field_Margins;}
		}

		[DefaultValue("")]
		[Category("Thông số ô nhận dạng")]
		[Stored(StoredModes.Value)]
		public string Text
		{
			get
			{
				if(field_value!=null)
				{
					return field_value.ToString();
				}
				else
				{
					// With no Value the text is a placeholder built from FieldNum: FieldNum 4
					// shows Field5, and the unset -1 shows Field0.
					return "Field"+(fieldPNum+1);
				}
			}
			set
			{
				// Only the empty string has an effect, which is to clear Value; any other text
				// leaves Value unchanged.
				if(value==string.Empty)
				{
					field_value = null;
				}
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public object Value
		{
			get{return field_value;}
			set{field_value = value;}
		}

		[Browsable(false)]
		public int Angle
		{
			get{return field_Angle;}
			set
			{
				// Any other angle is ignored, and the current angle stays.
				if(value==0 || value==90 || value==180 || value==270)
					field_Angle = value;
			}
		}

		[Browsable(false)]
		public Font Font
		{
			get{return field_Font;}
		}

		[Browsable(false)]
		public ContentAlignment TextAlign
		{
			get{return ContentAlignment.MiddleCenter;}
		}
		#endregion

		protected override void OnPaint(PaintArguments args)
		{
			// Content is painted first, so the border, grid and marks are drawn over the text.
			PaintContent(args);
			PaintBorder(args);
		}


		protected void PaintBorder(PaintArguments args)
		{
			Graphics g = args.Graphics;
			VectorRect rect = DisplayRectangle;

			if(Border!=null)
			{
				Border.DrawBorder(g, rect);
			}

			// x0 is the column width and y0 the row height; n counts columns and m counts rows,
			// and only the inner lines are drawn because the border covers the edges.
			float x0= ICellSize.Y;
			float y0 = ICellSize.X;
			int n=GridSize.Y, m=GridSize.X;

			Pen p = new Pen(new SolidBrush(System.Drawing.Color.Red), 1);
			for(int i=1; i<n; i++)	g.DrawLine(p, i*x0, 0F, i*x0, Size.Y);
			for(int i=1; i<m; i++)	g.DrawLine(p, 0F, i*y0, Size.X, i*y0);
		
			if(field_value!=null)
			{
				p = new Pen(new SolidBrush(System.Drawing.Color.Blue));
				string s = field_value.ToString();
				int Unit=0;

				string s1=(Type==TypeAnswer.Chucai)?c_option:"";
				s1 = (Type==TypeAnswer.Chuso)?n_option:s1;
				s1 = (Type==TypeAnswer.Co_khong)?"1":s1;
				// For example, with Type Chuso, Direction Ngang and value "30", character 0 is
				// '3', which puts a cross in column 0, row 3; character 1 is '0', which puts one
				// in column 1, row 0. Characters outside the option string that are not the multi
				// mark draw nothing.
				for(int i=0; i<s.Length; i++)
				{
					Unit = s1.IndexOf(s[i]);
					if(Unit >= 0)
					{
						if(Direction == FieldDirection.Ngang)
						{
							g.DrawLine(p,i*x0, Unit*y0, (i+1)*x0, (Unit+1)*y0);
							g.DrawLine(p,(i+1)*x0, Unit*y0, i*x0, (Unit+1)*y0);
						}
						else
						{
							g.DrawLine(p, Unit*x0, i*y0, (Unit+1)*x0, (i+1)*y0);
							g.DrawLine(p, (Unit+1)*x0, i*y0, Unit*x0, (i+1)*y0);
						}
					}
						//Error code marks in text
					else if(s[i] == PubVars.Multi)
					{	
						{
							if(Direction == FieldDirection.Ngang)
							{
								// The multi mark crosses the whole strip for position i, Options
								// cells long.
								g.DrawLine(p,i*x0,0F, (i+1)*x0, Options*y0);
								g.DrawLine(p, (i+1)*x0, 0F, i*x0, Options*y0);
							}
							else
							{
								g.DrawLine(p, 0F, i*y0, Options*x0, (i+1)*y0);
								g.DrawLine(p, 0F, (i+1)*y0, Options*x0, i*y0);
							}
						}
					}
				}
			}
		}

		protected void PaintContent(PaintArguments args)
		{
			Brush brush;

			Graphics g = args.Graphics;
			VectorRect rect = ContentRectangle;
			RectangleF contentRect=rect;
			GraphicsContainer state=null;

			// The rotation is set up inside its own container, so it is discarded before the
			// border and grid are painted.
			if(Angle!=0)
			{
				state = g.BeginContainer();
				g.PageUnit = GraphicsUnit.Document;
				contentRect = RotateRect(Angle, g, rect);
			}
			brush = new SolidBrush(System.Drawing.Color.Black);
			PaintText(g, brush, contentRect);
			brush.Dispose();
			if(Angle!=0)
			{
				g.EndContainer(state);
			}
		}

		protected override  void PopulateProperties(McControl production)
		{
			base.PopulateProperties (production);
			// production must be a McField; otherwise f is null and the first assignment throws.
			McField f = production as McField;
			f.Angle = Angle;
			f.Text = Text;
			f.Angle = Angle;	
		}

		RectangleF RotateRect(float angle, Graphics g, RectangleF rect)
		{
			RectangleF result = rect;
			// Rotates about the rectangle's top-left corner and shifts the result back into the
			// rectangle. For 90 and 270 the returned rectangle swaps width and height, so the text
			// is laid out along the rotated side.
			g.TranslateTransform(rect.Left, rect.Top);

			switch(Angle)
			{
				case 90:
					result = new RectangleF(rect.Left,rect.Top,rect.Height,rect.Width);
					g.TranslateTransform(rect.Width, 0);
					break;
				case 180:
					g.TranslateTransform(rect.Width, rect.Height);
					break;
				case 270:
					result = new RectangleF(rect.Left,rect.Top,rect.Height,rect.Width);
					g.TranslateTransform(0, rect.Height);
					break;
			}
			g.RotateTransform(angle);
			g.TranslateTransform(-rect.Left, -rect.Top);

			return result; 
		}

		public override void  InitNew()
		{
 			base.InitNew ();
			// Clears Value, so a new field shows its FieldNum placeholder.
			Text = "";
		}

		protected void PaintText(Graphics g, Brush textBrush, VectorRect textRect)
		{
			string text = Text;
	
			// No StringFormat is passed, so the text starts at the rectangle's top-left corner.
			g.DrawString(text, Font, textBrush, textRect);
		}
	}
}
