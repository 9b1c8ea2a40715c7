/*
 * A Windows Forms control for editing a template document made of pages that hold field controls.
 * The view controller draws into paintBox and maps points to the screen, and mouse input goes to
 * the current MainMouseMode object. Every edit becomes a Command on commandStack: BeginCommand and
 * EndCommand group nested edits into one CompositeCommand, so a single undo reverts the whole
 * group. UpdateView gathers change flags in tempToolArgs, and UpdateTools hands them to every
 * registered tool and then resets them. Saving first runs checkSaveMark when a file name is
 * chosen, then checkBeforeSave copies page images and computes field darkness, then
 * XmlSerializationManager writes the template.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Commands;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using System.IO;
using System.Collections;
using System.Diagnostics;
using PmtSoft.Windows.Forms;
using IContainerControl = SelvaRa.Scanner.Define.Objects.IContainerControl;
namespace SelvaRa.Scanner.Define.Forms {
	/// <summary>
	/// Summary description for McDesigner.
	/// </summary>
    [ToolboxBitmap (typeof (McDesigner), "ReportDesigner.bmp")]
    public class McDesigner : UserControl, IMcMainService, IServiceProvider, IMeasureUnitService {

        private Action actionSelectMode;
        private Action actionPanMode;
        
        private Action actionZoomInMode;
        private Action actionZoomOutMode;
        
        private Action actionFileOpen;
        private Action actionFileSave;
        private Action actionFileSaveAs;
        
        private Action actionEditUndo;
        private Action actionEditRedo;
        
		private Action actionDocNew;
		private Action actionPageAdd;
		private Action actionPageDelete;

        private Action actionShowGrid;
        private Action actionSnapToGrid;

        private Action actionShowRulers;

        private Action actionWholePage;
        private Action actionPageWidth;
        private Action actionActualSize;

        private Action actionHelpAbout;

        /// <summary>
        /// Holds every Action built in createActions, including the zoom actions, which are keyed
        /// "Zoom" plus the percentage. UpdateActions and the zoom click handler look those entries
        /// up by the same names, so the naming must match in all three places.
        /// </summary>
        private ActionCollection actions = new ActionCollection();

        private ControlLocalizer controlLocalizer;

        /// <summary>
        /// Undo and redo history. IsModified and the enabled state of Undo and Redo are read from
        /// here, and SaveToFile calls Save on it so the current position counts as unmodified.
        /// </summary>
        private CommandStack commandStack = new CommandStack();

        private System.ComponentModel.IContainer components;

        public PaintBox paintBox;

        /// <summary>
        /// The open CompositeCommand while BeginCommand/EndCommand calls are nested, otherwise
        /// null. While it is set, AddCommand puts commands into it instead of onto commandStack.
        /// </summary>
        private CompositeCommand tempCommand = null;
        private MainPageTab designerPageTab;
        private string fileName = string.Empty;
		private McTemplate template = null;
        /// <summary>
        /// A blank McField created when a compatible drag enters paintBox. On drop it is handed to
        /// AddMouseMode, and it stays null while the dragged data has no McDragData.
        /// </summary>
        private McField tempDragControl = null;
        private System.Windows.Forms.HelpProvider helpProvider;
        private HRuler hRuler;
        private System.Windows.Forms.HScrollBar hScrollBar;
        /// <summary>
        /// Nesting depth of BeginCommand calls. EndCommand pushes the composite and clears
        /// tempCommand only when this count returns to zero, so inner groups fold into the
        /// outermost one.
        /// </summary>
        private int executingCommand = 0;
        /// <summary>
        /// Zoom percentages offered in the view context menu. 150, for example, becomes the action
        /// "Zoom150" and a scale of 1.5 when clicked.
        /// </summary>
        private int[] zoomActions = new int[] { 25, 50, 75, 100, 125, 150, 200, 300, 500 };
        private bool showRulers = false;
        /// <summary>
        /// The commandStack position seen at the last UpdateView. A change signals DocumentChanged
        /// to the tools. The constructor sets it to -1, so the first update flags a change unless
        /// the stack position is also -1.
        /// </summary>
        private int tempPosition = 0 ;
        private MainMouseMode mouseMode = MainMouseMode.Pan;
        private PmtSoft.Windows.Forms.PmtContextMenu contextViewMenu;

        /// <summary>
        /// Maps each control name to its control across all pages. listControlName rebuilds it on
        /// demand, and a control whose name is already present goes to duplicatedList instead.
        /// </summary>
        private Hashtable nameList = new Hashtable();
        /// <summary>
        /// Controls whose names collided with an earlier entry in nameList. CreateName gives each
        /// of them a fresh numbered name.
        /// </summary>
        private ArrayList duplicatedList = new ArrayList();
        /// <summary>
        /// Marks the document as changed outside commandStack, for example a new template or a
        /// replaced page image. SaveToFile clears it.
        /// </summary>
        private bool isTemplateNameModified = false;
        private System.Windows.Forms.Splitter pageTabSplitter;
        private Action actionEditDelete;
        private Action actionEditCopy;
        private Action actionEditPaste;
        private PmtSoft.Windows.Forms.PmtContextMenu menuContextMenu;

		/// <summary>
		/// Property changes reported through IMcMainService.ObjectPropertyChanged are collected
		/// here. The next UpdateView adds them to history as one command.
		/// </summary>
		private CompositeCommand tempSelectFields = null;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private VRuler vRuler;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.MenuItem menuItemAddField;
		private System.Windows.Forms.MenuItem menuItemCopyField;
		private System.Windows.Forms.MenuItem menuItemDeleteField;
		private System.Windows.Forms.MenuItem menuItemPasField;
		private System.Windows.Forms.MenuItem menuItemChangeMasZoneImage;
		private System.Windows.Forms.MenuItem menuItemSeparator1;
		private System.Windows.Forms.MenuItem menuItemSeparator2;
		private System.Windows.Forms.MenuItem menuItemSeparator3;
		private System.Windows.Forms.MenuItem menuItemPan;
		private System.Windows.Forms.ToolTip toolTip;
        private SelectionGroup selection;
        private IMainToolCollection tools;
        /// <summary>
        /// Update flags gathered between calls to UpdateTools. Each tool receives them, and
        /// UpdateTools then replaces them with a fresh instance.
        /// </summary>
        private MainToolArgs tempToolArgs;
        private ViewController view;
        /// <summary>
        /// When false, right-clicking the paint area does not open the field context menu.
        /// </summary>
        public bool ShowContextMenu = true;
		/// <summary>
		/// The last mouse-down point in paintBox. addRegionClick uses it to place a new field where
		/// the context menu was opened.
		/// </summary>
		private Point pMenuLocation = Point.Empty;

        /// <summary>
        /// The constructor sets state up in a fixed order. Fields come first, then
        /// InitializeComponent creates the child controls. Event hooks follow because they need
        /// designerPageTab and the selection. createActions runs before InitializeDesigner, so the
        /// actions exist when the first view update refreshes them.
        /// </summary>
        public McDesigner() {
            showRulers = false;
            tools = new IMainToolCollection();
            mouseMode = MainMouseMode.Pan;
            selection = new SelectionGroup();

            actions = new ActionCollection();
            commandStack = new CommandStack();

            zoomActions = new int[] { 25, 50, 75, 100, 125, 150, 200, 300, 500 };
            tempSelectFields = null;

            nameList = new Hashtable();
            duplicatedList = new ArrayList();
            isTemplateNameModified = false;

            fileName = string.Empty;
            tempCommand = null;


            executingCommand = 0;

            tempToolArgs = new MainToolArgs();
            tempPosition = -1;
            InitializeComponent();

            SetStyle(ControlStyles.Selectable, true);

            selection.Changed += new EventHandler(this.selectionChanged);
            MouseWheel += new MouseEventHandler(mouseWheel);
            designerPageTab.IndexChanged += new EventHandler(this.designerPageTab_IndexChanged);
            Initializator.InitializeAssembly(typeof(Initializator).Assembly);
            Initializator.InitializeAssembly(typeof(SelvaRa.Scanner.Define.Objects.McControl).Assembly);

            createActions();
            InitializeDesigner();
            PmtSoft.Windows.Forms.PmtGraphicMenu pmtMenu = new PmtGraphicMenu();
            // pmtMenu.Font is replaced only when PubVars.CodeTable matches this value, compared
            // case-insensitively through ToLower. Both context menus are then passed to
            // pmtMenu.Init.
            if (PubVars.CodeTable.ToLower () == "abc" )
            {
                pmtMenu.Font = new Font("_tahoma", 8);
            }
            pmtMenu.Init(this.contextViewMenu);
            pmtMenu.Init(this.menuContextMenu);
        }

        public ActionCollection Actions
        {
            get
            {
                return actions;
            }
        }
        
        [ Browsable(false) ]
        public virtual McPage CurrentPage
        {
            get
            {
                if (Document == null)
                {
                    return null;
                }
                // Indexes Pages directly with PageNumber, so the view controller's page number
                // must stay within the document's page count.
                return Document.Pages[PageNumber];
            }
        }

        [ Browsable(false) ]
        public virtual McTemplate Document
        {
            get
            {
                return template;
            }
            set
            {
                // Reinitialization happens only when the reference actually changes. Assigning the
                // same template again leaves the view, the selection and the undo history as they
                // are.
                if (template != value)
                {
                    template = value;
                    // Initialize the designer
                    InitializeDesigner();
                }
            }
        }

        internal bool GridEnabled
        {
            get
            {
                return Document == null ? false : Document.SnapToGrid;
            }
        }

        internal bool GridShowed
        {
            get
            {
                return Document == null ? false : Document.ShowGrid;
            }
        }

        internal float GridStep
        {
            get
            {
                // With no document loaded, grid snapping and display are off and the step falls
                // back to 0.2.
                return Document == null ? 0.2f : Document.GridStep;
            }
        }

        [ Browsable(false) ]
        public bool IsModified
        {
            get
            {
                // The document counts as modified if commandStack has unsaved commands or if
                // isTemplateNameModified is set. The flag covers new templates and replaced images
                // that never went through commandStack.
                if (commandStack.IsModified())
                {
                    return true;
                }
                return isTemplateNameModified;
            }
        }

        [ Browsable(false),
        DefaultValue(typeof(PanMouseMode), "Pan") ]
        internal MainMouseMode MouseMode
        {
            get
            {
                return mouseMode;
            }
            set
            {
                // Stores the result of value.Clone() instead of the passed instance, then points
                // its Designer at this control. Shared presets such as MainMouseMode.Select are
                // assigned this way.
                if (mouseMode != value)
                {
                    mouseMode = value.Clone();
                    mouseMode.Designer = this;
                    UpdateView();
                }
            }
        }

        [ Browsable(false) ]
        internal Hashtable NameList
        {
            get
            {
                // Every read rebuilds the dictionary from the current document before returning
                // it, so callers always see the current names. The cost is a full scan of all
                // pages on each read.
                listControlName();
                return nameList;
            }
        }

        Unit IMeasureUnitService.MeasureUnit
        {
            get
            {
                return Document != null ? Document.MetricUnit : Unit.Millimeter;
            }
        }

        McControl IMcMainService.ReportControl
        {
            get
            {
                return Selection.Main;
            }
        }

        /// <summary>
        /// Page number of the report page being displayed in designer.
        /// </summary>
        [ Browsable(false) ]
        public int PageNumber
        {
            get
            {
                return ViewController.PageNumber;
            }
            set
            {
                // A page change also replaces the selection with the new page. This is why
                // selectionChanged saves Selection.Main before changing PageNumber and restores it
                // afterwards.
                if (PageNumber != value)
                {
                    ViewController.PageNumber = value;
                    Selection.SelectedObject = CurrentPage;
                    tempToolArgs.SelectionChange = true;
                    UpdateView();
                }
            }
        }

        [ Browsable(false) ]
        public SelectionGroup Selection
        {
            get
            {
                return selection;
            }
        }

        /// <summary>
        /// Flag indicating whether rulers are visible or not.
        /// </summary>
        [ DefaultValue(true) ]
        public bool ShowRulers
        {
            get
            {
                return showRulers;
            }
            set
            {
                if (showRulers != value)
                {
                    showRulers = value;
                    vRuler.Visible = ShowRulers;
                    hRuler.Visible = ShowRulers;
                }
            }
        }

        [ Browsable(false) ]
        public IMainToolCollection Tools
        {
            get
            {
                return tools;
            }
        }

        [ Category("Behavior") ]
        internal ViewController ViewController
        {
            get
            {
                return view;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (view != value)
                {
                    // Detaches the handler from the old controller so it can no longer trigger
                    // repaints of this control, then attaches to the new one. Null values are
                    // rejected up front.
                    if (view != null)
                    {
                        view.NeedInvalidate -= new System.EventHandler(viewNeedInvalidate);
                    }
                    view = value;
                    if (view != null)
                    {
                        view.NeedInvalidate += new System.EventHandler(viewNeedInvalidate);
                    }
                    UpdateView();
                }
            }
        }

        [ Browsable(false) ]
        public Zoom Zoom
        {
            get
            {
                return ViewController.Zoom;
            }
            set
            {
                ViewController.Zoom = value;
            }
        }

        private void ActualSizeAction_OnClick(Object sender, System.EventArgs e)
        {
            this.ViewController.Zoom = new Zoom(1f);
        }

        internal void AddCommand(Command cmd)
        {
            // Outside a BeginCommand/EndCommand bracket the command goes straight onto the undo
            // stack. Inside one it joins the pending composite.
            if (tempCommand == null)
            {
                commandStack.Add(cmd);
            }
            else
            {
                tempCommand.Commands.Add(cmd);
            }
        }

        /// <summary>
        /// Adds a control and, recursively, its container's children to nameList. A name that is
        /// already taken sends the control to duplicatedList instead. Callers normally clear both
        /// collections through listControlName first, because entries from earlier runs would
        /// otherwise count as collisions.
        /// </summary>
        private void AddControlToDictionary(McControl control)
        {
            IContainerControl container = control as IContainerControl;
            if (nameList.Contains(control.Name))
            {
                this.duplicatedList.Add(control);
            }
            else
            {
                nameList.Add(control.Name, control);
            }
            if (container != null)
            {
                foreach (McControl curControl in container.Controls)
                {
                    if (curControl is IContainerControl) {
                        AddControlToDictionary(curControl);
                    }
                    else
                    {
                        if (!nameList.Contains(curControl.Name))
                        {
                            nameList.Add(curControl.Name, curControl);
                        }
                        else {
                            this.duplicatedList.Add(curControl);
                        }
                    }
                }
            }
        }

		public void AddPage() {
			int oldPage = PageNumber;
			McPage newPage = new McPage("");
			if (newPage.CreateError == false) {
                // The page name comes from its type name with a lowercase first letter plus the
                // first free number, for example "mcPage1". GetNewName adds the number only for
                // template documents.
                newPage.Name = GetNewName(newPage.GetType().Name.Substring(0, 1).ToLower() + newPage.GetType().Name.Substring(1));

                newPage.PageOrder = Document.Pages.Count;
                // The page is added before the commands are recorded, so the AddCommand index
                // Count - 1 points at the page just appended. The PageNumber change is grouped
                // with it, so undo also returns the view to oldPage.
                McPage page = Document.Pages.Add(newPage);
				BeginCommand();
				AddCommand(new AddCommand(newPage, Document.Pages, Document.Pages.Count - 1));
				AddCommand(new ChangePropertyCommand(this, "PageNumber", Document.Pages.Count - 1, oldPage));
				EndCommand();
				PageNumber = Document.Pages.Count - 1;
			}
		}

        public void AttachDocument(string fileName, McTemplate document)
        {
            this.fileName = fileName;
            this.Document = document;
        }

        /// <summary>
        /// Opens or joins a grouping bracket. Each call must be matched by one EndCommand, or
        /// executingCommand stays above zero and later commands never reach commandStack.
        /// </summary>
        internal void BeginCommand()
        {
            if (tempCommand == null)
            {
                tempCommand = new CompositeCommand();
            }
            executingCommand++;
        }

        private void bindFieldControlAllPage(McControl control, int index)
        {
            BeginCommand();
            AddCommand(new DeleteCommand(control, (control.Parent as IContainerControl).Controls, index));
            AddCommand(new AddCommand(control, (control.Parent as IContainerControl).Controls, GetControlIndex(control)));
            EndCommand();
            this.UpdateView();
        }

        private void CheckDocumentLoadied()
        {
            if (this.Document == null)
            {
                throw new InvalidOperationException("Document is null.");
            }
        }

        internal bool CheckExistName(string objectName)
        {
            listControlName();
            return !nameList.Contains(objectName);
        }

        public bool CheckSaveDocument() {
            // Returns true when the caller may go on and discard or replace the document. It
            // returns false on Cancel, or when the user chose Yes but saving left the document
            // modified, for example because the save dialog was dismissed.
            if (!IsModified || Document == null) return true;
            DialogResult result = MsgBox.Show(@"Mẫu chưa lưu, có lưu lại?", PubVars.ProNameBrief,
                                             MsgBoxButton.YesNoCancel, MsgBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            else if (result == DialogResult.Yes)
            { 
                SaveDocument();
                return !IsModified;
            }
            return true;
        }

        private void commandStack_ChangeByUser(object sender, EventArgs e)
        {
            actionsLocalize();
            tempToolArgs.SelectionChange = true;
            this.UpdateView();
        }

        private void controlsCopyAction_OnClick(object sender, System.EventArgs e)
        {
            CopySelectedObjects();
            this.UpdateView();
        }

        /// <summary>
        /// The selected controls are serialized as XML into a string on the clipboard. PasteObjects
        /// reads that string back, and the paste action is enabled only while string data is
        /// present.
        /// </summary>
        private void CopySelectedObjects() {
            if (Selection.IsEmpty) return;

            McClipboard objects = new McClipboard();
            foreach (McControl selCtrl in Selection.MainSelection) {
                McControl control = objects.Controls.Add(selCtrl);
            }
            StringWriter sw = new StringWriter();
            try
            {
                new XmlSerializationManager().Serialize(objects, sw);
                Clipboard.SetDataObject(sw.GetStringBuilder().ToString());

            }
            finally
            {
                if (sw != null) ((IDisposable)sw).Dispose();
            }
        }

        private void DeleteCommand_OnClick(Object sender, System.EventArgs e)
        {
            DeleteSelectedObjects();
        }

        public void DeletePage() {
            // The document must keep at least one page. After the removal the current page index
            // is clamped to the new last page. Remaining pages with a higher PageOrder move down
            // by one, so orders 0, 1, 2 become 0, 1 after deleting order 1.
            if (Document.Pages.Count == 1) {
                throw new Exception("Don't delete last page in document");
            }
            int oldPage = PageNumber;
            int pageOrder = Document.Pages[PageNumber].PageOrder;
            McPage page = Document.Pages[PageNumber];
            Document.Pages.RemoveAt(PageNumber);
            if (PageNumber > Document.Pages.Count - 1)
            {
                PageNumber = Document.Pages.Count - 1;
            }
            foreach (McPage pg in Document.Pages){
                if (pg.PageOrder > pageOrder) pg.PageOrder -= 1;
            }
            // The commands are recorded after the page is already removed. They keep oldPage as
            // the position the page returns to on undo, and the PageNumber change is grouped with
            // them.
            BeginCommand();
            AddCommand(new ChangePropertyCommand(this, "PageNumber", PageNumber, oldPage));
            AddCommand(new DeleteCommand(page, Document.Pages, oldPage));
            EndCommand();
            Selection.SelectedObject = Document.Pages[PageNumber];
            tempToolArgs.SelectionChange = true;
            this.UpdateView(); 
        }

        private void DeletePageAction_OnClick(Object sender, System.EventArgs e)
        {
            DeletePage();
        }

        public void DeleteSelectedObjects() {
            if (Selection.IsEmpty) {
                throw new InvalidOperationException("Selection is empty");
            }
            BeginCommand();
            // Pages in the selection are skipped. Each removed field's position is recorded so
            // undo can reinsert it at the same index, and all removals form one undoable group.
            foreach (McControl control in Selection.MainSelection) {
                if (!(control is McPage))
                {
                    McPage page = control.Parent as McPage;
                    int pos = page.Controls.IndexOf(control);
                    page.Controls.RemoveAt(pos);
                    // Closes the gap in field numbering. With fields numbered 0 to 4, deleting
                    // field 2 renumbers 3 and 4 to 2 and 3.
                    foreach (McControl field in page.Controls) {
                        if ((((field as McField).FieldNum > (control as McField).FieldNum))) {
                            ((field as McField).FieldNum) -= 1;
                        }
                    }
                    AddCommand(new DeleteCommand(control, page.Controls, pos));
                }
            }
            EndCommand();
            Selection.SelectedObject = Document.Pages[PageNumber];
            tempToolArgs.SelectionChange = true;
            tempToolArgs.DocumentChanged = true;
            tempToolArgs.UpdateView = true;
            this.UpdateView(); 
        }

        private void designerPageTab_IndexChanged(object sender, EventArgs e)
        {
            // The guard stops a loop. updatePageTab sets designerPageTab.Index on every
            // UpdateView, and PageNumber is assigned only when the two values differ.
            if (PageNumber != designerPageTab.Index) {
                PageNumber = designerPageTab.Index;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void documentSelectAction_OnClick(object sender, EventArgs e)
        {
            Selection.SelectedObject = Document;
            tempToolArgs.SelectionChange = true;
            this.UpdateView();
        }

        /// <summary>
        /// Decrements the nesting depth. Only the outermost EndCommand pushes the composite, and
        /// only if it collected at least one command, so an empty bracket leaves no history entry.
        /// </summary>
        internal void EndCommand()
        {
            executingCommand--;
            if (tempCommand != null && tempCommand.Commands.Count > 0 && executingCommand == 0)
            {
                commandStack.Add(tempCommand);
            }
            if (executingCommand == 0) tempCommand = null;
        }

        /// <summary>
        /// Convert designer presentation co-ordinates to screen co-ordinates.
        /// </summary>
        /// <param name="p">Designer point</param>
        /// <returns>Screen point</returns>
        internal Point FromDesignerToScreen(Point p)
        {
            return paintBox.PointToScreen(p);
        }

        /// <summary>
        /// Lowercases the first letter of the prefix. For template documents it returns the first
        /// "prefix" + n, counting from n = 1, that no control uses yet. Other documents get the
        /// bare prefix.
        /// </summary>
        internal string GetNewName(string prefix)
        {
            prefix = prefix.Substring(0,1).ToLower() + prefix.Substring(1);
            if (Document.IsTemplate) {
                listControlName();
                for (int i = 1; i < Int32.MaxValue; i++) {
                    if (!nameList.ContainsKey(prefix + i.ToString())) {
                        return prefix + i.ToString();
                    }
                }
            }
            return prefix;
        }

        private int GetControlIndex(McControl control){
            IContainerControl cnt = control.Parent as IContainerControl;
            return cnt.Controls.IndexOf(control);
        }

        private void hRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                ShowRulers = !ShowRulers;
            }
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            ViewController.HScrollBarPosition = e.NewValue;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.pageTabSplitter = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.menuContextMenu = new PmtSoft.Windows.Forms.PmtContextMenu();
            this.menuItemAddField = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemCopyField = new System.Windows.Forms.MenuItem();
            this.menuItemPasField = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemDeleteField = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator3 = new System.Windows.Forms.MenuItem();
            this.menuItemChangeMasZoneImage = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.contextViewMenu = new PmtSoft.Windows.Forms.PmtContextMenu();
            this.menuItemPan = new System.Windows.Forms.MenuItem();
            this.paintBox = new PaintBox();
            this.vRuler = new VRuler();
            this.hRuler = new HRuler();
            this.designerPageTab = new MainPageTab();
            this.controlLocalizer = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.paintBox);
            this.panel2.Controls.Add(this.vRuler);
            this.panel2.Controls.Add(this.hRuler);
            this.panel2.Controls.Add(this.vScrollBar);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 279);
            this.panel2.TabIndex = 1;
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.Enabled = false;
            this.vScrollBar.LargeChange = 1;
            this.vScrollBar.Location = new System.Drawing.Point(491, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 258);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.hScrollBar);
            this.panel3.Controls.Add(this.pageTabSplitter);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.designerPageTab);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 258);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(508, 17);
            this.panel3.TabIndex = 0;
            // 
            // hScrollBar
            // 
            this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hScrollBar.Enabled = false;
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new System.Drawing.Point(101, 0);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(390, 17);
            this.hScrollBar.TabIndex = 1;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // pageTabSplitter
            // 
            this.pageTabSplitter.Location = new System.Drawing.Point(96, 0);
            this.pageTabSplitter.MinExtra = 100;
            this.pageTabSplitter.MinSize = 85;
            this.pageTabSplitter.Name = "pageTabSplitter";
            this.pageTabSplitter.Size = new System.Drawing.Size(5, 17);
            this.pageTabSplitter.TabIndex = 2;
            this.pageTabSplitter.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(491, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(17, 17);
            this.panel4.TabIndex = 0;
            // 
            // menuContextMenu
            // 
            this.menuContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAddField,
            this.menuItemSeparator1,
            this.menuItemCopyField,
            this.menuItemPasField,
            this.menuItemSeparator2,
            this.menuItemDeleteField,
            this.menuItemSeparator3,
            this.menuItemChangeMasZoneImage});
            // 
            // menuItemAddField
            // 
            this.menuItemAddField.Index = 0;
            this.menuItemAddField.Text = "Thêm vùng";
            // 
            // menuItemSeparator1
            // 
            this.menuItemSeparator1.Index = 1;
            this.menuItemSeparator1.Text = "-";
            // 
            // menuItemCopyField
            // 
            this.menuItemCopyField.Index = 2;
            this.menuItemCopyField.Text = "Chép vùng";
            // 
            // menuItemPasField
            // 
            this.menuItemPasField.Index = 3;
            this.menuItemPasField.Text = "Dán vùng";
            // 
            // menuItemSeparator2
            // 
            this.menuItemSeparator2.Index = 4;
            this.menuItemSeparator2.Text = "-";
            // 
            // menuItemDeleteField
            // 
            this.menuItemDeleteField.Index = 5;
            this.menuItemDeleteField.Text = "Xóa vùng";
            // 
            // menuItemSeparator3
            // 
            this.menuItemSeparator3.Index = 6;
            this.menuItemSeparator3.Text = "-";
            // 
            // menuItemChangeMasZoneImage
            // 
            this.menuItemChangeMasZoneImage.Index = 7;
            this.menuItemChangeMasZoneImage.Text = "Thay đổi ảnh mẫu";
            this.menuItemChangeMasZoneImage.Click += new System.EventHandler(this.menuItemChangeMasZoneImage_Click);
            // 
            // menuItemPan
            // 
            this.menuItemPan.Index = -1;
            this.menuItemPan.Text = "Pan";
            // 
            // paintBox
            // 
            this.paintBox.AllowDrop = true;
            this.paintBox.BackColor = System.Drawing.SystemColors.GrayText;
            this.paintBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paintBox.Location = new System.Drawing.Point(24, 24);
            this.paintBox.Name = "paintBox";
            this.paintBox.Size = new System.Drawing.Size(467, 234);
            this.paintBox.TabIndex = 0;
            this.paintBox.DragOver += new System.Windows.Forms.DragEventHandler(this.paintBox_DragOver);
            this.paintBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.paintBox_MouseDown);
            this.paintBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.paintBox_MouseMove);
            this.paintBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.paintBox_DragDrop);
            this.paintBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.paintBox_DragEnter);
            this.paintBox.Resize += new System.EventHandler(this.paintBox_Resize);
            this.paintBox.Paint += new System.Windows.Forms.PaintEventHandler(this.paintBox_Paint);
            this.paintBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPaintBoxMouseUp);
            this.paintBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.paintBox_KeyDown);
            // 
            // vRuler
            // 
            this.vRuler.Divisions = 0;
            this.vRuler.Dock = System.Windows.Forms.DockStyle.Left;
            this.vRuler.FarMargin = 0F;
            this.vRuler.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.vRuler.Location = new System.Drawing.Point(0, 24);
            this.vRuler.Name = "vRuler";
            this.vRuler.NearMargin = 0F;
            this.vRuler.PageLenght = 0F;
            this.vRuler.SelectionEnd = 0F;
            this.vRuler.SelectionStart = 0F;
            this.vRuler.Size = new System.Drawing.Size(24, 234);
            this.vRuler.StartPage = 0F;
            this.vRuler.Step = 0F;
            this.vRuler.TabIndex = 5;
            this.vRuler.UnitSize = 0F;
            this.vRuler.Visible = false;
            // 
            // hRuler
            // 
            this.hRuler.Divisions = 0;
            this.hRuler.Dock = System.Windows.Forms.DockStyle.Top;
            this.hRuler.FarMargin = 0F;
            this.hRuler.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hRuler.FreeSpace = 24;
            this.hRuler.Location = new System.Drawing.Point(0, 0);
            this.hRuler.Name = "hRuler";
            this.hRuler.NearMargin = 0F;
            this.hRuler.PageLenght = 0F;
            this.hRuler.SelectionEnd = 0F;
            this.hRuler.SelectionStart = 0F;
            this.hRuler.Size = new System.Drawing.Size(491, 24);
            this.hRuler.StartPage = 15F;
            this.hRuler.Step = 0F;
            this.hRuler.TabIndex = 4;
            this.hRuler.UnitSize = 0F;
            this.hRuler.Visible = false;
            this.hRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hRuler_MouseDown);
            // 
            // designerPageTab
            // 
            this.designerPageTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.designerPageTab.Location = new System.Drawing.Point(0, 0);
            this.designerPageTab.MinTabWidth = 50;
            this.designerPageTab.Name = "designerPageTab";
            this.designerPageTab.Size = new System.Drawing.Size(96, 17);
            this.designerPageTab.TabIndex = 3;
            this.designerPageTab.Tabs = new string[] {
            "page1"};
            // 
            // controlLocalizer
            // 
            this.controlLocalizer.Control = this;
            this.controlLocalizer.Section = "McDesigner";
            this.controlLocalizer.Localize += new System.EventHandler(this.commandStack_ChangeByUser);
            // 
            // McDesigner
            // 
            this.Controls.Add(this.panel2);
            this.Name = "McDesigner";
            this.Size = new System.Drawing.Size(512, 279);
            this.VisibleChanged += new System.EventHandler(this.DesignerControl_VisibleChanged);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only McControl subclasses are accepted. The control is not created here: the designer
        /// switches to AddMouseMode for that type, and the next mouse gesture places it.
        /// </summary>
        public void InsertControl(Type type)
        {
            if (!type.IsSubclassOf(typeof(McControl)))
            {
                throw new ArgumentException("Type mast be derrived from ReportControl");
            }
            this.MouseMode = new AddMouseMode(type);
        }

        /// <summary>
        /// Runs when the view controller raises NeedInvalidate. It refreshes action states, pushes
        /// the pending flags to the tools, syncs scroll bars and rulers, then repaints paintBox.
        /// </summary>
        private void RefreshView()
        {
            UpdateActions();
            UpdateTools();
            UpdateScrollBars();
            UpdateRulers();
            paintBox.Invalidate();
        }

        private void actionsLocalize()
        {
            Actions.Localize("McDesigner");
        }

        /// <summary>
        /// Clears and refills nameList and duplicatedList from every page of the document. It
        /// assumes Document is not null.
        /// </summary>
        private void listControlName()
        {
            nameList.Clear();
            duplicatedList.Clear();
            foreach (McPage page in Document.Pages)
            {
                AddControlToDictionary(page);
            }
        }

        private void paintBox_DragDrop(object sender, DragEventArgs e)
        {
            McDragData dragData = (McDragData)e.Data.GetData(typeof(McDragData));
            Point dropPoint = this.PointToClient(new Point(e.X, e.Y));
            // The drop does not place the field directly. It switches to AddMouseMode holding the
            // blank McField prepared in paintBox_DragEnter, then clears that field reference.
            this.MouseMode = new AddMouseMode(tempDragControl);
            tempDragControl = null;
        }

        private void paintBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(McDragData)))
            {
                McDragData dragData = (McDragData)e.Data.GetData(typeof(McDragData));
                tempDragControl = new McField();
                tempDragControl.Text = "";
            }
            else
            {
                tempDragControl = null;
            }
        }

        private void paintBox_DragOver(object sender, DragEventArgs e)
        {
            if (tempDragControl != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void paintBox_KeyDown(object sender, KeyEventArgs e)
        {
            // oneScreenPixel converts one screen pixel into document units. With a ScaleFactor of
            // 4 and a zoom scale of 0.5 it is 1 / 4 / 0.5 = 0.5 units.
            bool moved = false;
            float oneScreenPixel = 1f / ViewController.ScaleFactor / ViewController.Zoom.Scale;
            // In select mode, arrow keys move or resize every selected control through moveFields.
            // Tab and Shift+Tab cycle the selection only when no control moved.
            if (this.MouseMode is SelectMouseMode && !Selection.IsEmpty)
            {
                foreach (McControl control in Selection.MainSelection)
                {
                    moved |= moveFields(control, e);
                }
                if (!moved && e.KeyCode == Keys.Tab)
                {
                    if (e.Shift)
                    {
                        Selection.Prev();
                    }
                    else
                    {
                        Selection.Next();
                    }
                }
            }
            // Shortcuts without modifiers: Delete removes the selection, numpad plus and minus
            // zoom, the page keys scroll, and Escape moves the selection up to the parent of the
            // main control, or clears it when there is no main control.
            if (!e.Shift && !e.Control && !e.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (!Selection.IsEmpty) DeleteSelectedObjects();
                        break;
                    case Keys.Add:
                        ViewController.ZoomIn();
                        break;
                    case Keys.Subtract:
                        ViewController.ZoomOut();
                        break;
                    case Keys.PageUp:
                        ViewController.PageUp();
                        break;
                    case Keys.PageDown:
                        ViewController.PageDown();
                        break;
                    case Keys.End:
                        ViewController.PageEnd();
                        break;
                    case Keys.Home:
                        ViewController.PageHome();
                        break;
                    case Keys.Escape:
                        if (Selection.Main == null)
                        {
                            Selection.Clear();
                        }
                        else
                        {
                            Selection.Select(Selection.Main.Parent as McControl);
                        }
                        break;
                }
            }
            // Arrow keys pan the view only when they are not moving controls: outside select mode,
            // with nothing selected, or with a page as the main selection. Plain arrows pan by one
            // grid step and Shift+arrows by one screen pixel.
            if (!(this.MouseMode is SelectMouseMode) || Selection.IsEmpty || Selection.Main is McPage)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            ViewController.PanView(Document.GridStep, 0f);
                            break;
                        case Keys.Up:
                            ViewController.PanView(0f, Document.GridStep);
                            break;
                        case Keys.Right:
                            ViewController.PanView(-Document.GridStep, 0f);
                            break;
                        case Keys.Down:
                            ViewController.PanView(0f, -Document.GridStep);
                            break;
                    }
                }
                else if (e.Shift && !e.Control && !e.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            ViewController.PanView(oneScreenPixel, 0f);
                            break;
                        case Keys.Up:
                            ViewController.PanView(0f, oneScreenPixel);
                            break;
                        case Keys.Right:
                            ViewController.PanView(-oneScreenPixel, 0f);
                            break;
                        case Keys.Down:
                            ViewController.PanView(0f, -oneScreenPixel);
                            break;
                    }
                }
            }
            if (moved)
            {
                UpdateView();
            }
        }

        private void OnPaintBoxMouseDown(MouseEventArgs e)
        {
            // Focusing paintBox makes later key presses reach paintBox_KeyDown. The click point is
            // kept for the context menu's add-field command.
            bool ret = paintBox.Focus();
            pMenuLocation = e.Location;
            this.MouseMode.MouseDown(new MouseModeArgs(e, Control.ModifierKeys));
            SetMouseModeCursor();
        }

        private void paintBox_MouseDown(object sender, MouseEventArgs e)
        {
            OnPaintBoxMouseDown(e);
            // A right-click sets up the context menu for what lies under the cursor. On a field it
            // enables copy and delete; elsewhere it enables add and image replacement. A
            // right-clicked field that is not already selected becomes the only selection, so copy
            // and delete act on it.
            if (template != null && e.Button == MouseButtons.Right && ShowContextMenu)
            {
                McControl control = view.GetObjectAt(e.Location);
                if (!(control is McField))
                {
                    menuItemCopyField.Enabled = false;
                    menuItemDeleteField.Enabled = false;
                    menuItemAddField.Enabled = true;
                    menuItemChangeMasZoneImage.Enabled = true;
                }
                else
                {
                    menuItemAddField.Enabled = false;
                    menuItemCopyField.Enabled = true;
                    menuItemDeleteField.Enabled = true;
                    menuItemChangeMasZoneImage.Enabled = false;
                    if (!selection.Selection.Contains(control))
                    {
                        selection.Clear();
                        selection.Add(control);
                    }
                }
                menuItemPasField.Enabled = Clipboard.GetDataObject() != null;
                menuContextMenu.Show(paintBox, e.Location);
            }
        }

        private void paintBox_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseMode.MouseMove(new MouseModeArgs(e, Control.ModifierKeys));
            SetMouseModeCursor();
        }

        private void OnPaintBoxMouseUp(object sender, MouseEventArgs e)
        {
            this.MouseMode.MouseUp(new MouseModeArgs(e, Control.ModifierKeys));
            SetMouseModeCursor();
        }

        private void mouseWheel(object sender, MouseEventArgs e)
        {
            bool ret = paintBox.Focus();
            mouseMode.MouseWheel(new MouseModeArgs(e, Control.ModifierKeys));
        }

        private void paintBox_Paint(object sender, PaintEventArgs e)
        {
            // The view is drawn first and the mouse mode paints afterwards, so the mode's drawing
            // sits on top of the document.
            ViewController.Paint(e.Graphics);
            this.MouseMode.Paint(e);
        }

        private void paintBox_Resize(object sender, EventArgs e)
        {
            // A zero size is skipped so the view controller is never told to lay out into an empty
            // client area.
            if (!paintBox.Size.IsEmpty)
            {
                ViewController.ClientSize = paintBox.Size;
            }
        }

        private void actionPanMode_Pan_OnClick(object sender, EventArgs e)
        {
            this.MouseMode = MainMouseMode.Pan;
        }

        private void objectPasAction_OnClick(object sender, System.EventArgs e)
        {
            PasteObjects();
        }

        private void PasteObjects(){
            System.IO.StringReader srControls = null;
            McClipboard cpControls = null;
            IDataObject obj = Clipboard.GetDataObject();
            string scData = (string)obj.GetData(typeof(string));
            // A clipboard without string data, or with an empty string, makes the paste do
            // nothing.
            if (scData == null || scData == string.Empty) { return; }
            try {
                srControls = new System.IO.StringReader(scData);
                cpControls = (McClipboard)new XmlSerializationManager().DeSerialize(srControls);
                IContainerControl parent = null;
                // Target container: the selected control if it is a container, otherwise the
                // selected control's container parent, otherwise the current page.
                if (!Selection.IsEmpty && Selection.Main is IContainerControl)
                {
                    parent = Selection.Main as IContainerControl;
                }
                else {
                    if (Selection.Main != null && Selection.Main.Parent is IContainerControl) {
                        parent = Selection.Main.Parent as IContainerControl;
                    }
                    else {
                        parent = Document.Pages[PageNumber];
                    }
                }
                // The paste is all-or-nothing. If any clipboard control is not accepted by the
                // target container, or rejects it as parent, nothing is pasted and an error
                // message is shown.
                bool fits = true;
                foreach (McControl ctrl in cpControls.Controls) {
                    if ( !ctrl.IsValidParent( parent as McControl) || !parent.IsValidChild(ctrl) ) {
                        fits = false;
                        break;
                    }
                }
                if (!fits) {
                    MsgBox.Show("Tập tin mẫu bị lỗi!", PubVars.ProNameBrief);
                }
                else {
                    Selection.Clear();

                    BeginCommand();
                    try {
                        // Rebuilds nameList from the document, then runs the pasted controls
                        // through it. A pasted control whose name already exists lands in
                        // duplicatedList, and CreateName later gives it a new name.
                        listControlName();
                        foreach(McControl ctrl in cpControls.Controls) {
                            AddControlToDictionary(ctrl);
                        }

                        McControl[] allSelectedControl = new McControl[cpControls.Controls.Count];
                        int selectedControlIndex = 0;
                       
                        foreach (McControl ctrl in cpControls.Controls) {
				   		    (ctrl as McField).FieldNum = (ctrl as McField).Index = parent.Controls.Count;
						    McControl cctrl = parent.Controls.Add(ctrl);
						    AddCommand(new AddCommand(ctrl, parent.Controls, parent.Controls.IndexOf(ctrl)));
                            allSelectedControl[selectedControlIndex++] =ctrl;
                        }
                        CreateName();
                        Selection.AddRange(allSelectedControl);

                        // Emptying the clipboard container's list after the controls were added to
                        // parent leaves them only in the document.
                        cpControls.Controls.Clear();
                    }
                    finally {
                        // EndCommand runs even when adding fails, so the nesting depth returns to
                        // zero. Any exception, including bad XML, is caught by the outer handler
                        // and reported as a message.
                        EndCommand();
                    }
                }
            }
            catch {
                MsgBox.Show("Không thể dán được từ clipboard!", PubVars.ProNameBrief);
            }
            this.UpdateView();
        }
        private void createActions()
        {
            actionSelectMode = new Action(actions, "SelectMode", "&Select", "Select mode", false, new EventHandler (actionPanMode_Select_OnClick), Shortcut.F2 );
            actionPanMode = new Action(actions, "PanMode", "&Pan", "Pan mode", false, new EventHandler (actionPanMode_Pan_OnClick), Shortcut.F3);
            actionZoomInMode = new Action(actions, "ZoomInMode", "Zoom &In", "ZoomIn", false, new EventHandler (actionZoomInMode_OnClick), Shortcut.F4);
            actionZoomOutMode = new Action(actions, "ZoomOutMode", "Zoom &Out", "ZoomOut", false, new EventHandler (actionZoomOutMode_OnClick), Shortcut.F5);

            actionFileOpen = new Action(actions, "Open", "&Open", "Open template", false, new EventHandler (actionDocOpen_OnClick), Shortcut.CtrlO);
			actionFileSave = new Action(actions, "Save", "&Save", "Save template", false, new EventHandler (actionFileSave_OnClick), Shortcut.CtrlS);
			actionFileSaveAs = new Action(actions, "SaveAs", "S&ave As...", "Save template as...", false, new EventHandler (actionFileSaveAs_OnClick));
            actionEditUndo = new Action(actions, "Undo", "&Undo", "Undo", false, new EventHandler (actionEditUndo_OnClick), Shortcut.CtrlZ);
			actionEditRedo = new Action(actions, "Redo", "&Redo", "Redo", false, new EventHandler (redoAction_OnClick), Shortcut.CtrlShiftZ);

            actionDocNew = new Action(actions, "NewDocument", "&New", "New document", false, new EventHandler(actionDocNew_OnClick), Shortcut.CtrlN);
            actionPageAdd = new Action(actions, "AddPage", "&Add Page", "Add new page", false, new EventHandler(this.PageAddAction_OnClick));
			actionPageDelete = new Action(actions, "DeletePage", "&Delete Page", "Delete current page", false, new EventHandler(this.DeletePageAction_OnClick));

            actionEditDelete = new Action(actions, "DeleteObjects", "&Delete Objects", "Delete selected objects", false, new EventHandler(DeleteCommand_OnClick), Shortcut.CtrlD);
            actionEditCopy = new Action(actions, "CopyObjects", "&Copy Objects", "Copy selected objects to clipboard", false, new EventHandler(controlsCopyAction_OnClick), Shortcut.CtrlC);
            actionEditPaste = new Action(actions, "PasteObjects", "&Paste Objects", "Paste objects from clipboard", false, new EventHandler(objectPasAction_OnClick), Shortcut.CtrlV);

            actionShowGrid = new Action(actions, "ShowGrid", "Show &Grid", "Show grid", false, new EventHandler(actionShowGrid_OnClick));
            actionSnapToGrid = new Action(actions, "SnapToGrid", "S&nap to Grid", "Snap to grid", false, new EventHandler(actionSnapToGrid_OnClick));

            actionShowRulers = new Action(actions, "ShowRulers", "Show R&ulers", "Show rulers", false, new EventHandler(actionShowRulers_OnClick));

            actionWholePage = new Action(actions, "WholePage", "W&hole Page", "Fit to whole page", false, new EventHandler(this.WholePageEvent));
            actionPageWidth = new Action(actions, "PageWidth", "Page &Width", "Fit to page width", false, new EventHandler(PageWidthEvent));
            actionActualSize = new Action(actions, "ActualSize", "&Actual Size", "Actual size", false, new EventHandler(ActualSizeAction_OnClick));

            actionHelpAbout = new Action(actions, "About", "About", "About", false, new EventHandler(actionHelpAbout_OnClick));
            int zoomAction;
            foreach (int zoom in zoomActions) {
                zoomAction = zoom;
                // Each zoom action is named "Zoom" + percent, the name that zoomActionClick parses
                // and UpdateActions uses to look it up, and is bound to a new entry in the view
                // context menu.
                Action action = new Action(actions, "Zoom" + zoomAction.ToString(), zoomAction.ToString() + "%", zoomAction.ToString() + "%", false, new EventHandler(zoomActionClick));
                action.BindControl(contextViewMenu.MenuItems.Add(""));
            }
            System.Windows.Forms.MenuItem menu = contextViewMenu.MenuItems.Add("-");
            viewMenu();
        }

        private void viewMenu()
        {
            this.menuItemAddField.Text = Common.FormatText(this.menuItemAddField.Text);
            this.menuItemCopyField.Text = Common.FormatText(this.menuItemCopyField.Text);
            this.menuItemPasField.Text= Common.FormatText(this.menuItemPasField.Text);
            this.menuItemDeleteField.Text = Common.FormatText(this.menuItemDeleteField.Text);

            this.menuItemAddField.Click += new System.EventHandler(this.addRegionClick);
            this.menuItemCopyField.Click += new System.EventHandler(this.copyFieldClick);
            this.menuItemPasField.Click += new System.EventHandler(this.pasteFieldClick);
            this.menuItemDeleteField.Click += new System.EventHandler(this.deleteFieldClick);
        }

        private void deleteFieldClick(object sender, EventArgs e){
            DeleteCommand_OnClick(null, null);
        }

        private void pasteFieldClick(object sender, EventArgs e)
        {
            objectPasAction_OnClick(null, null);
        }

        private void copyFieldClick(object sender, EventArgs e)
        {
            controlsCopyAction_OnClick(null, null);
        }

        /// <summary>
        /// Emulates a click-drag to create a field at the context menu position. It activates the
        /// field tool on the parent MainForm, then sends a press at pMenuLocation and a release 10
        /// pixels right and down to the current mouse mode. It assumes the designer sits two levels
        /// below a MainForm.
        /// </summary>
        private void addRegionClick(object sender, EventArgs e){
            MainForm mof = ((MainForm)this.Parent.Parent);
            mof.designerToolBox.SetFieldClick();
            MouseEventArgs se = new MouseEventArgs(MouseButtons.Left, 1, pMenuLocation.X, pMenuLocation.Y, 0);
            this.OnPaintBoxMouseDown(se);
            se = new MouseEventArgs(MouseButtons.Left, 1, pMenuLocation.X + 10, pMenuLocation.Y + 10, 0);
            this.OnPaintBoxMouseUp(null,se);
        }

        /// <summary>
        /// Without modifiers an arrow moves the control by one grid step and snaps that axis to the
        /// grid through QuantX or QuantY. Control moves it by one screen pixel, and Shift resizes
        /// width or height by one screen pixel. It returns true only when the location or size
        /// actually changed.
        /// </summary>
        bool moveFields(McControl control, KeyEventArgs e) {
            float oneScreenPixel = 1f / ViewController.ScaleFactor / ViewController.Zoom.Scale;
            float step = Document.GridStep;
            Vector pos = control.Location;
            Vector sz = control.Size;
            switch (e.KeyCode) {
                case Keys.Left:
                    if (!e.Shift) {
                        if (!e.Control) {
                            pos = control.Location - new Vector(step, 0);
                            pos = pos.QuantX(step);
                        }
                        else {
                            pos = new PointF(control.Location.X - oneScreenPixel, control.Location.Y);
                        }
                    }
                    else
                    {
                        sz = new PointF(control.Size.Width - oneScreenPixel, control.Size.Height);
                    }
                    break;
                case Keys.Up:
                    if (!e.Shift)
                    {
                        if (!e.Control) { 
                            pos = control.Location - new Vector(0, step);
                            pos = pos.QuantY(step);
                        }
                        else {
                            pos = new PointF(control.Location.X, control.Location.Y - oneScreenPixel);
                        }
                    }
                    else
                    {
                        sz = new PointF(control.Size.Width, control.Size.Height - oneScreenPixel);
                    }
                    break;
                case Keys.Right:
                    if (!e.Shift)
                    {
                        if (!e.Control)
                        {
                            pos = control.Location + new Vector(step, 0);
                            pos = pos.QuantX(step);
                        }
                        else { 
                            pos = new PointF(control.Location.X + oneScreenPixel, control.Location.Y);
                        }
                    }
                    else
                    {
                        sz = new PointF(control.Size.Width + oneScreenPixel, control.Size.Height);
                    }
                    break;
                case Keys.Down:
                    if (!e.Shift)
                    {
                        if (!e.Control)
                        {
                            pos = control.Location + new Vector(0, step);
                            pos = pos.QuantY(step);
                        }
                        else {
                            pos = new PointF(control.Location.X, control.Location.Y + oneScreenPixel);
                        }
                    }
                    else
                    {
                        sz = new PointF(control.Size.Width, control.Size.Height + oneScreenPixel);
                    }
                    break;
            };
            // The commands are created before the assignment because their old values are read
            // from the control. The change count is read before EndCommand, which may push and
            // clear tempCommand.
            BeginCommand();
            if (pos != control.Location)
            {
                AddCommand(new ChangePropertyCommand(control, "Location", pos, control.Location));
            }
            if (sz != control.Size)
            {
                AddCommand(new ChangePropertyCommand(control, "Size", sz, control.Size));
            }
            bool res = (tempCommand.Commands.Count > 0);
            control.Location = pos;
            control.Size = sz;
            EndCommand();
            return res;
        }

        public void Redo()
        {
            commandStack.Redo();
            // Undo and redo can remove controls that are still selected, so the selection is
            // checked against the document before the tools update.
            CheckSelection();
            tempToolArgs.SelectionChange = true;
            this.UpdateView();
        }

        private void redoAction_OnClick(object sender, EventArgs e)
        {
            Redo();
        }

        private void SetMouseModeCursor()
        {
            paintBox.Cursor = this.mouseMode.Cursor;
        }

        private void DesignerControl_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                bool ret = paintBox.Focus();
            }
        }

        private void InitializeDesigner()
        {
            // Rebuilds the view for the current document: a MainViewController when one is loaded,
            // a NullViewController otherwise. It then selects select mode, renames duplicate
            // fields, clears undo history, selects the document and flags the tools for a full
            // reinitialization.
            ViewController v = CreateViewController();
            v.ClientSize = paintBox.Size;
            this.ViewController = v;
            this.MouseMode = MainMouseMode.Select;
            SetMouseModeCursor();

            if (Document != null && Document.IsTemplate)
            {
                InitFieldsName();
            }
            commandStack.Clear();
            Selection.Clear();
            Selection.SelectedObject = Document;
            tempToolArgs.SelectionChange = true;

            tempToolArgs.Init = true;
            tempToolArgs.DocumentChanged = true;

            handlePageTabVisible();
            UpdateView();
        }

        private void actionFileSaveAs_OnClick(object sender, EventArgs e)
        {
            SaveDocumentAs();
        }

        public void SaveDocument()
        {
            // A known file name saves in place, after recalculating each page's mark data. Without
            // one, the user is asked for a file and mark type through SaveDocumentAs.
            if (fileName != string.Empty)
            {
                for (int i = 0; i < Document.Pages.Count; i++)
                {
                    Document.Pages[i].CalculateForMarks();
                }
                SaveToFile();
            }
            else
            {
                SaveDocumentAs();
            }
        }

        public void SaveDocumentAs()
        {
            OpenSaveTemplate o = new OpenSaveTemplate(false);
            if (o.ShowDialog(this) == DialogResult.OK)
            {
                fileName = o.FileName;
                // The chosen file name is kept even if the mark dialog is then cancelled, in which
                // case nothing is written.
                if (checkSaveMark())
                    SaveToFile();
            }
            else {
                return;
            }
        }

        private void actionFileSave_OnClick(object sender, EventArgs e)
        {
            SaveDocument();
        }

        /// <summary>
        /// Flattens the darkness grid, sorts it ascending and returns the mean of the lowest share
        /// of cells, with percent capped at 1. A 4 by 5 grid with percent 0.5 gives n = round(20 *
        /// 0.5) = 10, the mean of the 10 smallest values. If an exception is thrown, ret becomes 1
        /// before the division by n.
        /// </summary>
        private float calcDarkField(float[][] data, float percent)
        {
            int n = data.Length * data[0].Length;
            float[] cells = new float[n];
            float ret = 0;
            try
            {
                percent = (percent > 1 ? 1 : percent);
                n = (int)Math.Round(n * percent);
                int index = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    for (int j = 0; j < data[i].Length; j++)
                    {
                        cells[index] = data[i][j];
                        index += 1;
                    }
                }
                System.Array.Sort(cells);
                for (int i = 0; i < n; i++) ret += cells[i];
            }
            catch {
                ret = 1;
            }
            return ret / n;
        }

        private float calcDarkField(Bitmap bitmap, McField field)
        {
            float[][] data = Helper.CountDark(bitmap, field, 0);

            // CellPercent is stored as a percentage. A value of 60 becomes 0.6, and 100 is used
            // when the setting cannot be read.
            float defaultPercent = 100;
            try
            {
                defaultPercent = Common.ReadFloatSetting("CellPercent");
            }
            catch { 
            }
            defaultPercent /=100;
            
            return calcDarkField(data, defaultPercent);
        }

        /// <summary>
        /// checkBeforeSave must succeed before serialization, since it rewrites page image paths
        /// and field data that get saved. After a successful write the undo position and the name
        /// flag are marked as saved. Write errors are shown as a message box and leave the document
        /// modified.
        /// </summary>
        private void SaveToFile() {
            if (!checkBeforeSave())
            {
                return;
            }
            try
            {
                new XmlSerializationManager().Serialize(template, fileName);
                commandStack.Save();
                isTemplateNameModified = false;
                this.UpdateView();
                MsgBox.Show("Tập Tin Mẫu Đã Lưu!", PubVars.ProNameBrief);
            }
            catch (Exception ex) {
                DialogResult result = MsgBox.Show(ex.Message, PubVars.ProNameBrief);
            }
        }
        /// <summary>
        /// Event handler for selection change.
        /// Show correct selection.
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event args</param>
        private void selectionChanged(object sender, EventArgs e)
        {
            tempToolArgs.SelectionChange = true;
            // Keeps the selection and the shown page consistent. An empty selection falls back to
            // the document, a selected page becomes the current page, and a control on another
            // page switches to that page. The main control is saved because the PageNumber setter
            // replaces the selection.
            if (Selection.IsEmpty) {
                Selection.SelectedObject = Document;
            }else if (Selection.SelectedObject is McPage) {
                if (CurrentPage != (McPage)Selection.SelectedObject) {
                    PageNumber = Document.Pages.IndexOf((McPage)Selection.SelectedObject);
                }
            }
            else {
                if (Selection.Main.Page != CurrentPage) {
                    McControl t = Selection.Main;
                    PageNumber = Document.Pages.IndexOf(Selection.Main.Page);
                    Selection.Main = t;
                }
            }
            this.UpdateView();
        }

        private void actionPanMode_Select_OnClick(object sender, EventArgs e)
        {
            this.MouseMode = MainMouseMode.Select;
        }

        /// <summary>
        /// Names the control after its type with a lowercase first letter and the smallest free
        /// number. For an McField with "mcField1" and "mcField2" taken, it assigns "mcField3". The
        /// name is added to nameList so later duplicates in the same pass skip it.
        /// </summary>
        private void createNameControl(McControl control) {
            int index;
            string name = control.GetType().Name;
            name = name.Substring(0, 1).ToLower() + name.Substring(1);
            index = 1;
            while (index < Int32.MaxValue && nameList.ContainsKey(name + index.ToString()))
            {
                index++;
            }
            control.Name = name + index.ToString();
            nameList.Add(control.Name, control);
        }

        internal void SetStatusText(string text) { 
            foreach(IMainTool tool in this.Tools) {
                tool.SetStatusText(text);
            }
        }

		private void actionHelpAbout_OnClick(object sender, EventArgs e)
		{
            About fAbout = new About();
            fAbout.ShowDialog(this);
		}

        private void actionShowGrid_OnClick(object sender, EventArgs e)
        {
            if (Document != null) {
                // The flag is toggled first, so the recorded command uses the new value and its
                // negation as the old one. Outside a bracket, AddCommand places it directly on the
                // undo stack.
                Document.ShowGrid = !Document.ShowGrid;
                AddCommand(new ChangePropertyCommand(Document, "ShowGrid", Document.ShowGrid, !Document.ShowGrid));
                this.UpdateView();
            }
        }

        private void actionShowFrames_OnClick(object sender, EventArgs e)
        {
            if (ViewController is MainViewController) {
                ((ViewController as MainViewController).ShowObjectBounds) = !((ViewController as MainViewController).ShowObjectBounds);
            }
        }
        /// <summary>
        /// Show/Hide rulers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void actionShowRulers_OnClick(object sender, EventArgs e)
        {
            ShowRulers = !ShowRulers;
        }

        public void ShowZoomMenu(Control owner, Point location)
        {
            contextViewMenu.Show(owner, location);
        }

        private void actionSnapToGrid_OnClick(object sender, EventArgs e)
        {
            Document.SnapToGrid = !Document.SnapToGrid;
            AddCommand(new ChangePropertyCommand(Document, "SnapToGrid", Document.SnapToGrid, !Document.SnapToGrid));
            this.UpdateView();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            // Returns this control for the designer and measure-unit services, and null for any
            // other type.
            if (serviceType == typeof(IMcMainService)) {
                return this;
            }
            else if (serviceType == typeof(IMeasureUnitService))
            {
                return this;
            }
            return null;
        }

        public void Undo()
        {
            commandStack.Undo();
            CheckSelection();
            tempToolArgs.SelectionChange = true;
            this.UpdateView();
        }

        private void actionEditUndo_OnClick(object sender, EventArgs e)
        {
            Undo();
        }
        
        /// <summary>
        /// Update user actions state - enabled/disabled, checked/unchecked.
        /// </summary>
        private void UpdateActions()
        {
            // Every action is disabled when no document is loaded. Delete and copy additionally
            // need a selection whose main control is not the current page. Save stays enabled for
            // unnamed documents even when they are unmodified.
            bool actionFlag = Document != null;
            actionSelectMode.Enabled = actionFlag;
            actionPanMode.Enabled = actionFlag;
            actionZoomInMode.Enabled = actionFlag;
            actionZoomOutMode.Enabled = actionFlag;

            actionEditUndo.Enabled = (commandStack.CanUndo()) && actionFlag;
			actionEditRedo.Enabled = (commandStack.CanRedo()) && actionFlag;

            actionFileSave.Enabled = actionFlag && (IsModified || fileName == string.Empty);
			actionFileSaveAs.Enabled = actionFlag;

			actionPageAdd.Enabled = actionFlag;

			actionPageDelete.Enabled = actionFlag && Document.Pages.Count > 1;

            actionEditDelete.Enabled = actionFlag && Selection.Selection.Count > 0 && 
                (Selection.Main != Document.Pages[PageNumber]);
            actionEditCopy.Enabled = actionFlag && Selection.Selection.Count > 0 && 
                (Selection.Main != Document.Pages[PageNumber]);
            actionEditPaste.Enabled = actionFlag && Clipboard.GetDataObject() != null && Clipboard.GetDataObject().GetDataPresent(typeof(string));

            actionShowGrid.Enabled = actionFlag;
            actionSnapToGrid.Enabled = actionFlag;
            
            // The computed anySelectionFlag does not feed any action state below.
            bool anySelectionFlag = Selection.IsSingle && actionFlag;
			IContainerControl parent = null;
			if (anySelectionFlag){
				parent = Selection.Single.Parent as IContainerControl;
			}
			anySelectionFlag = anySelectionFlag && (parent != null);
            actionShowRulers.Enabled = actionFlag;
            actionWholePage.Enabled = actionFlag;
            actionPageWidth.Enabled = actionFlag;
            actionActualSize.Enabled = actionFlag;
            
            foreach (int action in zoomActions)
            {
                actions["Zoom" + action.ToString()].Enabled = actionFlag;
                // A zoom entry is checked only in fixed-scale mode with an exact scale match.
                // "Zoom150" is checked when Zoom.Scale equals 1.5.
                actions["Zoom" + action.ToString()].Checked = actionFlag &&
                    (Zoom.Scale == action / 100f && Zoom.Mode == ZoomMode.Scale);
            }
            actionWholePage.Checked = actionFlag && (ViewController.Zoom.Mode == ZoomMode.WholePage);
            actionPageWidth.Checked = actionFlag && (ViewController.Zoom.Mode == ZoomMode.PageWidth);
            actionActualSize.Checked = actionFlag && (ViewController.Zoom.Scale == 1f && ViewController.Zoom.Mode == ZoomMode.Scale);
            actionShowRulers.Checked = actionFlag && ShowRulers;

            actionSelectMode.Checked = mouseMode.GetType() == typeof(SelectMouseMode) && actionFlag;
            actionPanMode.Checked = mouseMode is PanMouseMode && actionFlag;
            actionZoomInMode.Checked = mouseMode is ZoomInMouseMode && actionFlag;
            actionZoomOutMode.Checked = mouseMode is ZoomOutMouseMode && actionFlag;

            actionShowGrid.Checked = actionFlag && Document.ShowGrid;
            actionSnapToGrid.Checked = actionFlag && Document.SnapToGrid;
        }

        private void updatePageTab(){
            if (Document != null) {
                string[] tabs = new string[Document.Pages.Count];
                for (int i = 0; i < Document.Pages.Count; i++) {
                    // Tab labels come from each page's PageOrder plus one, so order 0 shows as 1,
                    // while the tab index follows the position in Pages.
                    tabs[i] = "Trang " + (Document.Pages[i].PageOrder + 1).ToString();
                    
                }
                designerPageTab.Tabs = tabs;
                designerPageTab.Index = PageNumber;
            }
            else {
                designerPageTab.Tabs = new string[0];
                designerPageTab.Index = 0;
            }
        }

        private void handlePageTabVisible()
        {
            // Page tabs and their splitter appear only for template documents.
            if (Document != null && Document.IsTemplate)
            {
                pageTabSplitter.Visible = true;
                designerPageTab.Visible = true;
            }
            else {
                pageTabSplitter.Visible = false;
                designerPageTab.Visible = false;
            }
        }

        /// <summary>
        /// Update rulers.
        /// </summary>
        private void UpdateRulers()
        {
            // Only visible and enabled rulers are refreshed. Margins are expressed as offsets from
            // the page's left or top edge on screen, so the ruler can draw them relative to
            // StartPage.
            if (hRuler.Enabled && hRuler.Visible && CurrentPage != null)
            {
                hRuler.BeginUpdate();
                vRuler.BeginUpdate();
                try
                {
                    VectorRect bounds = ViewController.ObjectBounds2Screen(CurrentPage);
                    hRuler.StartPage = bounds.Left;
                    hRuler.PageLenght = bounds.Width;

                    Vector nearMargin = ViewController.PointToScreen(new Vector(CurrentPage.Margins.Left, CurrentPage.Margins.Top));
                    Vector farMargin = ViewController.PointToScreen(new Vector(CurrentPage.Margins.Right, CurrentPage.Margins.Bottom));

                    hRuler.NearMargin = nearMargin.X - bounds.X;
                    hRuler.FarMargin = farMargin.X - bounds.X;
                    hRuler.Divisions = 2;

                    float zoomUnitSize = Document.MetricUnit.K * ViewController.ScaleFactor * Zoom.Scale;

                    // Labels are spaced about 20 screen pixels apart, with at least one unit
                    // between them. At 4 pixels per unit the step is round(20 / 4) = 5 units, and
                    // at 25 pixels per unit it is max(round(0.8), 1) = 1.
                    float step = Math.Max((float)Math.Round(20f / zoomUnitSize, 0), 1);
                    hRuler.UnitSize = zoomUnitSize;
                    hRuler.Step = step;

                    vRuler.StartPage = bounds.Top;
                    vRuler.PageLenght = bounds.Height;

                    vRuler.NearMargin = nearMargin.Y - bounds.Y;
                    vRuler.FarMargin = farMargin.Y - bounds.Y;
                    vRuler.Divisions = 2;

                    vRuler.UnitSize = zoomUnitSize;
                    vRuler.Step = step;
                }
                finally
                {
                    hRuler.EndUpdate();
                    vRuler.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Update scroll bars.
        /// </summary>
        private void UpdateScrollBars()
        {

            hScrollBar.Enabled = ViewController.HScrollBarActive;
            if (hScrollBar.Enabled)
            {
                // A WinForms scroll bar can only reach Maximum - LargeChange + 1, so the page size
                // is added back. A range maximum of 100 with a large change of 20 sets Maximum to
                // 119, and the top value is still 100.
                hScrollBar.Maximum = (int)Math.Round(ViewController.HScrollBarMaximum + ViewController.HScrollBarLarge - 1);
                hScrollBar.LargeChange = (int)Math.Round(ViewController.HScrollBarLarge);
                hScrollBar.SmallChange = (int)Math.Round(Math.Max(ViewController.HScrollBarSmall, 1));
                hScrollBar.Value = (int)Math.Round(ViewController.HScrollBarPosition);
            }
            hScrollBar.Invalidate();

            vScrollBar.Enabled = ViewController.VScrollBarActive;
            if (vScrollBar.Enabled)
            {
                // The vertical values are clamped at zero, which the horizontal bar does not do.
                vScrollBar.Maximum = (int)Math.Max(Math.Round(ViewController.VScrollBarMaximum + ViewController.VScrollBarLarge - 1), 0);
                vScrollBar.LargeChange = (int)Math.Round(ViewController.VScrollBarLarge);
                vScrollBar.SmallChange = (int)Math.Round(Math.Max(ViewController.VScrollBarSmall, 1));
                vScrollBar.Value = (int)Math.Max(Math.Round(ViewController.VScrollBarPosition), 0);
            }
            vScrollBar.Invalidate();
        }

        /// <summary>
        /// Process update of tools.
        /// </summary>
        public void UpdateTools()
        {
            foreach (IMainTool tool in this.Tools)
            {
                tool.UpdateTool(tempToolArgs);
            }
            // Resets the flags after all tools have seen them, so each change is reported once.
            tempToolArgs = new MainToolArgs(); // clear update flags
        }

        /// <summary>
        /// Invalidates view.
        /// </summary>
        internal void InvalidateView()
        {
            // Syncs the client size before invalidating, so the controller works with the current
            // paint area.
            ViewController.ClientSize = paintBox.Size;
            ViewController.Invalidate();
        }

        /// <summary>
        /// Invalidates view and tools.
        /// </summary>
        internal void UpdateView() {
            // Flushes property changes collected from ObjectPropertyChanged into history as a
            // single command. Inside a bracket they join the pending composite.
            if (tempSelectFields != null)
            {
                if (tempSelectFields.Commands.Count > 0)
                {
                    AddCommand(tempSelectFields);
                }
                tempSelectFields = null;
            }
            updatePageTab();
            tempToolArgs.UpdateActions = true;
            tempToolArgs.UpdateView = true;
            if (tempPosition != commandStack.Position)
            {
                tempPosition = commandStack.Position;
                tempToolArgs.DocumentChanged = true;
            }
            InvalidateView();
        }

         /// <summary>
        /// Invalidates view and tools.
        /// </summary>
        /// <param name="args">Args for setup tool update.</param>
        internal void UpdateView(MainToolArgs args) {
            // Replaces any flags gathered so far with args before the usual update adds its own
            // flags.
            tempToolArgs = args;
            UpdateView();
        }

        /// <summary>
        /// Check if selection contains not existing objects.
        /// </summary>
        private void CheckSelection()
        {
			// For template documents the selection is cleared if any selected control is no longer
			// among the named controls of the document. For other documents it is always cleared.
			if (Document.IsTemplate)
			{
				listControlName();
				foreach (McControl control in Selection.Selection)
				{
					if (!NameList.ContainsValue(control))
					{
						Selection.Clear();
						return;
					}
				}
			}
			else{
				Selection.Clear();
			}
        }

        /// <summary>
        /// Vertical scroll bar scroll event handler.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">scroll event args</param>
        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            ViewController.VScrollBarPosition = e.NewValue;
        }

        /// <summary>
        /// Whole page action event handler.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args</param>
        public void WholePageEvent(object sender, EventArgs e)
        {
            ViewController.Zoom = new Zoom(ZoomMode.WholePage);
        }

        private void zoomActionClick(object sender, EventArgs e)
        {
            // Strips the four-character "Zoom" prefix from the action name to get the percentage,
            // so "Zoom75" gives 75 and a scale of 0.75.
            int perCent = Int32.Parse((sender as Action).Name.Substring(4));
            float scale = perCent / 100f;
            ViewController.Zoom = new Zoom(scale);
        }
        
        private void actionZoomInMode_OnClick(object sender, EventArgs e)
        {
            this.MouseMode = MainMouseMode.ZoomIn;
        }

        private void actionZoomOutMode_OnClick(object sender, EventArgs e)
        {
            this.MouseMode = MainMouseMode.ZoomOut;
        }

		#region event
        /// <summary>
        /// Event handler that refreshes the control when the view controller sends such request.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args</param>
		private void viewNeedInvalidate(object sender, EventArgs e)
		{
            tempToolArgs.UpdateView = true;
            RefreshView();
        }

		private void actionDocNew_OnClick(object sender, EventArgs e)
		{
			NewDocument();
		}

        private ViewController CreateViewController()
        {
            if (Document != null)
            {
                return new MainViewController(template);
            }
            else
            {
                return new NullViewController();
            }
        }

        void IMcMainService.ObjectBindingChanged(object obj, string pName, string newName, string oldName)
        {
            // Do nothing. there is no need to catch this event
        }

        /// <summary>
        /// Property edits from outside go into tempSelectFields and reach history on the next
        /// UpdateView. A rename is checked first and recorded only if the new name is well formed
        /// and unused; a rejected rename leaves the old name in place.
        /// </summary>
        void IMcMainService.ObjectPropertyChanged(object obj, string pName, object newValue, object oldValue)
        {
            BeginCommand();
            try
            {
                bool flag = true;
                if (obj is McControl && pName == "Name")
                {
                    McControl control = obj as McControl;
                    string oldName = (string)oldValue;
                    // The old name is restored before the uniqueness check, because the control
                    // may already carry the new name and would otherwise collide with itself in
                    // the rebuilt name list.
                    control.Name = oldName;
                    if (!CheckName((string)newValue)) {
                        flag = false;
                    }
                    else {
                        if (!CheckExistName((string)newValue))
                        {
                            flag = false;
                        }
                        else {
                            control.Name = (string)newValue;
                        }
                    }
                }
                if (flag) {
                    if (tempSelectFields == null)
                    {
                        tempSelectFields = new CompositeCommand();
                    }
                    tempSelectFields.Commands.Add(new ChangePropertyCommand(obj, pName, newValue, oldValue));
                }
            }
            finally
            {
                EndCommand();
            }
        }

		private void actionDocOpen_OnClick(object sender, EventArgs e)
		{
            ActionDocOpen();
		}

        public void OpenTemplate(McTemplate doc){
            Document = doc;
            InitializeDesigner();
        }

		private void actionPageDocAction_OnClick(object sender, EventArgs e)
		{
			if (Document != null && Document.Pages.Count > 0) {
				Selection.Select(Document.Pages[ViewController.PageNumber]);
			}
			this.UpdateView();
		}

        private void PageWidthEvent(object sender, EventArgs e)
        {
            this.ViewController.Zoom = new Zoom(ZoomMode.PageWidth);
        }
        /// <summary>
        /// Creates a new template after the current one has been saved or discarded.
        /// </summary>
		public void NewDocument()
		{            
			if (this.CheckSaveDocument())
			{  
                // The new template gets one page named "mcPage1". The template field is set
                // directly, bypassing the Document setter, and isTemplateNameModified marks the
                // document as unsaved so Save stays enabled.
                McTemplate tpl = new McTemplate();
                tpl.Name = "Template";
                McPage page = new McPage("");
				if (page.CreateError == false) {
					page.Name = "mcPage1";
                    tpl.Pages.Add(page);

			        template = tpl;
			        fileName = string.Empty;
			        isTemplateNameModified = true;
			        InitializeDesigner();
				}
			}
		}

        /// <summary>
        /// Shows the template file dialog and opens the chosen template.
        /// </summary>
		private void ActionDocOpen()
		{
			if (!CheckSaveDocument()) return;
			OpenSaveTemplate open = new OpenSaveTemplate(true) ;
            if (open.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The Document setter already reinitializes when the reference changes.
                    // InitializeDesigner runs again after fileName and the modified flag are
                    // updated. Load errors are shown in a message box and leave the current
                    // document in place.
                    Document = (McTemplate)new XmlSerializationManager().DeSerialize(open.FileName);
                    fileName = open.FileName;
                    isTemplateNameModified = false;
                    InitializeDesigner();
                } catch (Exception ex) {
                    DialogResult dlg = MsgBox.Show(ex.Message, PubVars.ProNameBrief, 
                                                MsgBoxButton.OK, 
                                                MsgBoxIcon.Error);
                }
            }
        }
		#endregion

		#region dau phay cham
		/// <summary>
		/// Field 0 and field 1 get fixed presets of type, digit count, option count, direction and
		/// answer type. Every later field only gets 4 options. FieldNum and Index are both set to
		/// count.
		/// </summary>
		public void SetFieldDefault(int count, McField f)
		{
			f.FieldNum = count;
			if(count == 0)
			{
				f.FieldType = FieldNames.SBD;
				f.Number = 6;
                f.Options = 10;
				f.Direction = FieldDirection.Ngang;
				f.Type = TypeAnswer.Chuso;
				f.Text = "Số báo danh";
			}
			else if(count == 1){
				f.FieldType = FieldNames.Made;
				f.Number = 3;
                f.Options = 10;
				f.Direction = FieldDirection.Ngang;
				f.Type = TypeAnswer.Chuso;
				f.Text = "Mã đề";
			}
			else{
				f.Options = 4;
			}
			f.Index = count;
		}
		#endregion

        /// <summary>
        /// A name is valid when it is non-empty, contains only letters, digits or underscores, and
        /// starts with a letter or an underscore. "_a1" passes, while "1a" and "a-b" fail.
        /// </summary>
        internal bool CheckName(string objectName)
        {
            bool result = (objectName != null && objectName != string.Empty);
            if (result) {
                foreach (char c in objectName)
                {
                    result &= (Char.IsLetterOrDigit(c) || c == '_');
                }
            }
            if (!result) { 
                return result;
            }
            return  result && (objectName.Substring(0,1) == "_" || Char.IsLetter(objectName, 0));
        }
        /// <summary>
        /// Runs at initialization so that templates loaded with duplicate field names get unique
        /// names.
        /// </summary>
        private void InitFieldsName()
        {
            listControlName();
            if (this.duplicatedList.Count > 0)
            {
                CreateName();
            }
        }

        private void CreateName()
        {
            if (this.duplicatedList.Count > 0)
            {
                foreach (McControl control in this.duplicatedList)
                {
                    createNameControl(control);
                }
            }
        }

        /// <summary>
        /// Looks for three marks on the page image and adds a combo entry for each usable choice,
        /// disabling the combo when none is found. Tag records whether the left mark was missing
        /// (1) or found (0), and checkSaveMark adds it to choices after the first.
        /// </summary>
        private void checkMarkPosition(int index, ref ComboBox cbo)
        {
            Bitmap bmFile = new Bitmap(Document.Pages[index].ImageFile);
            Point maskLeft = Helper.IdentifyMark(bmFile, 1);
            Point maskRight = Helper.IdentifyMark(bmFile, 2);
            Point maskCenter = Helper.IdentifyMark(bmFile, 3);
            cbo.Tag = 0;
            if (!maskLeft.Equals(Point.Empty))
            {
                cbo.Items.Add("Lưu dấu nhận dạng bên trái");
            }
            else
            {
                cbo.Tag = 1;
            }
            if (!maskRight.Equals(Point.Empty))
            {
                cbo.Items.Add("Lưu dấu nhận dạng bên phải");
            }
            if (!maskLeft.Equals(Point.Empty) && !maskRight.Equals(Point.Empty) && !maskCenter.Equals(Point.Empty))
            {
                cbo.Items.Add("Lưu ba dấu nhận dạng");
            }
            if (maskLeft.Equals(Point.Empty) && maskRight.Equals(Point.Empty) && maskCenter.Equals(Point.Empty))
            {
                cbo.Enabled = false;
            }
            else cbo.Enabled = true;
        }

        private bool checkSaveMark()
        {
            ConfirmSaveMark confirmSaveMark = new ConfirmSaveMark();
            bool flag = false;
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                checkMarkPosition(i, ref confirmSaveMark.ListCombo[i]);
                // The dialog is shown only if at least one page found a mark. Otherwise saving
                // continues without asking.
                flag = (confirmSaveMark.ListCombo[i].Enabled ? true : flag);
            }
            if (flag)
            {
                if (confirmSaveMark.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < Document.Pages.Count; i++)
                    {
                        if (confirmSaveMark.ListCombo[i].Enabled)
                        {
                            // MarkType is the selected index, plus the combo's Tag for any choice
                            // after the first. With all three marks found and Tag 0, picking the
                            // third entry gives MarkType 2.
                            Document.Pages[i].MarkType = confirmSaveMark.ListCombo[i].SelectedIndex +
                               (confirmSaveMark.ListCombo[i].SelectedIndex > 0 ? (int)confirmSaveMark.ListCombo[i].Tag : 0);

                            Document.Pages[i].CalculateForMarks();
                        }
                    }
                }
                else {
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Copies each page image beside the template file, renumbers the fields
		/// and computes their standard darkness.
		/// </summary>
		/// <returns>False if an error was reported while processing the pages.</returns>
		private bool checkBeforeSave()
		{
			string templateFile = fileName;
			McTemplate doc = Document;
			McPage page;
			int fieldNum = 0;
			for (int i = 0; i < doc.Pages.Count; i++)
			{
				string imageFile = doc.Pages[i].ImageFile;
				// The copy is named after the template file plus the page index and the image's
				// extension, and the page keeps only the file-name part. For template "dir\a.tpl"
				// and image "scan.jpg", page 0 copies to "dir\a.tpl.0.jpg" and stores
				// "a.tpl.0.jpg".
				string newImageFile = templateFile + "." + i.ToString() + imageFile.Substring(imageFile.LastIndexOf("."));
				doc.Pages[i].ImageFile = newImageFile.Substring(newImageFile.LastIndexOf("\\") + 1);
				try
				{
					if (imageFile.Replace('\\', '/') != newImageFile.Replace('\\', '/'))	// Mono's File.Copy onto the file itself empties it
						File.Copy(imageFile, newImageFile, true);
				}
				catch (Exception ex)
				{
					// A failed copy is tolerated if the target file already exists. Otherwise the
					// page's original path is restored and the save stops with the error shown.
					if (!File.Exists(newImageFile))
					{
						doc.Pages[i].ImageFile = imageFile;
						MsgBox.Show(ex.Message, PubVars.ProNameBrief);
						return false;
					}
				}
				Bitmap bitmap = doc.Pages[i].GetBitmap(false);
				page = doc.Pages[i];
				// Fields are sorted on the page, then numbered 0, 1, 2 in their new order, and
				// each gets its reference darkness from the page bitmap.
				Common.SortOnPage(ref page);
				fieldNum = 0;
				foreach (McControl control in page.Controls)
				{
					McField field = (McField)control;
					field.FieldNum = fieldNum++;
					field.StdDark = calcDarkField(bitmap, field);
				}
			}
			// The result reflects any error recorded in PubVars.ErrCode while the pages were
			// processed, and the code is reset so the next save starts clean.
			bool result = PubVars.ErrCode == ErrorCode.None;
			PubVars.ErrCode = ErrorCode.None;
			return result;
		}

		private void PageAddAction_OnClick(object sender, EventArgs e)
		{
			AddPage();
		}

        private void menuItemChangeMasZoneImage_Click(object sender, System.EventArgs e)
        {
            McPage page = this.CurrentPage;
            OpenFileDialog o = new OpenFileDialog();
            o.Title = "Mở Tập Tin Ảnh Mẫu";
            o.Filter = "JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
            if (o.ShowDialog() == DialogResult.OK)
            {
                Bitmap newimg = null;
                try
                {
                    newimg = new Bitmap(o.FileName);
                }
                catch { 
                }
                if (newimg == null)
                {
                    MsgBox.Show("Không thể mở được file ảnh này!");
                    return;
                }
                // The new image must have the same vertical resolution as the current page image,
                // otherwise it is rejected with a message.
                if (newimg.VerticalResolution != page.GetBitmap().VerticalResolution)
                {
                    MsgBox.Show("File ảnh này khác độ phân giải!");
                    return;
                }
				// Clearing the file name forces the next save through Save As. Resetting MarkType
				// and reinitializing also clears the undo history and selection.
				fileName = string.Empty;
                isTemplateNameModified = true;
                page.MarkType = 0;
                page.ImageFile = o.FileName;
                InitializeDesigner();
            }                                    
        }
    }
}
