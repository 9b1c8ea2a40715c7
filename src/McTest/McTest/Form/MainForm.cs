/*
 * Hosts the template designer window, laying out its menus, tool bar, status bar and side panel of
 * property grid and template tree around a McDesigner, and opens the scan and recognition dialogs.
 * The constructor builds the controls, then binds designer actions to the menu items and registers
 * the form as a designer tool. When the designer signals an initial update through UpdateTool, the
 * side panel is enabled or disabled and the template tree tab is shown or hidden to match the open
 * document. Escape and window closing both go through the designer's save checks before the
 * document is dropped or the form closes.
 */
namespace SelvaRa.Scanner
{
    using PmtSoft.Windows.Forms;
    using SelvaRa.Scanner.Define;
    using SelvaRa.Scanner.Define.Forms;
    using SelvaRa.Scanner.Tools;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using System.Data.Common;

    /// <summary>
    /// Contains the main form of the application.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form, IMainTool
    {
        private MenuItem deletePageMenuItem;
        private TemplateTree templateTree;
        private MainStatusBar statusBar;
        private MainToolBar toolBar;
        private System.Windows.Forms.TabPage documentTreeTabPage;
        private Splitter errorListSplitter;
        private MenuItem exitMenuItem;
        public ControlLocalizer cl;
        private MenuItem fileMenuItem;
        private System.Windows.Forms.MainMenu mainMenu;
        private MenuItem separatorMenuItem;
        private MenuItem newMenuItem;
        private MainPropertyGrid objectsPropertyGrid;
        private System.Windows.Forms.TabPage propertiesTabPage;
        /// <summary>
        /// Holds the types offered for insertion; OnInsertControlClick reads it by the clicked menu
        /// item's Index, so entries must sit in the same order as their menu items.
        /// </summary>
        private ArrayList controlTypes;
        private IContainer components;
        private MenuItem openMenuItem;
        public DesignerToolBox designerToolBox;
        private Panel mainPanel;
        private McDesigner reportDesigner;
        private MenuItem pageMenuItem;
        private MenuItem saveMenuItem;
        private Panel toolWindowPanel;
        private Splitter toolWindowSplitter;
        private TabControl toolWindowTabControl;
        private MenuItem testMenuItem;
        private MenuItem recognizeMenuItem;
        private MenuItem addPageMenuItem;
        private MenuItem scanMenuItem;
        private MenuItem saveAsMenuItem;

        /// <summary>
        /// The list is created before InitializeComponent, and InitDesigner runs last because it
        /// binds actions to menu items and the designer control that InitializeComponent creates.
        /// </summary>
        public MainForm()
        {
            this.controlTypes = new ArrayList();
            this.InitializeComponent();
            this.InitDesigner();
        }

        /// <summary>
        /// Returns the designer created in InitializeComponent, so it is not null once the
        /// constructor has run.
        /// </summary>
        public McDesigner Designer
        {
            get
            {
                return this.reportDesigner;
            }
        }

        /// <summary>
        /// Reads only the panel's visibility but sets the panel and its splitter together, so
        /// hiding the tool window leaves no stray splitter beside the designer.
        /// </summary>
        public bool ShowToolWindow
        {
            get
            {
                return this.toolWindowPanel.Visible;
            }

            set
            {
                this.toolWindowPanel.Visible = value;
                this.toolWindowSplitter.Visible = value;
            }
        }

        // Localize form strings on 'Localize' event.
        private void OnLocalize(object sender, System.EventArgs e)
        {
            this.exitMenuItem.Text = cl.GetString("ExitDesigner", this.exitMenuItem.Text, true);
            this.fileMenuItem.Text = cl.GetString("fileMenuItem", this.fileMenuItem.Text, true);
            this.pageMenuItem.Text = cl.GetString("reportMenuItem", this.pageMenuItem.Text, true);
            this.propertiesTabPage.Text = cl.GetString("Properties", this.propertiesTabPage.Text);
            this.documentTreeTabPage.Text = cl.GetString("DocumentTree", this.documentTreeTabPage.Text);
        }

        // Update form on designer events. 
        private void OnDesignerChanged(object sender, System.EventArgs e)
        {

        }

        // Show save dialog if document has been modified.
        private void OnMainFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled whenever CheckSaveDocument returns false, which keeps the form
            // and its document open.
            e.Cancel = !this.Designer.CheckSaveDocument();
        }

