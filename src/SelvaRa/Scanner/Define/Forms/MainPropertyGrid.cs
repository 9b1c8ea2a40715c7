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
		private System.Windows.Forms.ComboBox MrComboBox;
        private System.ComponentModel.IContainer components;
	    private bool updatingOnly;
	    private readonly ArrayList MrobjectsL;
	    private McComponent[] MrobjectsA;
	    private PropertyGrid propertyGridView;
	    private readonly Hashtable oldValues = new Hashtable();

		public MainPropertyGrid()
		{
            updatingOnly = false;
			MrobjectsL = new ArrayList();
			MrobjectsA = null;
			InitializeComponent();
            AfterInitializeComponent();
		}

		public override McDesigner Designer
		{
			get { return base.Designer; }
			set { base.Designer = value; }
		}

        private SelectionGroup Selection { get { return Designer.Selection; } }

        private void AddObject(IContainerControl parent)
        {
			int nIdx;
            if (parent.GetType() != typeof (McTemplate))
                nIdx = MrobjectsL.Add(parent);
            foreach (McComponent obj in parent.Controls)
            {
                if (obj is IContainerControl == false)
                    nIdx = MrobjectsL.Add(obj);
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
                Designer.Selection.SelectedObject = MrobjectsL[MrComboBox.SelectedIndex];
                this.updatingOnly = false;
            }
        }

        private void VisibleChangedHandler(object sender, EventArgs e)
        {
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


        private void AfterInitializeComponent()
        {
            propertyGridView.PropertyTabs.RemoveTabType(propertyGridView.SelectedTab.GetType());
            propertyGridView.PropertyTabs.AddTabType(typeof(McPropertyTab),PropertyTabScope.Static);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.propertyGridView = new System.Windows.Forms.PropertyGrid();
			this.MrComboBox = new System.Windows.Forms.ComboBox();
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
			this.MrComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.MrComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MrComboBox.Location = new System.Drawing.Point(2, 2);
			this.MrComboBox.Name = "comboBox";
			this.MrComboBox.Size = new System.Drawing.Size(188, 21);
			this.MrComboBox.TabIndex = 1;
			this.MrComboBox.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedHandler);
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
			this.Controls.Add(this.MrComboBox);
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
            foreach (object obj in propertyGridView.SelectedObjects)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(obj)[item.PropertyDescriptor.Name];
                object oldValue = ((Hashtable)oldValues[obj])[property.Name];
                object newValue = property.GetValue(obj);
                if (!object.Equals(oldValue, newValue))
                    ((IMcMainService)Designer).ObjectPropertyChanged(obj, property.Name, newValue, oldValue);
            }
            SaveValues();
            Designer.UpdateView();
        }

        // Keeps the values shown in the grid: the old values of an edited property.
        private void SaveValues()
        {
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
          if (Designer.Document.IsTemplate)
            {           
                updatingOnly = true;
                MrComboBox.BeginUpdate();
                MrComboBox.Items.Clear();
                foreach (McComponent obj in MrobjectsA)
				{
					if (obj.GetType()==typeof(McPage))
						MrComboBox.Items.Add("Trang  "+obj.Name.Substring(6));
					else if (obj.GetType()==typeof(McField))
						MrComboBox.Items.Add("Vùng:  "+((McField)obj).Text);
					else MrComboBox.Items.Add("+Gốc");
				}
                MrComboBox.EndUpdate();
                updatingOnly = false;
            }          
        }

        private void UpdateDocumentList()
        {
            MrobjectsL.Clear();
            if (Designer.Document != null)
            {
				int idx = MrobjectsL.Add(Designer.Document);
                if (Designer.Document.IsTemplate)
                {
                    foreach (McComponent obj in Designer.NameList.Values)
						idx = MrobjectsL.Add(obj);
                }
                else
                {
                    foreach (McPage page in Designer.Document.Pages)
                        AddObject(page);
                }
                MrobjectsA = (McComponent[]) MrobjectsL.ToArray(typeof(McComponent));
                MrobjectsL.Clear();
                MrobjectsL.AddRange(MrobjectsA);
            }
            UpdateDocComboBox();
        }

        private void UpdatePropertyGrid()
        {
            updatingOnly = true;
            propertyGridView.SelectedObjects = Designer.Selection.SelectedObjects;
            SaveValues();
            if (MrComboBox.Visible == true)
            {
                int idx = MrobjectsL.IndexOf(propertyGridView.SelectedObject);
                MrComboBox.SelectedIndex = idx;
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
				MrComboBox.Visible = Designer.Document.IsTemplate;
				if (args.Init || args.DocumentChanged)
				{
					UpdateDocumentList();
					UpdatePropertyGrid();
				}
				if (args.Init || args.SelectionChange)
				{
					UpdatePropertyGrid();
				}
			}
		}
	}
}
