/*
 * A user control that hosts one flat ToolBar of twenty command buttons divided by six separators,
 * all laid out in InitializeComponent. BindControls, an override from MainToolControl, passes
 * every non-separator button to BindControl together with a command string. The control resizes
 * itself to follow the toolbar, and disposal releases the image list and clears Designer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Toolbar with the main designer commands.
    /// </summary>
    [ToolboxBitmap(typeof(MainToolBar))]
    [ToolboxItem(true)]
    public class MainToolBar : MainToolControl
    {
        private System.Windows.Forms.ToolBarButton actualSizeButton;
        private System.Windows.Forms.ToolBarButton undoButton;
        private System.Windows.Forms.ToolBarButton sep8Button;
        /// <summary>
        /// Owns the image list created in InitializeComponent, so disposing this container also
        /// disposes the images.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBarButton redoButton;
        private System.Windows.Forms.ToolBarButton deleteObjectButton;
        private System.Windows.Forms.ToolBarButton deletePageButton;
        /// <summary>
        /// Supplies toolBar.ImageList; each button's ImageIndex selects a picture by its position
        /// in this list.
        /// </summary>
        public System.Windows.Forms.ImageList images;
        private System.Windows.Forms.ToolBarButton newDocumentButton;
        private System.Windows.Forms.ToolBarButton openDocumentButton;
        private System.Windows.Forms.ToolBarButton saveDocumentButton;
        private System.Windows.Forms.ToolBarButton sepButton1;
        private System.Windows.Forms.ToolBarButton copyObjectsButton;
        private System.Windows.Forms.ToolBarButton pasteObjectsButton;
        private System.Windows.Forms.ToolBarButton sepButton2;
        private System.Windows.Forms.ToolBarButton selectModeButton;
        private System.Windows.Forms.ToolBarButton panModeButton;
        private System.Windows.Forms.ToolBarButton sep6Button;
        private System.Windows.Forms.ToolBarButton pageWidthButton;
        private System.Windows.Forms.ToolBarButton wholePageButton;
        private System.Windows.Forms.ToolBarButton sepButton3;
        private System.Windows.Forms.ToolBarButton showGridButton;
        private System.Windows.Forms.ToolBarButton snapGridButton;
        private System.Windows.Forms.ToolBarButton showRulersButton;
        private System.Windows.Forms.ToolBarButton sepButton4;
        private System.Windows.Forms.ToolBarButton addPageButton;
        private System.Windows.Forms.ToolBar toolBar;
        private ToolBarButton ZoomInButton;
        private ToolBarButton ZoomOutButton;

        public MainToolBar()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Each of the twenty non-separator buttons is paired once with a command string, and no
        /// separator is passed. Changing a string here changes which command that button is tied
        /// to.
        /// </summary>
        protected override void BindControls()
        {
            BindControl("SelectMode", this.selectModeButton);
            BindControl("PanMode", this.panModeButton);
            BindControl("ZoomInMode", this.ZoomInButton);
            BindControl("ZoomOutMode", this.ZoomOutButton);

            BindControl("Open", this.openDocumentButton);
            BindControl("Save", this.saveDocumentButton);

            BindControl("Undo", this.undoButton);
            BindControl("Redo", this.redoButton);

            BindControl("NewDocument", this.newDocumentButton);
            BindControl("AddPage", this.addPageButton);
            BindControl("DeletePage", this.deletePageButton);

            BindControl("DeleteObjects", this.deleteObjectButton);
            BindControl("CopyObjects", this.copyObjectsButton);
            BindControl("PasteObjects", this.pasteObjectsButton);

            BindControl("ShowGrid", this.showGridButton);
            BindControl("SnapToGrid", this.snapGridButton);

            BindControl("PageWidth", this.pageWidthButton);
            BindControl("WholePage", this.wholePageButton);
            BindControl("ActualSize", this.actualSizeButton);
            BindControl("ShowRulers", this.showRulersButton);
        }


        /// <summary>
        /// When disposing is true, this disposes the container, and with it the image list, and
        /// sets the base Designer property to null before the base disposal. When disposing is
        /// false, only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                Designer = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons are added to toolBar in display order, separators use the Separator style and
        /// sepButton4 starts hidden. Images load from the resource stream with magenta as the
        /// transparent colour. ImageIndex values are positions in that stream, so reordering the
        /// stream means updating every ImageIndex. Several buttons get no ToolTipText here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainToolBar));
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.newDocumentButton = new System.Windows.Forms.ToolBarButton();
            this.openDocumentButton = new System.Windows.Forms.ToolBarButton();
            this.saveDocumentButton = new System.Windows.Forms.ToolBarButton();
            this.sepButton1 = new System.Windows.Forms.ToolBarButton();
            this.copyObjectsButton = new System.Windows.Forms.ToolBarButton();
            this.pasteObjectsButton = new System.Windows.Forms.ToolBarButton();
            this.deleteObjectButton = new System.Windows.Forms.ToolBarButton();
            this.sepButton2 = new System.Windows.Forms.ToolBarButton();
            this.undoButton = new System.Windows.Forms.ToolBarButton();
            this.redoButton = new System.Windows.Forms.ToolBarButton();
            this.sep8Button = new System.Windows.Forms.ToolBarButton();
            this.selectModeButton = new System.Windows.Forms.ToolBarButton();
            this.panModeButton = new System.Windows.Forms.ToolBarButton();
            this.ZoomInButton = new System.Windows.Forms.ToolBarButton();
            this.ZoomOutButton = new System.Windows.Forms.ToolBarButton();
            this.sep6Button = new System.Windows.Forms.ToolBarButton();
            this.pageWidthButton = new System.Windows.Forms.ToolBarButton();
            this.wholePageButton = new System.Windows.Forms.ToolBarButton();
            this.actualSizeButton = new System.Windows.Forms.ToolBarButton();
            this.sepButton3 = new System.Windows.Forms.ToolBarButton();
            this.showGridButton = new System.Windows.Forms.ToolBarButton();
            this.snapGridButton = new System.Windows.Forms.ToolBarButton();
            this.showRulersButton = new System.Windows.Forms.ToolBarButton();
            this.sepButton4 = new System.Windows.Forms.ToolBarButton();
            this.addPageButton = new System.Windows.Forms.ToolBarButton();
            this.deletePageButton = new System.Windows.Forms.ToolBarButton();
            this.images = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.newDocumentButton,
            this.openDocumentButton,
            this.saveDocumentButton,
            this.sepButton1,
            this.copyObjectsButton,
            this.pasteObjectsButton,
            this.deleteObjectButton,
            this.sepButton2,
            this.undoButton,
            this.redoButton,
            this.sep8Button,
            this.selectModeButton,
            this.panModeButton,
            this.ZoomInButton,
            this.ZoomOutButton,
            this.sep6Button,
            this.pageWidthButton,
            this.wholePageButton,
            this.actualSizeButton,
            this.sepButton3,
            this.showGridButton,
            this.snapGridButton,
            this.showRulersButton,
            this.sepButton4,
            this.addPageButton,
            this.deletePageButton});
            this.toolBar.ButtonSize = new System.Drawing.Size(26, 24);
            this.toolBar.Divider = false;
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.images;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(392, 70);
            this.toolBar.TabIndex = 12;
            this.toolBar.SizeChanged += new System.EventHandler(this.toolBar_SizeChanged);
            // 
            // newDocumentButton
            // 
            this.newDocumentButton.ImageIndex = 10;
            this.newDocumentButton.Name = "newDocumentButton";
            this.newDocumentButton.Tag = "";
            this.newDocumentButton.ToolTipText = "New Report Template";
            // 
            // openDocumentButton
            // 
            this.openDocumentButton.ImageIndex = 9;
            this.openDocumentButton.Name = "openDocumentButton";
            this.openDocumentButton.Tag = "";
            this.openDocumentButton.ToolTipText = "Open Report Template";
            // 
            // saveDocumentButton
            // 
            this.saveDocumentButton.ImageIndex = 12;
            this.saveDocumentButton.Name = "saveDocumentButton";
            this.saveDocumentButton.Tag = "";
            this.saveDocumentButton.ToolTipText = "Save Report Template";
            // 
            // sepButton1
            // 
            this.sepButton1.Name = "sepButton1";
            this.sepButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // copyObjectsButton
            // 
            this.copyObjectsButton.ImageIndex = 25;
            this.copyObjectsButton.Name = "copyObjectsButton";
            this.copyObjectsButton.Tag = "";
            this.copyObjectsButton.ToolTipText = "Copy selected objects to clipboard";
            // 
            // pasteObjectsButton
            // 
            this.pasteObjectsButton.ImageIndex = 11;
            this.pasteObjectsButton.Name = "pasteObjectsButton";
            this.pasteObjectsButton.Tag = "";
            this.pasteObjectsButton.ToolTipText = "Paste objects from clipbord";
            // 
            // deleteObjectButton
            // 
            this.deleteObjectButton.ImageIndex = 1;
            this.deleteObjectButton.Name = "deleteObjectButton";
            // 
            // sepButton2
            // 
            this.sepButton2.Name = "sepButton2";
            this.sepButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // undoButton
            // 
            this.undoButton.ImageIndex = 2;
            this.undoButton.Name = "undoButton";
            // 
            // redoButton
            // 
            this.redoButton.ImageIndex = 3;
            this.redoButton.Name = "redoButton";
            // 
            // sep8Button
            // 
            this.sep8Button.Name = "sep8Button";
            this.sep8Button.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // selectModeButton
            // 
            this.selectModeButton.ImageIndex = 31;
            this.selectModeButton.Name = "selectModeButton";
            this.selectModeButton.Tag = "Select";
            this.selectModeButton.ToolTipText = "Select Mode";
            // 
            // panModeButton
            // 
            this.panModeButton.ImageIndex = 21;
            this.panModeButton.Name = "panModeButton";
            this.panModeButton.Tag = "Pan";
            this.panModeButton.ToolTipText = "Pan Mode";
            // 
            // ZoomInButton
            // 
            this.ZoomInButton.ImageIndex = 15;
            this.ZoomInButton.Name = "zoomInButton";
            // 
            // ZoomOutButton
            // 
            this.ZoomOutButton.ImageIndex = 16;
            this.ZoomOutButton.Name = "zoomOutButton";
            // 
            // sep6Button
            // 
            this.sep6Button.Name = "sep6Button";
            this.sep6Button.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // pageWidthButton
            // 
            this.pageWidthButton.ImageIndex = 19;
            this.pageWidthButton.Name = "pageWidthButton";
            // 
            // wholePageButton
            // 
            this.wholePageButton.ImageIndex = 20;
            this.wholePageButton.Name = "wholePageButton";
            // 
            // actualSizeButton
            // 
            this.actualSizeButton.ImageIndex = 22;
            this.actualSizeButton.Name = "actualSizeButton";
            // 
            // sepButton3
            // 
            this.sepButton3.Name = "sepButton3";
            this.sepButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // showGridButton
            // 
            this.showGridButton.ImageIndex = 29;
            this.showGridButton.Name = "showGridButton";
            this.showGridButton.Tag = "ShowGrid";
            this.showGridButton.ToolTipText = "Show Grid";
            // 
            // snapGridButton
            // 
            this.snapGridButton.ImageIndex = 32;
            this.snapGridButton.Name = "snapGridButton";
            this.snapGridButton.Tag = "SnapGrid";
            this.snapGridButton.ToolTipText = "Snap to Grid";
            // 
            // showRulersButton
            // 
            this.showRulersButton.ImageIndex = 33;
            this.showRulersButton.Name = "showRulersButton";
            // 
            // sepButton4
            // 
            this.sepButton4.Name = "sepButton4";
            this.sepButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.sepButton4.Visible = false;
            // 
            // addPageButton
            // 
            this.addPageButton.ImageIndex = 23;
            this.addPageButton.Name = "addPageButton";
            this.addPageButton.Tag = "AddPage";
            this.addPageButton.ToolTipText = "Add new Page";
            // 
            // deletePageButton
            // 
            this.deletePageButton.ImageIndex = 27;
            this.deletePageButton.Name = "deletePageButton";
            this.deletePageButton.Tag = "DeletePage";
            this.deletePageButton.ToolTipText = "Delete current page";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.TransparentColor = System.Drawing.Color.Magenta;
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "");
            this.images.Images.SetKeyName(17, "");
            this.images.Images.SetKeyName(18, "");
            this.images.Images.SetKeyName(19, "");
            this.images.Images.SetKeyName(20, "");
            this.images.Images.SetKeyName(21, "");
            this.images.Images.SetKeyName(22, "");
            this.images.Images.SetKeyName(23, "");
            this.images.Images.SetKeyName(24, "");
            this.images.Images.SetKeyName(25, "");
            this.images.Images.SetKeyName(26, "");
            this.images.Images.SetKeyName(27, "");
            this.images.Images.SetKeyName(28, "");
            this.images.Images.SetKeyName(29, "");
            this.images.Images.SetKeyName(30, "");
            this.images.Images.SetKeyName(31, "");
            this.images.Images.SetKeyName(32, "");
            this.images.Images.SetKeyName(33, "");
            this.images.Images.SetKeyName(34, "");
            // 
            // MainToolBar
            // 
            this.Controls.Add(this.toolBar);
            this.Name = "MainToolBar";
            this.Size = new System.Drawing.Size(392, 80);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Copies the toolbar's size onto this control each time it changes, so the control's
        /// height follows the toolbar's (the toolbar starts at 70 while the control starts at 80).
        /// </summary>
        private void toolBar_SizeChanged(object sender, EventArgs e)
        {
            this.Size = toolBar.Size;
        }
    }
}
