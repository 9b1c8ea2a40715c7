/*
 * Adds child handling to the printable control model: a container keeps its own
 * McControlCollection, paints each child translated to that child's location, and answers hit
 * tests, name lookups and parent searches by recursing into its children. Hit testing and parent
 * search walk the children in reverse of painting order, so the child painted last, which sits on
 * top, is asked first. Name lookup goes in forward, depth-first order.
 */
namespace SelvaRa.Scanner.Define.Objects
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using SelvaRa.Scanner.Tools;
	using SelvaRa.Scanner.Tools.GraphicTools;


	public class McContainer:McControl,IContainerControl
	{

		McControlCollection fieldControls;
		/// <summary>
		/// Offset in points added to every child's drawing position in OnPaint; hit testing and
		/// parent search do not use it.
		/// </summary>
		public System.Drawing.Point Diff = System.Drawing.Point.Empty;

		public McContainer():base()
		{
			fieldControls = new McControlCollection(this);
		}

		[Stored(StoredModes.Entity)]
		[Browsable(false)]
		public virtual McControlCollection Controls { get{return fieldControls;}}

		/// <summary>
		/// Copy of Controls in reverse order, so callers can visit the top-most children first
		/// without reordering the collection itself.
		/// </summary>
		ArrayList ReversedControls()
		{
			ArrayList list = new ArrayList(Controls);
			list.Reverse();
			return list;
		}

		#region IControl Members

		public override McControl ControlAt(System.Drawing.PointF point)
		{
			if(!Bounds.Contains(point))
				return null;

			// Children keep their locations relative to this container, so the point is moved into
			// local coordinates before recursing.
			PointF p = new PointF(point.X-Location.X,point.Y-Location.Y);
			foreach(McControl child in ReversedControls())
			{
				McControl result = child.ControlAt(p);
				if(result!=null)
					return result;
			}

			return this;
		}

		public override McControl ControlByName(string controlName)
		{
			if(Name==controlName)
				return this;

			foreach(McControl child in Controls)
			{
				McControl result = child.ControlByName(controlName);
				if(result!=null)
					return result;
			}
			return null;
		}

		public override IContainerControl FindParent(McControl c)
		{
			// Compares page coordinates, so unlike ControlAt no translation is needed before
			// recursing.
			if(!PageBounds.Contains(c.PageLocation))
				return null;

			foreach(McControl child in ReversedControls())
			{
				IContainerControl result = child.FindParent(c);
				if(result!=null)
					return result;
			}
			return this;
		}

		#endregion

		public virtual bool IsValidChild(McControl c)
		{
			return true;
		}

		protected override void OnPaint(PaintArguments args)
		{
			System.Drawing.Drawing2D.GraphicsContainer state;
			System.Drawing.PointF location;
			System.Drawing.RectangleF clip;
			
			Graphics g = args.Graphics;
			foreach(McControl c in fieldControls)
			{
				state = g.BeginContainer();
				g.PageUnit = GraphicsUnit.Document;
				location = c.Location;
				location.X += Unit.Convert(Diff.X, Unit.Point, Unit.InternalUnit);
				location.Y += Unit.Convert(Diff.Y, Unit.Point, Unit.InternalUnit);
				g.TranslateTransform(location.X,location.Y);

				clip = args.Clip;
				clip.X -= location.X;
				clip.Y -= location.Y;
				c.Paint(new PaintArguments(g,clip,args.ShowBounds));

				g.EndContainer(state);
			}
		}

	}
}
