/*
 * Shows and edits the properties of the designer's current selection in a PropertyGrid. In
 * template documents a drop-down list of the document's objects sits above the grid. UpdateTool
 * drives both: UpdateDocumentList rebuilds the object list and the combo box, and
 * UpdatePropertyGrid pushes the selection into the grid and snapshots its property values. Grid
 * edits are compared against that snapshot and reported to the designer. Picking a combo entry
 * selects that object, and the updatingOnly flag stops code-driven combo changes from feeding back
 * into the selection.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using IContainerControl = SelvaRa.Scanner.Define.Objects.IContainerControl;

namespace SelvaRa.Scanner.Define.Forms
{
	[ToolboxBitmap(typeof(MainPropertyGrid)), System.ComponentModel.ToolboxItem(true)]
	public class MainPropertyGrid : MainToolControl
	{
		private Tools.ControlLocalizer localizer;
		private System.Windows.Forms.ComboBox comboBox;
        private System.ComponentModel.IContainer components;
	    /// <summary>
	    /// True while code refills or re-indexes the combo box, so SelectedIndexChangedHandler
	    /// ignores the events this raises.
	    /// </summary>
	    private bool updatingOnly;
	    /// <summary>
	    /// Holds the objects in the same order as the combo box items, so a combo index maps
	    /// straight to an entry here.
	    /// </summary>
	    private readonly ArrayList objectsList;
	    private McComponent[] objectsArray;
	    private PropertyGrid propertyGridView;
	    /// <summary>
	    /// Keyed by selected object; each value is a Hashtable from browsable property name to the
	    /// value captured by SaveValues.
	    /// </summary>
	    private readonly Hashtable oldValues = new Hashtable();

		public MainPropertyGrid()
		{
            updatingOnly = false;
			objectsList = new ArrayList();
			objectsArray = null;
			InitializeComponent();
            AfterInitializeComponent();
		}

		public override McDesigner Designer
		{
			get { return base.Designer; }
			set { base.Designer = value; }
		}

        private SelectionGroup Selection { get { return Designer.Selection; } }

        /// <summary>
        /// Flattens a container tree depth first into objectsList. It adds the container itself
        /// unless it is exactly an McTemplate, then its non-container children, and recurses into
        /// nested containers.
        /// </summary>
        private void AddObject(IContainerControl parent)
        {
			int nIdx;
            if (parent.GetType() != typeof (McTemplate))
                nIdx = objectsList.Add(parent);
            foreach (McComponent obj in parent.Controls)
            {
                if (obj is IContainerControl == false)
                    nIdx = objectsList.Add(obj);
                else
                    AddObject(obj as IContainerControl);
            }
        }

        private void HandleLocalize(object sender, EventArgs e)
        {
        }

        private void SelectedIndexChangedHandler(object sender, EventArgs e)
        {
            if (updatingOnly == false)
            {
                updatingOnly = true;
                Designer.Selection.SelectedObject = objectsList[comboBox.SelectedIndex];
                this.updatingOnly = false;
            }
        }

        private void VisibleChangedHandler(object sender, EventArgs e)
        {
            // UpdateTool does nothing while hidden, so becoming visible triggers an Init plus
            // selection refresh to catch up.
            if (!Visible || Designer == null) return;
            MainToolArgs args = new MainToolArgs();
            args.Init = true;
            args.SelectionChange = true;
            UpdateTool(args);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        /// <summary>
        /// Swaps the grid's current default tab type for McPropertyTab, registered with static
        /// scope so it stays for every selection.
        /// </summary>
        private void AfterInitializeComponent()
        {
            propertyGridView.PropertyTabs.RemoveTabType(propertyGridView.SelectedTab.GetType());
            propertyGridView.PropertyTabs.AddTabType(typeof(McPropertyTab),PropertyTabScope.Static);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.propertyGridView = new System.Windows.Forms.PropertyGrid();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.localizer = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridView.HelpVisible = false;
			this.propertyGridView.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridView.Location = new System.Drawing.Point(2, 23);
			this.propertyGridView.Name = "propertyGrid";
			this.propertyGridView.Size = new System.Drawing.Size(188, 223);
			this.propertyGridView.TabIndex = 0;
			this.propertyGridView.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyValueChangedHandler);
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(2, 2);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(188, 21);
			this.comboBox.TabIndex = 1;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedHandler);
			// 
			// localizer
			// 
			this.localizer.Control = this;
			this.localizer.Section = "DesignerPropertyGrid";
			this.localizer.Localize += new EventHandler(this.HandleLocalize);
			// 
			// MainPropertyGrid
			// 
			this.Controls.Add(this.propertyGridView);
			this.Controls.Add(this.comboBox);
			this.Name = "MainPropertyGrid";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(192, 248);
			this.VisibleChanged += new System.EventHandler(this.VisibleChangedHandler);
			this.ResumeLayout(false);

		}

        private void HandleToggleLocalization(object sender, EventArgs e)
        {
            LocalizationManager.LocalizePropertyGrid = !LocalizationManager.LocalizePropertyGrid;
            LocalizationManager.LoadLastLocalization();
        }



        private void PropertyValueChangedHandler(object sender, PropertyValueChangedEventArgs e)
        {
            // Record the change of the edited property (the whole Location of Location.X) for undo.
            GridItem item = e.ChangedItem;
            while (item.Parent != null && item.Parent.GridItemType == GridItemType.Property)
                item = item.Parent;
            // Each selected object is compared with its SaveValues snapshot, so this relies on
            // SaveValues having run for the current selection. Only values that actually differ
            // are reported, with both new and old value.
            foreach (object obj in propertyGridView.SelectedObjects)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(obj)[item.PropertyDescriptor.Name];
                object oldValue = ((Hashtable)oldValues[obj])[property.Name];
                object newValue = property.GetValue(obj);
                if (!object.Equals(oldValue, newValue))
                    ((IMcMainService)Designer).ObjectPropertyChanged(obj, property.Name, newValue, oldValue);
            }
            // Re-snapshots so the next edit is compared with the values just applied.
            SaveValues();
            Designer.UpdateView();
        }

        // Keeps the values shown in the grid: the old values of an edited property.
        private void SaveValues()
        {
            // The snapshot covers browsable properties only and is rebuilt from scratch on every
            // call.
            oldValues.Clear();
            foreach (object obj in propertyGridView.SelectedObjects)
            {
                Hashtable values = new Hashtable();
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes }))
                    values[property.Name] = property.GetValue(obj);
                oldValues[obj] = values;
            }
        }

        private void UpdateDocComboBox()
        {
          // updatingOnly is raised because clearing and refilling the items can fire
          // SelectedIndexChanged. Items follow objectsArray order so they stay parallel to
          // objectsList.
          if (Designer.Document.IsTemplate)
            {           
                updatingOnly = true;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                foreach (McComponent obj in objectsArray)
				{
					// Page entries show the page name minus its first six characters, field
					// entries show the field's Text, and the remaining entry gets the root label.
					if (obj.GetType()==typeof(McPage))
						comboBox.Items.Add("Trang  "+obj.Name.Substring(6));
					else if (obj.GetType()==typeof(McField))
						comboBox.Items.Add("Vùng:  "+((McField)obj).Text);
					else comboBox.Items.Add("+Gốc");
				}
                comboBox.EndUpdate();
                updatingOnly = false;
            }          
        }

        private void UpdateDocumentList()
        {
            // The document is always entry 0. Templates then list every object in
            // Designer.NameList; other documents are flattened page by page through AddObject.
            objectsList.Clear();
            if (Designer.Document != null)
            {
				int idx = objectsList.Add(Designer.Document);
                if (Designer.Document.IsTemplate)
                {
                    foreach (McComponent obj in Designer.NameList.Values)
						idx = objectsList.Add(obj);
                }
                else
                {
                    foreach (McPage page in Designer.Document.Pages)
                        AddObject(page);
                }
                // Rebuilding objectsList from the typed array keeps the list and the array in
                // identical order.
                objectsArray = (McComponent[]) objectsList.ToArray(typeof(McComponent));
                objectsList.Clear();
                objectsList.AddRange(objectsArray);
            }
            UpdateDocComboBox();
        }

        private void UpdatePropertyGrid()
        {
            // Guarded so that setting SelectedIndex below does not push the selection back through
            // SelectedIndexChangedHandler.
            updatingOnly = true;
            propertyGridView.SelectedObjects = Designer.Selection.SelectedObjects;
            SaveValues();
            if (comboBox.Visible == true)
            {
                // IndexOf gives -1 when the object is not in the list, and an index of -1 leaves
                // the combo box with no selection.
                int idx = objectsList.IndexOf(propertyGridView.SelectedObject);
                comboBox.SelectedIndex = idx;
            }
            updatingOnly = false;
        }
        
        private void UpdateToggleLocalizationMenu()
        {
        }

		public override void UpdateTool(MainToolArgs args)
		{
			if (Visible==false) return;
			{
				UpdateToggleLocalizationMenu();
			}
			if (Designer!=null &&
				Designer.Document!=null)
			{
				comboBox.Visible = Designer.Document.IsTemplate;
				if (args.Init || args.DocumentChanged)
				{
					UpdateDocumentList();
					UpdatePropertyGrid();
				}
				// On Init both branches run, so the grid refreshes twice. A pure selection change
				// skips rebuilding the object list.
				if (args.Init || args.SelectionChange)
				{
					UpdatePropertyGrid();
				}
			}
		}
	}
}