        // Show Properties tab page.
        private void ShowProperties(object sender, System.EventArgs e)
        {
            this.toolWindowTabControl.SelectedTab = this.propertiesTabPage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Close the application.
        private void OnExitClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Registers this form with the designer's tool list, then looks up designer actions by
        /// name and binds each to its menu item, so a renamed action key must be renamed here too.
        /// </summary>
        private void InitDesigner()
        {
            if (this.Designer != null)
            {
                IMainTool tool = this.Designer.Tools.Add(this);

                this.Designer.Actions["NewDocument"].BindControl(this.newMenuItem);
                this.Designer.Actions["Open"].BindControl(this.openMenuItem);
                this.Designer.Actions["Save"].BindControl(this.saveMenuItem);
                this.Designer.Actions["SaveAs"].BindControl(this.saveAsMenuItem);
                this.Designer.Actions["AddPage"].BindControl(this.addPageMenuItem);
                this.Designer.Actions["DeletePage"].BindControl(this.deletePageMenuItem);
                // New, Save, Open and the designer's Load event all route to OnDesignerChanged, so
                // form updates for those events belong in that one handler.
                this.Designer.Actions["NewDocument"].Execute += new System.EventHandler(this.OnDesignerChanged);
                this.Designer.Actions["Save"].Execute += new System.EventHandler(this.OnDesignerChanged);
                this.Designer.Actions["Open"].Execute += new System.EventHandler(this.OnDesignerChanged);
                this.Designer.Load += new System.EventHandler(this.OnDesignerChanged);
            }
        }

        /// <summary>
        /// Mixed docking depends on the order controls are added, because the control added last
        /// docks first: in mainPanel the tool window docks right, the tool box left, the splitter
        /// next to the tool window, and the designer fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.fileMenuItem = new System.Windows.Forms.MenuItem();
            this.newMenuItem = new System.Windows.Forms.MenuItem();
            this.openMenuItem = new System.Windows.Forms.MenuItem();
            this.saveMenuItem = new System.Windows.Forms.MenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
            this.separatorMenuItem = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.testMenuItem = new System.Windows.Forms.MenuItem();
            this.pageMenuItem = new System.Windows.Forms.MenuItem();
            this.addPageMenuItem = new System.Windows.Forms.MenuItem();
            this.deletePageMenuItem = new System.Windows.Forms.MenuItem();
            this.recognizeMenuItem = new System.Windows.Forms.MenuItem();
            this.scanMenuItem = new System.Windows.Forms.MenuItem();
            this.errorListSplitter = new System.Windows.Forms.Splitter();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.toolWindowSplitter = new System.Windows.Forms.Splitter();
            this.toolWindowPanel = new System.Windows.Forms.Panel();
            this.toolWindowTabControl = new System.Windows.Forms.TabControl();
            this.propertiesTabPage = new System.Windows.Forms.TabPage();
            this.documentTreeTabPage = new System.Windows.Forms.TabPage();
            this.reportDesigner = new SelvaRa.Scanner.Define.Forms.McDesigner();
            this.designerToolBox = new SelvaRa.Scanner.Define.Forms.DesignerToolBox();
            this.objectsPropertyGrid = new SelvaRa.Scanner.Define.Forms.MainPropertyGrid();
            this.templateTree = new SelvaRa.Scanner.Define.Forms.TemplateTree();
            this.statusBar = new SelvaRa.Scanner.Define.Forms.MainStatusBar();
            this.toolBar = new SelvaRa.Scanner.Define.Forms.MainToolBar();
            this.cl = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
            this.mainPanel.SuspendLayout();
            this.toolWindowPanel.SuspendLayout();
            this.toolWindowTabControl.SuspendLayout();
            this.propertiesTabPage.SuspendLayout();
            this.documentTreeTabPage.SuspendLayout();
            this.SuspendLayout();
            //      
            // mainMenu1
            //      
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.fileMenuItem,
																				this.pageMenuItem,
																				this.recognizeMenuItem});
            //      
            // fileMenuItem
            //      
            this.fileMenuItem.Index = 0;
            this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.newMenuItem,
																				this.openMenuItem,
																				this.saveMenuItem,
																				this.saveAsMenuItem,
																				this.separatorMenuItem,
																				this.exitMenuItem,
																				this.testMenuItem});
            this.fileMenuItem.Text = "Định Nghĩa";
            //      
            // newMenuItem
            //      
            this.newMenuItem.Index = 0;
            this.newMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.newMenuItem.Text = "Tạo Mẫu";
            //      
            // openMenuItem
            //      
            this.openMenuItem.Index = 1;
            this.openMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.openMenuItem.Text = "Mở Mẫu";
            //      
            // saveMenuItem
            //      
            this.saveMenuItem.Index = 2;
            this.saveMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.saveMenuItem.Text = "Lưu Mẫu";
            //      
            // saveAsMenuItem
            //      
            this.saveAsMenuItem.Index = 3;
            this.saveAsMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            this.saveAsMenuItem.Text = "Lưu Tên Khác...";
            //      
            // menuItem4
            //      
            this.separatorMenuItem.Index = 4;
            this.separatorMenuItem.Text = "-";
            //      
            // exitMenuItem
            //      
            this.exitMenuItem.Index = 5;
            this.exitMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.exitMenuItem.Text = "Thoát";
            this.exitMenuItem.Click += new System.EventHandler(this.OnExitClick);
            // 
            // testClickToolStripMenuItem
            // 
            this.testMenuItem.Index = 6;
            this.testMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
            this.testMenuItem.Text = "Test";
            this.testMenuItem.Visible = false;
            // 
            // menuReport
            // 
            this.pageMenuItem.Index = 1;
            this.pageMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.addPageMenuItem,
																				this.deletePageMenuItem});
            this.pageMenuItem.Text = "Phân Trang";
            // 
            // menuitemAdd
            // 
            this.addPageMenuItem.Index = 0;
            this.addPageMenuItem.Text = "Thêm Trang";
            //      
            // menuitemDel
            //      
            this.deletePageMenuItem.Index = 1;
            this.deletePageMenuItem.Text = "Xóa Trang";
            // 
            // testMenuItemToolStripMenuItem
            // 
            this.recognizeMenuItem.Index = 2;
            this.recognizeMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.scanMenuItem});
            this.recognizeMenuItem.Text = "Nhận Dạng";
            // 
            // testMenuItemItemToolStripMenuItem
            // 
            this.scanMenuItem.Index = 0;
            this.scanMenuItem.Text = "Quét Nhận Dang";
            this.scanMenuItem.Click += new System.EventHandler(this.OnScanClick);
            // 
            // errrorListSplitter
            // 
            this.errorListSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.errorListSplitter.Location = new System.Drawing.Point(0, 237);
            this.errorListSplitter.MinExtra = 100;
            this.errorListSplitter.MinSize = 100;
            this.errorListSplitter.Name = "errrorListSplitter";
            this.errorListSplitter.Size = new System.Drawing.Size(592, 3);
            this.errorListSplitter.TabIndex = 9;
            this.errorListSplitter.TabStop = false;
            this.errorListSplitter.Visible = false;
            // 
            // panel1
            // 
            this.mainPanel.Controls.Add(this.reportDesigner);
            this.mainPanel.Controls.Add(this.toolWindowSplitter);
            this.mainPanel.Controls.Add(this.designerToolBox);
            this.mainPanel.Controls.Add(this.toolWindowPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 26);
            this.mainPanel.Name = "panel1";
            this.mainPanel.Size = new System.Drawing.Size(592, 211);
            this.mainPanel.TabIndex = 11;
            // 
            // toolWindowSplitter
            // 
            this.toolWindowSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowSplitter.Location = new System.Drawing.Point(357, 0);
            this.toolWindowSplitter.MinSize = 100;
            this.toolWindowSplitter.Name = "toolWindowSplitter";
            this.toolWindowSplitter.Size = new System.Drawing.Size(3, 211);
            this.toolWindowSplitter.TabIndex = 14;
            this.toolWindowSplitter.TabStop = false;
            // 
            // toolWindowPanel
            // 
            this.toolWindowPanel.Controls.Add(this.toolWindowTabControl);
            this.toolWindowPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowPanel.Location = new System.Drawing.Point(360, 0);
            this.toolWindowPanel.Name = "toolWindowPanel";
            this.toolWindowPanel.Padding = new System.Windows.Forms.Padding(2);
            this.toolWindowPanel.Size = new System.Drawing.Size(232, 211);
            this.toolWindowPanel.TabIndex = 12;
            // 
            // toolWindowTabControl
            // 
            this.toolWindowTabControl.Controls.Add(this.propertiesTabPage);
            this.toolWindowTabControl.Controls.Add(this.documentTreeTabPage);
            this.toolWindowTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindowTabControl.ItemSize = new System.Drawing.Size(58, 18);
            this.toolWindowTabControl.Location = new System.Drawing.Point(2, 2);
            this.toolWindowTabControl.Name = "toolWindowTabControl";
            this.toolWindowTabControl.SelectedIndex = 0;
            this.toolWindowTabControl.Size = new System.Drawing.Size(228, 207);
            this.toolWindowTabControl.TabIndex = 7;
            // 
            // propertiesTabPage
            // 
            this.propertiesTabPage.Controls.Add(this.objectsPropertyGrid);
            this.propertiesTabPage.Location = new System.Drawing.Point(4, 22);
            this.propertiesTabPage.Name = "propertiesTabPage";
            this.propertiesTabPage.Size = new System.Drawing.Size(220, 181);
            this.propertiesTabPage.TabIndex = 0;
            this.propertiesTabPage.Text = "Properties";
            this.propertiesTabPage.UseVisualStyleBackColor = true;
            // 
            // documentTreeTabPage
            // 
            this.documentTreeTabPage.Controls.Add(this.templateTree);
            this.documentTreeTabPage.Location = new System.Drawing.Point(4, 22);
            this.documentTreeTabPage.Name = "documentTreeTabPage";
            this.documentTreeTabPage.Size = new System.Drawing.Size(220, 182);
            this.documentTreeTabPage.TabIndex = 3;
            this.documentTreeTabPage.Text = "Document Tree";
            this.documentTreeTabPage.UseVisualStyleBackColor = true;
            this.documentTreeTabPage.Visible = false;
            // 
            // reportDesigner
            // 
            this.reportDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportDesigner.Document = null;
            this.reportDesigner.Location = new System.Drawing.Point(24, 0);
            this.reportDesigner.Name = "reportDesigner";
            this.reportDesigner.PageNumber = 0;
            this.reportDesigner.ShowRulers = false;
            this.reportDesigner.Size = new System.Drawing.Size(333, 211);
            this.reportDesigner.TabIndex = 13;
            // 
            // designerToolBox
            // 
            this.designerToolBox.Designer = this.reportDesigner;
            this.designerToolBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.designerToolBox.Location = new System.Drawing.Point(0, 0);
            this.designerToolBox.Name = "designerToolBox";
            this.designerToolBox.Size = new System.Drawing.Size(24, 211);
            this.designerToolBox.TabIndex = 11;
            // 
            // objectsPropertyGrid
            // 
            this.objectsPropertyGrid.Designer = this.reportDesigner;
            this.objectsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectsPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.objectsPropertyGrid.Name = "objectsPropertyGrid";
            this.objectsPropertyGrid.Padding = new System.Windows.Forms.Padding(2);
            this.objectsPropertyGrid.Size = new System.Drawing.Size(220, 181);
            this.objectsPropertyGrid.TabIndex = 4;
            // 
            // designerDocumentTree1
            // 
            this.templateTree.Caption = "Cây Cấu Trúc Mẫu";
            this.templateTree.Designer = this.reportDesigner;
            this.templateTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateTree.Location = new System.Drawing.Point(0, 0);
            this.templateTree.Name = "designerDocumentTree1";
            this.templateTree.Size = new System.Drawing.Size(220, 182);
            this.templateTree.TabIndex = 6;
            // 
            // designerStatusBar
            // 
            this.statusBar.Designer = this.reportDesigner;
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Location = new System.Drawing.Point(0, 240);
            this.statusBar.Name = "designerStatusBar";
            this.statusBar.Size = new System.Drawing.Size(592, 24);
            this.statusBar.TabIndex = 2;
            // 
            // designerToolBarControl1
            // 
            this.toolBar.Designer = this.reportDesigner;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "designerToolBarControl1";
            this.toolBar.Size = new System.Drawing.Size(592, 26);
            this.toolBar.TabIndex = 3;
            // 
            // cl
            // 
            this.cl.Control = this;
            this.cl.Section = "MainForm";
            this.cl.Localize += new System.EventHandler(this.OnLocalize);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 264);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.errorListSplitter);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.toolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "Nhận Dạng Bài Thi";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnMainFormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnMainFormKeyDown);
            this.Load += new System.EventHandler(this.OnMainFormLoad);
            this.mainPanel.ResumeLayout(false);
            this.toolWindowPanel.ResumeLayout(false);
            this.toolWindowTabControl.ResumeLayout(false);
            this.propertiesTabPage.ResumeLayout(false);
            this.documentTreeTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Add component for specified tool strip menu item.
        private void OnInsertControlClick(object sender, System.EventArgs e)
        {
            // The sender's Index is its position among its sibling menu items, and the entry at
            // that position in controlTypes is cast to Type and passed to the designer.
            this.Designer.InsertControl((Type)this.controlTypes[(sender as MenuItem).Index]);
        }

        void IMainTool.SetStatusText(string text)
        {
        }

        private void OnToggleToolWindowClick(object sender, System.EventArgs e)
        {
            this.ShowToolWindow = !this.ShowToolWindow;
        }

        // The tool updates the states.
        public virtual void UpdateTool(MainToolArgs arg)
        {
            // Only updates that carry the Init flag refresh the form; other tool updates are
            // ignored here.
            if (arg.Init)
            {
                this.UpdateForm();
            }
        }

        // Update form
        private void UpdateForm()
        {
            // With no document the whole side panel is disabled rather than hidden, so its layout
            // stays in place.
            if (this.Designer.Document != null)
            {
                this.toolWindowPanel.Enabled = true;
                if (!this.Designer.Document.IsTemplate)
                {
                    this.toolWindowTabControl.TabPages.Remove(documentTreeTabPage);
                }
                else if (!this.toolWindowTabControl.TabPages.Contains(documentTreeTabPage))
                {
                    this.toolWindowTabControl.TabPages.Add(documentTreeTabPage);
                }
            }
            else
            {
                this.toolWindowPanel.Enabled = false;
            }
        }

        private void OnMainFormLoad(object sender, System.EventArgs e)
        {
            /// Kiểm tra version ///
            String fake = FreeImage.RandString();
            // Compares ToCmp and FVXv3 results for a fresh random string, and shows the Register
            // dialog modally if they differ.
            Boolean register = FreeImage.ToCmp(fake).Equals(FreeImage.FVXv3("MCTESTLITE", fake));
            if (!register)
            {
                Register regForm = new Register();
                regForm.ShowDialog();
            }
            // The comparison runs again with a new random string after any registration dialog,
            // and that second result is what PubVars.IsValid keeps.
            fake = FreeImage.RandString();
            PubVars.IsValid = FreeImage.ToCmp(fake).Equals(FreeImage.FVXv3("MCTESTLITE", fake));

            this.Text = PubFuncs.FormatText("Nhận Dạng Bài Thi");
            this.recognizeMenuItem.Text = PubFuncs.FormatText(this.recognizeMenuItem.Text);
            this.scanMenuItem.Text = PubFuncs.FormatText(this.scanMenuItem.Text);
            PmtGraphicMenu appMenu = new PmtGraphicMenu();
            // The font is replaced only when the code table, compared without case, equals "abc".
            if (PubVars.CodeTable.ToLower() == "abc")
                appMenu.Font = new Font("_tahoma", (float)8);
            // This tool bar instance serves only as the source of the image list, so each AddIcon
            // number below is an index into toolBar.images.
            MainToolBar toolBar = new MainToolBar();
            appMenu.Init(this.mainMenu, toolBar.images);
            appMenu.AddIcon(this.newMenuItem, 10);
            appMenu.AddIcon(this.openMenuItem, 9);
            appMenu.AddIcon(this.saveMenuItem, 12);
            appMenu.AddIcon(this.addPageMenuItem, 23);
            appMenu.AddIcon(this.deletePageMenuItem, 27);
            // The templates folder is created beside PublicVars.CurDir if missing; any error is
            // swallowed, so loading continues without it.
            if (!Directory.Exists(PublicVars.CurDir + "\\Data\\Templates"))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(PublicVars.CurDir + "\\Data\\Templates");
                }
                catch
                { }
            } 
        }

        private void OnScanRepeatClick(object sender, System.EventArgs e)
        {
            // The Progress dialog is shown again and again, as long as its Continued flag is still
            // true after it closes.
            Progress process;
            do
            {
                process = new Progress();
                process.ShowDialog();
            } while (process.Continued);
        }

        private void OnScanFromListClick(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Text File|*.txt";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen text file name is passed to Progress, which receives it before its
                // dialog is shown.
                Progress process = new Progress(openFileDialog.FileName);
                process.ShowDialog(); 
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape arrives here even when a child control has focus.
        /// </summary>
        private void OnMainFormKeyDown(object sender, KeyEventArgs e)
        {
            // With a modified document, Yes saves and then closes it, No closes it without saving,
            // and Cancel leaves it open; with no document open, Escape closes the form, which
            // still passes through OnMainFormClosing.
            if (e.KeyData == Keys.Escape)
            {
                if (Designer.Document != null)
                {
                    if (Designer.IsModified)
                    {
                        DialogResult res = MsgBox.Show("Mẫu chưa lưu, có lưu lại?", PubVars.ProNameBrief, MsgBoxButton.YesNoCancel, MsgBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            Designer.SaveDocument();
                        }
                        else if (res == DialogResult.Cancel)
                            return;
                    }
                    // Setting Document to null closes the template without disposing the form.
                    Designer.Document = null;
                }
                else
                    Close();
            }
        }

        /// <summary>
        /// The dialog is shown with this form as owner.
        /// </summary>
        private void OnScanFileClick(object sender, System.EventArgs e)
        {
            DoScanFile test = new DoScanFile();
            test.ShowDialog(this);
        }

        private void OnScanClick(object sender, System.EventArgs e)
        {
            Progress process = new Progress();
            process.ShowDialog(this);
        }
    }
}
