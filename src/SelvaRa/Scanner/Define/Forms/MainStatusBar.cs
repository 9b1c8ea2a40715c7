/*
 * Status bar tool for the designer. UpdateTool fills three of its four panels with the current
 * page number, the zoom percentage and the document's metric unit, and clicking the zoom panel
 * opens the designer's zoom menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	[ToolboxBitmap(typeof (MainStatusBar))]
	[ToolboxItem(true)]
	public class MainStatusBar : MainToolControl
	{
		private System.ComponentModel.IContainer components;
		private StatusBarPanel statusPanel1;
		private StatusBar statusBar;
		private StatusBarPanel statusPanel2;
		private StatusBarPanel statusPanel3;
		private StatusBarPanel statusPanel4;
		private Tools.ControlLocalizer localizer;

		public MainStatusBar()
		{
			InitializeComponent();
			AfterInitializeComponent();
		}

		/// <summary>
		/// Shows the sizing grip only while the parent form is not maximized.
		/// </summary>
		private void HandleResize(object sender, EventArgs e)
		{
			Form f = ParentForm;
			if (f != null)
				statusBar.SizingGrip = f.WindowState != FormWindowState.Maximized;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void AfterInitializeComponent()
		{
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.statusPanel4 = new System.Windows.Forms.StatusBarPanel();
			this.localizer = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize) (this.statusPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.statusPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.statusPanel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.statusPanel4)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusBar.Location = new System.Drawing.Point(0, 0);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusPanel1,
																						  this.statusPanel2,
																						  this.statusPanel3,
																						  this.statusPanel4});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(392, 24);
			this.statusBar.TabIndex = 0;
			this.statusBar.PanelClick += new StatusBarPanelClickEventHandler(this.StatusBarPanelClick);
			// 
			// statusPanel1
			// 
			this.statusPanel1.MinWidth = 100;
			// 
			// statusPanel3
			// 
			this.statusPanel3.AutoSize = StatusBarPanelAutoSize.Spring;
			this.statusPanel3.Width = 66;
			// 
			// statusPanel4
			// 
			this.statusPanel4.AutoSize = StatusBarPanelAutoSize.Contents;
			this.statusPanel4.MinWidth = 110;
			this.statusPanel4.Width = 110;
			// 
			// localizer
			// 
			this.localizer.Control = this;
			this.localizer.Section = "DesignerStatusBar";
			// 
			// MainStatusBar
			// 
			this.Controls.Add(this.statusBar);
			this.Name = "DesignerStatusBar";
			this.Size = new System.Drawing.Size(392, 24);
			this.Resize += new EventHandler(this.HandleResize);
			((System.ComponentModel.ISupportInitialize) (this.statusPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.statusPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.statusPanel3)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.statusPanel4)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		public override void SetStatusText(string text)
		{
		}

		private void StatusBarPanelClick(object sender, StatusBarPanelClickEventArgs e)
		{
			if (Designer==null) return;
			if (Designer.Document==null) return;
			if (e.StatusBarPanel == statusPanel1)
			{
			}
			else if (e.StatusBarPanel == statusPanel2)
			{
				// MousePosition is in screen coordinates; it is converted so the menu is placed
				// relative to this control.
				Point p = PointToClient(MousePosition);
				Designer.ShowZoomMenu(this, p);
			}
		}

		public override void UpdateTool(MainToolArgs args)
		{
			if (Designer==null) return;
			if (Designer.Document==null) return;
			// PageNumber is zero-based, so page 0 of 5 reads as 1 / 5, and a Scale of 1.25 rounds
			// to 125. The unit is looked up by its enum name and falls back to that name.
			if (args.UpdateView)
			{
				statusPanel1.Text = string.Format(localizer.GetString("PageNumPattern", "Trang {0} / {1}"),
					(Designer.PageNumber + 1).ToString(),
					Designer.Document.Pages.Count.ToString()
					);
				statusPanel2.Text = string.Format(localizer.GetString("ZoomPattern", "Hiển thị: {0}%"),
					Math.Round(Designer.Zoom.Scale * 100).ToString()
					);
				statusPanel4.Text = "Đơn vị: " +
					localizer.GetString(Designer.Document.MetricUnit.ToString(),
						Designer.Document.MetricUnit.ToString());
			}
			else
			{
				// Without UpdateView the panels are blanked; statusPanel3 is a spring filler and
				// gets no text here.
				statusPanel1.Text = "";
				statusPanel2.Text = "";
				statusPanel4.Text = "";
			}
		}
	}
}
