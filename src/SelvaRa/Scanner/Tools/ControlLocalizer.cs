/*
 * Binds one Windows Forms control to the static LocalizationManager. Whenever that manager raises
 * Localize, or the control gets its window handle, PerformLocalization asks the manager to
 * localize the control under Section, then flips child layout for right-to-left when required. The
 * mirrored flag tracks whether children are currently flipped, so a flip is applied or undone only
 * when the wanted state changes. Each constructor subscribes to the static event, and Dispose
 * removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Tools
{
	/// <summary>
	/// Summary description for ControlLocalizer.
	/// </summary>
	[ToolboxItem(true)]
	public class ControlLocalizer : Component
	{
		private Container components = null;

		#region Public Methods

		/// <summary>
		/// Adding itself to the designer's container lets the container's disposal reach Dispose,
		/// which unhooks the static event.
		/// </summary>
		public ControlLocalizer(IContainer container)
		{
			LocalizationManager.Localize += new EventHandler(this.LocalizationManager_Localize);
			container.Add(this);
			this.LocalizationManager_Init();
		}

		#endregion

		#region Designer Generated Initialization Code

		private void LocalizationManager_Init()
		{
			this.components = new Container();
		}

		#endregion
		private void Control_HandleCreated(object sender, System.EventArgs e)
		{
			this.PerformLocalization();
		}

		private bool needMirror = false;
		private string section = string.Empty;

		[DefaultValue(false)]
		public bool NeedMirror
		{
			get
			{
				return this.needMirror;
			}

			set
			{
				this.needMirror = value;
			}
		}

		public string Section
		{
			get
			{
				return this.section;
			}

			set
			{
				this.section = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				LocalizationManager.Localize -= new EventHandler(this.LocalizationManager_Localize);
			}
			base.Dispose(disposing);
		}


		public	ControlLocalizer()
		{
			LocalizationManager.Localize += new EventHandler(this.LocalizationManager_Localize);
			this.LocalizationManager_Init();
		}

		private Control control;
		/// <summary>
		/// True while the children of control are currently flipped; reset whenever a different
		/// control is bound, since the new one starts unflipped.
		/// </summary>
		private bool mirrored = false;

		public Control Control
		{
			get
			{
				return this.control;
			}

			set
			{
				if (value == this.control) return;

				if (this.control != null)
				{
					this.control.HandleCreated -= new EventHandler(this.Control_HandleCreated);
				}
				
				this.control = value;
				this.mirrored = false;
				
				if (this.control != null)
				{
					this.control.HandleCreated += new EventHandler(this.Control_HandleCreated);
				}

				// At design time only the handle event is rewired; a form's RightToLeft is set
				// only at run time.
				if (this.DesignMode) return;

				
				Form f = this.control as Form;
				if (f != null)
				{
					//here mirroring for form is done
					f.RightToLeft = LocalizationManager.RightToLeft ? RightToLeft.Yes : RightToLeft.No;
				}
			}
		}


		#region Helper Methods

		void F_Load(object sender, System.EventArgs e)
		{
			(this.control  as Form).RightToLeft = RightToLeft.Yes;
		}

	
		
		
		/// <summary>
		/// The control's Name is the lookup id, and its current Text is the fallback when the
		/// section has no entry.
		/// </summary>
		public void SetText(System.Windows.Forms.Control c, bool fontFormatted)
		{
			string txt = GetString(c.Name, c.Text, fontFormatted);
			c.Text = txt;	
		}

		
		public void SetText(System.Windows.Forms.Control c)
		{
			string txt = GetString(c.Name, c.Text, false);
			c.Text = txt;	
		}

		public void SetText(System.Windows.Forms.MenuItem c, bool fontFormatted)
		{
			string txt = GetString(c.Tag.ToString(), c.Text, fontFormatted);
			c.Text = txt;	
		}


		public void SetText(System.Windows.Forms.MenuItem c)
		{
			string txt = GetString(c.Tag.ToString(), c.Text, false);
			c.Text = txt;	
		}


		public string GetString(string id, string defaultValue)
		{
			return GetString(id,  defaultValue, false);
		}			

		public string GetString(string id, string defaultValue, bool fontSetting)
		{
			return LocalizationManager.GetString(this.section, id, defaultValue, fontSetting);
		}

		
		private void LocalizationManager_Localize(object sender, EventArgs e)
		{
			PerformLocalization();
		}

		/// <summary>
		/// The root control itself is never moved, and a TabControl's pages are not moved either;
		/// only the controls inside them are.
		/// </summary>
		private void MirrorControlCollection(Control c)
		{
			if (c is TabControl)
			{
				foreach (TabPage page in (c as TabControl).TabPages)
				{
					MirrorControlCollection(page);
				}
			}
			else
			{
				foreach (Control cc in c.Controls)
				{
					MirrorControl(cc);
					MirrorControlCollection(cc);
				}
			}
		}

		private void MirrorControl(Control c)
		{
			// Docked controls are skipped because docking, not Left, fixes their position.
			if (c.Dock != DockStyle.None)
				return;

			Control p = c.Parent;

			//preserve anchor
			AnchorStyles oldAnchor = c.Anchor;
			//suppress anchor then change coord
			c.Anchor = AnchorStyles.None;
			// Reflects the control across the parent's client width. With width 300, Left 20 and
			// Width 50, the new Left is 230, and a second pass gives 20 back.
			c.Left = p.ClientRectangle.Width - c.Left - c.Width;

			//mirror anchor 
			AnchorStyles newAnchor = oldAnchor;
			//Only Right and Left mirror, Top and Bottom remain unchanged
			oldAnchor &= (AnchorStyles.Top | AnchorStyles.Bottom);

			// newAnchor holds the original flags here, so Left becomes Right and Right becomes
			// Left; a control anchored to both keeps both.
			if ((newAnchor & AnchorStyles.Left) == AnchorStyles.Left)
			{
				oldAnchor |= AnchorStyles.Right;
			}
			if ((newAnchor & AnchorStyles.Right) == AnchorStyles.Right)
			{
				oldAnchor |= AnchorStyles.Left;
			}
			//return back anchor
			c.Anchor = oldAnchor;
		}

		protected virtual void OnLocalize()
		{
			if (this.Localize != null)
			{
				this.Localize(this, EventArgs.Empty);
			}
		}

		public event EventHandler Localize;

		public void PerformLocalization()
		{
			if (this.control != null && !this.DesignMode)
			{
				LocalizationManager.LocalizeControl(this.control, this.section);
				// The wanted state is NeedMirror together with RightToLeft; a mismatch means one
				// flip either applies or undoes mirroring.
				if (this.mirrored != (this.NeedMirror && LocalizationManager.RightToLeft))
				{
					MirrorControlCollection(this.control);
					this.mirrored = !this.mirrored;
				}
			}
			
			// Subscribers hear Localize even when no control is bound or the component is in
			// design mode.
			this.OnLocalize();
		}

		#endregion
		
	}
}
