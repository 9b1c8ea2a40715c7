/*
 * Base of the printable controls: each control keeps a bounds rectangle in internal units and a
 * parent. From the parent it derives its page-relative position and walks up to the owning McPage
 * or McTemplate. Painting goes through Paint, which saves the graphics state, applies the
 * document's quality settings, calls the overridable OnPaint and can draw corner marks, then
 * restores the state. A static list collects registered control types and is filled once by
 * Register.
 */
namespace SelvaRa.Scanner.Define.Objects
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using SelvaRa.Scanner.Tools;
	using System.Drawing.Drawing2D;
	using System.Drawing.Design;
	using System.Drawing.Text;
	using SelvaRa.Scanner.Tools.GraphicTools;

	[NeedRegister]
	public class McControl:McComponent
	{
		VectorRect fieldBounds;
		public static readonly ArrayList ControlTypes = new ArrayList();
		static bool fieldRegistered=false;

		McComponent fieldParent;
		string fieldTag;

		public McControl()
			:base()
		{
			fieldTag = string.Empty;
		}

		[Browsable(false)]
		public virtual VectorRect Bounds
		{
			// Every read passes the stored rectangle through ReCalculateBounds and keeps the
			// result, so a subclass can adjust its bounds lazily; the base version returns it
			// unchanged.
			get{fieldBounds = ReCalculateBounds(fieldBounds);return fieldBounds;}
			set
			{
				if(fieldBounds!=value)
				{
					fieldBounds = value;
					RaisePropertyChanged("Bounds");
				}
			}
		}

		[Browsable(false)]
		public McTemplate Document
		{
			get
			{
				// Walks up through parent controls until a McTemplate is reached; a parent of any
				// other type ends the walk with null.
				if(fieldParent==null)
					return null;
				else if(fieldParent is McTemplate)
					return fieldParent as McTemplate;
				else if(fieldParent is McControl)
					return (fieldParent as McControl).Document;
				else return null;
			}
		}

		[Stored(StoredModes.Value)]
		[Category("Vị trí")]
		public Vector Location
		{
			get{return Bounds.Location;}
			set
			{
				VectorRect rect = Bounds;
				if(value!=rect.Location)
				{
					SelvaRa.Scanner.Tools.GraphicTools.Vector v = value;
					// Negative coordinates are clamped to zero, then the far edge is kept inside
					// the parent page. For example, value (-5, 30) with Size (20, 10) on a page of
					// size (100, 35) gives (0, 25). When the parent is not a McPage the cast
					// throws, and only the clamp to zero applies.
					if (value.X < 0)	v.X = 0;
					if (value.Y < 0)	v.Y = 0;
					try
					{
						McPage p = (McPage)fieldParent;
						if (v.X + Size.X > p.Size.X) v.X=p.Size.X - Size.X;
						if (v.Y + Size.Y > p.Size.Y) v.Y=p.Size.Y - Size.Y;
					}
					catch {}
					Bounds = new VectorRect(v,Size);
					RaisePropertyChanged("Location");
				}
			}

		}

		[Browsable(false)]
		public McPage Page
		{
			get
			{
				if(fieldParent==null)
					return null;
				else if(fieldParent is McPage) 
					return fieldParent as McPage;
				else if(fieldParent is McControl)
					return (fieldParent as McControl).Page;
				else return null;
			}
		}

		[Browsable(false)]
		public VectorRect PageBounds
		{
			get
			{
				return new VectorRect(PageLocation,Size);
			}
			set
			{
				PageLocation = value.Location;
				Size = value.Size;
			}
		}

		[Browsable(false)]
		public SelvaRa.Scanner.Tools.GraphicTools.Vector PageLocation
		{
			get
			{
				// Sums locations up the chain of parent controls; the first parent that is not a
				// control adds nothing.
				if(Parent==null)
					return Location;
				else if(Parent is McControl)
					return Location+(Parent as McControl).PageLocation;
				else return Location;
			}
			set
			{
				// PageLocation minus Location is the parents' page offset, so Location becomes the
				// target minus that offset and then goes through the Location clamping. For
				// example, a parent offset of (10, 10) and a value of (50, 40) give a Location of
				// (40, 30).
				Location = -(PageLocation-Location) + value;
			}
		}

		[Browsable(false)]
		public McComponent Parent
		{
			get{return fieldParent;}
			set{fieldParent = value;}
		}

		[Stored(StoredModes.Value)]
		[Category("Kích thước")]
		public Vector Size
		{
			get{return Bounds.Size;}
			set
			{
				VectorRect rect = Bounds;
				// Only the Bounds change notification is raised here; there is no separate one for
				// Size.
				if(value!=rect.Size)
					Bounds = new RectangleF(Location,value);
			}
		}
		
		[Stored(StoredModes.Value)]
		[Browsable(false)]
		[DefaultValue("")]
		public string Tag
		{
			get{return fieldTag;}
			set{fieldTag = value;}
		}
		#region IControl members


		public virtual McControl ControlAt(System.Drawing.PointF point)
		{
			// The point is in the parent's coordinates, the same space as Bounds.
			if(!Bounds.Contains(point))
				return null;
			return this;
		}
		
		public virtual McControl ControlByName(string controlName)
		{
			if(Name==controlName)
				return this;
			return null;
		}

		#endregion

		object toOther(object a, Type b)
		{
			if(a.GetType().IsSubclassOf(b))
				return a;
			else if(a.GetType()==b)
				return a;

			TypeConverter converter = TypeDescriptor.GetConverter(a.GetType());
			if( converter!=null && converter.CanConvertTo(b))
				return converter.ConvertTo(a,b);

			if(!(a is IConvertible))
				return null;
			object o = System.Convert.ChangeType(a,b);
			if( o.GetType().IsSubclassOf(b))
				return o;
			else if(o.GetType()==b)
				return o;
			return null;
		}

		public virtual IContainerControl FindParent(McControl c)
		{
			return null;
		}


		public virtual void InitNew()
		{

		}

		public virtual bool  IsValidParent(McControl c)
		{
			return true;
		}

		protected virtual void OnPaint(PaintArguments args)
		{
		}

		public void Paint(PaintArguments args)
		{
			// The state is saved before prepare, so the quality settings and any transforms set by
			// OnPaint are undone afterwards, even when OnPaint throws.
			GraphicsState state = args.Graphics.Save();
			try
			{
				prepare(args.Graphics);
				OnPaint(args);
				if(args.ShowBounds)
					drawBounds(args.Graphics);
			}
			finally
			{
				args.Graphics.Restore(state);
			}
		}


		void  drawBounds(Graphics g)
		{
			// Drawn at the origin because the caller has already translated to the control's
			// location. Each corner gets two ticks of at most 20 units or a third of the side, so
			// a control 30 units wide gets horizontal ticks 10 units long.
			VectorRect rect = new VectorRect(0,0,Bounds.Width,Bounds.Height);

			Vector l1, l2;
			System.Drawing.Pen pen = System.Drawing.Pens.Gray;
			l1 = new Vector(0,Math.Min(20,rect.Height/3));
			l2 = new Vector(Math.Min(20,rect.Width/3),0);
			g.DrawLine(pen, rect.TopLeft, rect.TopLeft+l2);
			g.DrawLine(pen, rect.TopLeft, rect.TopLeft+l1);

			g.DrawLine(pen, rect.BottomLeft, rect.BottomLeft+l2);
			g.DrawLine(pen, rect.BottomLeft, rect.BottomLeft-l1);

			g.DrawLine(pen, rect.TopRight, rect.TopRight-l2);
			g.DrawLine(pen, rect.TopRight, rect.TopRight+l1);

			g.DrawLine(pen, rect.BottomRight, rect.BottomRight-l2);
			g.DrawLine(pen, rect.BottomRight, rect.BottomRight-l1);			
		}

		/// <summary>
		/// Copies the shared identity properties onto another instance; subclasses extend it with
		/// their own state.
		/// </summary>
		protected virtual void PopulateProperties(McControl production)
		{			
			production.Name = Name;			
			production.Tag = Tag;
		}

		void prepare(Graphics g)
		{
			// Without a document or its settings, the graphics keeps whatever quality modes it
			// already has.
			if(Document == null || Document.GraphicsSettings==null)
				return;
			g.CompositingQuality = Document.GraphicsSettings.CompositingQuality;
			g.InterpolationMode = Document.GraphicsSettings.InterpolationMode;
			g.SmoothingMode = Document.GraphicsSettings.SmoothingMode;
			g.TextRenderingHint = Document.GraphicsSettings.TextRenderingHint;
		}

		protected virtual VectorRect ReCalculateBounds(VectorRect currentBounds)
		{
			return currentBounds;
		}

		public static void Register()
		{
			// The lock and the flag make the registration happen once, even when Register is
			// called from several threads.
			lock(ControlTypes)
				if(!fieldRegistered)
				{
					fieldRegistered = true;
					RegisterControlType(typeof(McField));
				}
		}

		public static void RegisterControlType(Type ControlType)
		{
			int index = ControlTypes.Add(ControlType);
		}
	}
}
