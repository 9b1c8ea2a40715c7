// Stand-in for the PerpetuumSoft.Reporting report engine (a host program that cannot run here): only the members
// that ResultPrinter and SelvaRa.Report call. It needs no template file it lacks (a missing .rst gives an empty
// template), fills from the data sources it is given (DataTable, DataView, DataSet) and shows their rows in a grid
// (PreviewForm). Named template controls are plain placeholders.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Components
{
    public class ObjectPointerCollection
    {
        internal List<string> Names = new List<string>();
        internal List<object> Values = new List<object>();

        public ObjectPointerCollection()
        {
        }

        public ObjectPointerCollection(string[] names, object[] values)
        {
            Names.AddRange(names);
            Values.AddRange(values);
        }

        public void Add(string name, object value)
        {
            Names.Add(name);
            Values.Add(value);
        }

        public void Clear()
        {
            Names.Clear();
            Values.Clear();
        }
    }

    public class ReportSlot : Component
    {
    }

    public class FileReportSlot : ReportSlot
    {
        private string filePath = "";
        private string reportName = "";
        private object styleSheet;

        public FileReportSlot(IContainer container)
        {
            container.Add(this);
        }

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }

        public object StyleSheet
        {
            get { return styleSheet; }
            set { styleSheet = value; }
        }
    }

    public class ReportManager : Component
    {
        private ObjectPointerCollection dataSources = new ObjectPointerCollection();
        private List<ReportSlot> reports = new List<ReportSlot>();

        public ReportManager(IContainer container)
        {
            container.Add(this);
        }

        public ObjectPointerCollection DataSources
        {
            get { return dataSources; }
            set { dataSources = value; }
        }

        public List<ReportSlot> Reports
        {
            get { return reports; }
        }
    }

    public class ReportBase
    {
        private ObjectPointerCollection dataSources = new ObjectPointerCollection();
        internal List<DataTable> PreparedTables = new List<DataTable>();

        public ObjectPointerCollection DataSources
        {
            get { return dataSources; }
        }

        // Fills the report: one table of rows per data source.
        public void Prepare()
        {
            PreparedTables.Clear();
            // The template takes no part here, unlike the real engine, whose Prepare renders the
            // template's pages from these sources.
            for (int i = 0; i < dataSources.Values.Count; i++)
            {
                object source = dataSources.Values[i];
                if (source is DataTable)
                {
                    PreparedTables.Add((DataTable)source);
                }
                else if (source is DataView)
                {
                    PreparedTables.Add(((DataView)source).ToTable(dataSources.Names[i]));
                }
                else if (source is DataSet)
                {
                    foreach (DataTable table in ((DataSet)source).Tables)
                    {
                        PreparedTables.Add(table);
                    }
                }
            }
        }
    }

    public class ReportGenerator : ReportBase
    {
        private Document template;

        public Document Template
        {
            get { return template; }
            set { template = value; }
        }

        // Template files of the real engine are not read: the template keeps only its name.
        public void LoadTemplate(string fileName)
        {
            template = new Document();
            template.Name = Path.GetFileNameWithoutExtension(fileName.Replace('\\', '/'));
        }

        // There is no report designer here.
        public void DesignTemplate()
        {
        }
    }
}

namespace PerpetuumSoft.Reporting.DOM
{
    public class ReportControl
    {
        private string name = "";
        private bool visible = true;
        private Vector size;
        private Vector location;
        private List<ReportControl> controls = new List<ReportControl>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public Vector Size
        {
            get { return size; }
            set { size = value; }
        }

        public Vector Location
        {
            get { return location; }
            set { location = value; }
        }

        // A name the template lacks gets a placeholder (a TextBox, which is also a GroupHeader), so callers
        // always find the control they ask for.
        public ReportControl ControlByName(string controlName)
        {
            foreach (ReportControl c in controls)
            {
                if (c.Name == controlName)
                {
                    return c;
                }
            }
            TextBox placeholder = new TextBox();
            placeholder.Name = controlName;
            controls.Add(placeholder);
            return placeholder;
        }
    }

    public class Page : ReportControl
    {
    }

    public class GroupHeader : ReportControl
    {
    }

    public class TextBox : GroupHeader
    {
        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

    public class Document
    {
        private string name = "";
        private List<Page> pages = new List<Page>();

        public Document()
        {
            pages.Add(new Page());
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<Page> Pages
        {
            get { return pages; }
        }
    }
}

namespace PerpetuumSoft.Reporting.View
{
    using PerpetuumSoft.Reporting.Components;

    public class PreviewForm : Form
    {
        private ReportGenerator generator;
        private TabControl tabs;

        public PreviewForm(ReportGenerator generator)
        {
            this.generator = generator;
            tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
            Size = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
        }

        // The generator is prepared after this form is made, so the rows are read when it is shown.
        protected override void OnLoad(EventArgs e)
        {
            Text = generator.Template.Name;
            foreach (DataTable table in generator.PreparedTables)
            {
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.DataSource = table;
                TabPage page = new TabPage(table.TableName);
                page.Controls.Add(grid);
                tabs.TabPages.Add(page);
            }
            base.OnLoad(e);
        }
    }
}

namespace PerpetuumSoft.Reporting.Export.Pdf
{
    // Export filters of the real engine add entries to its preview's export menu; this preview has no export.
    public class PdfExportFilter
    {
        private bool embedFonts;
        private int imageQuality;
        private int imageResolution;
        private bool keepOriginal;

        public bool EmbedFonts
        {
            get { return embedFonts; }
            set { embedFonts = value; }
        }

        public int ImageQuality
        {
            get { return imageQuality; }
            set { imageQuality = value; }
        }

        public int ImageResolution
        {
            get { return imageResolution; }
            set { imageResolution = value; }
        }

        public bool KeepOriginalImageResolutionAndQuality
        {
            get { return keepOriginal; }
            set { keepOriginal = value; }
        }
    }
}

namespace PerpetuumSoft.Reporting.Export.Excel
{
    public enum ExportMode
    {
        RelativeHeightAndWidth
    }

    public class ExcelExportFilter
    {
        private int accuracy;
        private ExportMode exportMode;

        public int Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        public ExportMode ExportMode
        {
            get { return exportMode; }
            set { exportMode = value; }
        }
    }
}

namespace PerpetuumSoft.Reporting.Export.Rtf
{
    public class RtfExportFilter
    {
        private int accuracy;

        public int Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }
    }
}
