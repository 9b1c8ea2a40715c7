/*
 * Builds a tool panel whose toolbar offers a toggle button for adding Field controls to the
 * designer. The constructor creates the image list and toolbar, then fills the buttons; a button
 * click puts the designer into an add mode for McField. The host drives it through UpdateTool. On
 * init, the buttons are rebuilt when the document's template flag differs from the stored image
 * flag. On a view update, the real buttons are enabled only when a designer with a document
 * exists, and the one whose Tag matches the tracked add type is shown pushed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
	[ToolboxItem(true), ToolboxBitmap(typeof(DesignerToolBox))]
	public class DesignerToolBox : MainToolControl
	{
		private IContainer components;
		private ImageList controlImages;
		/// <summary>
		/// Control type of the add mode this panel last started. UpdatePalette clears it when the
		/// designer's mouse mode is not an AddMouseMode, and compares it against each button's Tag.
		/// </summary>
		private Type mouseModeType=null;
		private ToolBar objectsToolBar;
		/// <summary>
		/// When false, SetupObjectPanelButtons leaves the toolbar empty; UpdateDocument keeps this
		/// equal to the document's IsTemplate flag.
		/// </summary>
		private bool useToolBoxImages=true;
	
		public DesignerToolBox()
		{
			// The toolbar and image list must exist before buttons are added, so setup has to run
			// first.
			SetupToolBox();
			UpdateObjectsToolBarButtons();
		}

		private void DesignerToolBox_DockChanged(object sender, EventArgs e)
		{
			this.objectsToolBar.Dock=this.Dock;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}
		private void UpdateObjectsToolBarButtons()
		{
			SetupObjectPanelButtons();
		}

		private void SetupObjectPanelButtons()
		{
			//Setup panel
			this.objectsToolBar.DropDownArrows=false;
			this.objectsToolBar.Appearance=ToolBarAppearance.Flat;

			int toolX=0;
			// Clearing first lets the method run again on a template flag change without
			// duplicating buttons.
			objectsToolBar.Buttons.Clear();
			//Add controls
			foreach(Type controlType in McControl.ControlTypes)
			{
				//Only the Field control is offered
				if(controlType!=typeof(McField))
					continue;

				//Check flat
				if(this.useToolBoxImages)
				{
					//Find image
					int imageIndex=0;
					// Image index stays 0 when the type has no ToolboxBitmap attribute or the
					// attribute yields no image.
					object[] attrs=controlType.GetCustomAttributes(typeof(ToolboxBitmapAttribute), true);
					if(attrs.Length>0)
					{
						ToolboxBitmapAttribute attr=(ToolboxBitmapAttribute)attrs[0];
						Image image=attr.GetImage(controlType);
						if(image!=null)
							imageIndex=this.controlImages.Images.Add(image, Color.Fuchsia);
					}

					//Add first four buttons
					if(objectsToolBar.Buttons.Count==0)
					{
						// Four blank disabled buttons tagged with int 0 pad the start, added only
						// when the toolbar is empty. UpdatePalette skips int-tagged buttons, so
						// these stay disabled and never pushed.
						for(int i=0; i<4; ++i)
						{
							this.objectsToolBar.Buttons.Add("");
							objectsToolBar.Buttons[i].Enabled=false;
							objectsToolBar.Buttons[i].Tag=0;
						}
					}

					//Add button
					ToolBarButton button=new ToolBarButton();
					button.Style=ToolBarButtonStyle.ToggleButton;
					button.ImageIndex=imageIndex;
					// Holding the Type here lets UpdatePalette match the button against
					// mouseModeType.
					button.Tag=controlType;
					button.ToolTipText=LocalizationManager.GetString("Controls", controlType.Name, "Định Nghĩa Vùng Cần Lấy Dữ Liệu (Field)");
					int index=objectsToolBar.Buttons.Add(button);

					//Count number of successfull added elements
					++toolX;
				}
				else
				{
					// With images off the loop stops at the Field type, so no button is added.
					break;
				}
			}

			//Update appearance
			this.UpdatePalette();
		}

		private void SetupToolBox()
		{
			this.components = new System.ComponentModel.Container();
            this.controlImages = new ImageList(this.components);
			this.objectsToolBar = new System.Windows.Forms.ToolBar();
            this.SuspendLayout();
			// 
			// controlImages
			// 
			this.controlImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.controlImages.ImageSize = new System.Drawing.Size(16, 16);
			this.controlImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// objectsToolBar
			// 
			this.objectsToolBar.Divider = false;
			this.objectsToolBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.objectsToolBar.DropDownArrows = true;
			this.objectsToolBar.ImageList = this.controlImages;
			this.objectsToolBar.Location = new System.Drawing.Point(0, 0);
			this.objectsToolBar.Name = "objectsToolBar";
			this.objectsToolBar.ShowToolTips = true;
			this.objectsToolBar.Size = new System.Drawing.Size(39, 104);
			this.objectsToolBar.TabIndex = 0;
			this.objectsToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.objectsToolBar_ButtonClick);
			this.objectsToolBar.Resize += new System.EventHandler(this.objectsToolBar_Resize);
			// 
			// DesignerToolBox
			// 
			this.Controls.Add(this.objectsToolBar);
			this.Name = "DesignerToolBox";
			this.Size = new System.Drawing.Size(40, 104);
			this.DockChanged += new EventHandler(DesignerToolBox_DockChanged);
			this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void objectsToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// The clicked button is not consulted; every click starts the Field add mode.
			this.mouseModeType=typeof(McField);
			this.Designer.MouseMode=new AddMouseMode(mouseModeType);            
			this.Designer.UpdateView();
		}
        public void SetFieldClick()
        {
            // Hands over the first button, which is a spacer once the Field button exists. This
            // still works because the handler ignores the button, but the toolbar needs at least
            // one button.
            ToolBarButtonClickEventArgs ev = new ToolBarButtonClickEventArgs(objectsToolBar.Buttons[0]);
            objectsToolBar_ButtonClick(this, ev);
        }

		private void objectsToolBar_Resize(object sender, EventArgs e)
		{
			// Keeps the panel the same size as its toolbar as buttons change.
			this.Size=objectsToolBar.Size;
		}

		private void UpdateDocument()
		{
			// Buttons are rebuilt only when the template flag actually changes.
			if(this.Designer.Document!=null)
				if(this.useToolBoxImages!=this.Designer.Document.IsTemplate)
				{
					this.useToolBoxImages=this.Designer.Document.IsTemplate;
					this.SetupObjectPanelButtons();
				}
		}
		public override void UpdateTool(MainToolArgs args)
		{
			if(args.Init)
				UpdateDocument();
			if(args.UpdateView)
				this.UpdatePalette();
		}
		private void UpdatePalette()
		{
			bool state=this.Designer!=null && 
				this.Designer.Document!=null;

			//Update enabled
			foreach(ToolBarButton button in this.objectsToolBar.Buttons)
			{
				// Only real buttons, whose Tag is a Type, follow the designer state; int-tagged
				// spacers stay disabled.
				if(button.Tag.GetType()!=typeof(int))
				   button.Enabled=state;
			}
			
			// Leaving add mode forgets the tracked type, so no button remains pushed.
			if(state)
			{
				//Update MouseMode
				if(Designer.MouseMode.GetType()!=typeof(AddMouseMode))
					mouseModeType=null;
			
				//Update selected button

				foreach(ToolBarButton button in this.objectsToolBar.Buttons)
				{
                    if (button.Tag.GetType() == typeof(int))
                    { }
                    else
                    { 
					// A button is pushed only when its Type equals the tracked add type; Pushed is
					// written only on change.
					bool selected=this.mouseModeType==(Type)button.Tag;
					if(button.Pushed!=selected)
						button.Pushed=selected;
				}
			}
		}
		}

	}
}
