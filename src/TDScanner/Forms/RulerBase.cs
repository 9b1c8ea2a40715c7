/*
 * Base control for rulers that stores layout values and repaints through a batching counter. Each
 * property setter ignores an unchanged value and otherwise calls InternalInvalidate. That call
 * invalidates at once when no update is open, or marks a pending repaint while BeginUpdate calls
 * outnumber EndUpdate calls. OnPaint delegates to the overridable Draw, which paints nothing here.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace SelvaRa.Scanner.Define.Forms
{
	[ToolboxItem(false)]
	internal class RulerBase:Control 
	{
		protected const int BorderWidth=0;
		/// <summary>
		/// Set when a change arrived during an open update, so EndUpdate knows to repaint.
		/// </summary>
		private bool updatePending=false;
		private int divisions;
		private float farMargin=0f;
		private int freeSpace=0;
		private float nearMargin=0f;
		private float pageLenght=0f;
		private float selectionEnd;
		private float selectionStart;
		private bool selectionVisible=false;
		private float startPage=0f;
		private float step;
		private float unitSize;
		/// <summary>
		/// Count of open BeginUpdate calls; each one needs a matching EndUpdate or repaints stay
		/// deferred.
		/// </summary>
		private int updateLock=0;

		public RulerBase()
		{
			// ResizeRedraw repaints the whole ruler on resize; DoubleBuffer draws off-screen
			// before showing.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}

		[Category("Appearance")]
		public int Divisions
		{
			get
			{
				return this.divisions;
			}

			set
			{
				if(value!=this.divisions)
				{
					this.divisions=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float FarMargin
		{
			get
			{
				return this.farMargin;
			}

			set
			{
				if(value!=this.farMargin)
				{
					this.farMargin=value;
					this.InternalInvalidate();
				}
			}
		}
		/// <summary>
		/// Pixels reserved at the start of the ruler; VRuler offsets all drawing by this amount and
		/// fills it last.
		/// </summary>
		[Category("Appearance"), DefaultValue(0)]
		public int FreeSpace
		{
			get
			{
				return this.freeSpace;
			}

			set
			{
				if(value!=this.freeSpace)
				{
					this.freeSpace=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float NearMargin
		{
			get
			{
				return this.nearMargin;
			}

			set
			{
				if(value!=this.nearMargin)
				{
					this.nearMargin=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float PageLenght
		{
			get
			{
				return this.pageLenght;
			}

			set
			{
				if(value!=this.pageLenght)
				{
					this.pageLenght=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float SelectionEnd
		{
			get
			{
				return this.selectionEnd;
			}

			set
			{
				if(value!=this.selectionEnd)
				{
					this.selectionEnd=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float SelectionStart
		{
			get
			{
				return this.selectionStart;
			}

			set
			{
				if(value!=this.selectionStart)
				{
					this.selectionStart=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance"), DefaultValue(false)]
		public bool SelectionVisible
		{
			get
			{
				return this.selectionVisible;
			}

			set
			{
				if(value!=this.selectionVisible)
				{
					this.selectionVisible=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float StartPage
		{
			get
			{
				return this.startPage;
			}

			set
			{
				if(value!=this.startPage)
				{
					this.startPage=value;
					this.InternalInvalidate();
				}
			}
		}
		/// <summary>
		/// Label increment between major ticks. In VRuler, UnitSize 10 and Step 5 give a tick every
		/// 50 pixels labelled 0, 5, 10.
		/// </summary>
		[Category("Appearance")]
		public float Step
		{
			get
			{
				return this.step;
			}

			set
			{
				if(value!=this.step)
				{
					this.step=value;
					this.InternalInvalidate();
				}
			}
		}
		[Category("Appearance")]
		public float UnitSize
		{
			get
			{
				return this.unitSize;
			}

			set
			{
				if(value!=this.unitSize)
				{
					this.unitSize=value;
					this.InternalInvalidate();
				}
			}
		}
		
		public void BeginUpdate()
		{
			this.updateLock++;
		}
		
		protected virtual void Draw(PaintEventArgs e)
		{}

		public void EndUpdate()
		{
			this.updateLock--;
			// Only the outermost EndUpdate repaints. After two BeginUpdate calls and one change,
			// the first EndUpdate leaves the count at 1 and re-marks pending; the second reaches 0
			// and invalidates.
			if(this.updatePending)
				this.InternalInvalidate();
		}
		protected void InternalInvalidate()
		{
			if(updateLock==0)
			{
				this.Invalidate();
				updatePending=false;
			}
			else
				updatePending=true;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// Exceptions from Draw are caught and dropped, so base.OnPaint still runs and raises
			// Paint.
			try
			{
				this.Draw(e);
			}
			catch{}
			base.OnPaint(e);
		}
	}
}
