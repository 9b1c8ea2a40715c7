/*
 * Holds a scan template: grid and unit settings, a title and the ordered page collection, which is
 * created with the template as its owner so every added page gets the template as Parent. Binary
 * serialization goes through XML. GetObjectData writes the XML form as a byte array under "Data",
 * and the serialization constructor reads it back, deserializes a second McTemplate and copies it
 * in through Assign. ControlByName searches the pages in order for a named control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Objects
{
	[Serializable()]
	public class McTemplate : McComponent, ISerializable
	{
		private GraphicsSettings nGraphicsSettings;
		private float nGridStep;
		private bool                    nIsTemplate;
		private SelvaRa.Scanner.Tools.GraphicTools.Unit   nMetricUnit;
		private McPageCollection        nPages;
		private bool                    nShowGrid;
		private bool                    nSnapToGrid;
		private string nTitle = "";
		
		public McTemplate()
		{
			this.nGraphicsSettings = new GraphicsSettings();
			this.nMetricUnit = SelvaRa.Scanner.Tools.GraphicTools.Unit.Point;
			this.nIsTemplate = true;
			this.nShowGrid = false;
			this.nSnapToGrid = false;
			this.nGridStep = 59.05512f;
			this.nPages = new McPageCollection(this);
		}
		
		protected McTemplate(SerializationInfo info, StreamingContext context) : this()
		{
			// A null entry leaves the defaults set by this().
			byte[] data = (byte[]) (info.GetValue("Data", typeof(byte[])));

			if ((data == null))
				return;
			
			System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
			McTemplate copy = (McTemplate) (new XmlSerializationManager().DeSerialize(stream));

			Assign(copy);
		}

		/// <summary>
		///		图像设置对象，具体存储了什么我还没弄清楚。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public GraphicsSettings GraphicsSettings
		{
			get
			{
				return this.nGraphicsSettings;
			}
			set
			{
				this.nGraphicsSettings = value;
			}
		}
		
		/// <summary>
		///		网格步长
		/// </summary>
		[TypeConverter(typeof(SelvaRa.Scanner.Tools.GraphicTools.MeasuredFloatConverter)), Category("Định dạng lưới"), DefaultValue(59.05512f)]
		public float GridStep
		{
			get
			{
				return this.nGridStep;
			}
			set
			{
				this.nGridStep = value;
			}
		}
		
		/// <summary>
		///		模板的类型。
		/// </summary>
		[Category("Tên mẫu"), SelvaRa.Scanner.Tools.Stored(SelvaRa.Scanner.Tools.StoredModes.Value), DefaultValue("")]
		public string Title
		{
			get
			{
				return this.nTitle;
			}
			set
			{
				this.nTitle = value;
			}
		}

		/// <summary>
		///		第一个物理页图像的图像扩展名。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string ImageExt
		{
			get
			{
				// Returns the text from the last dot of the first page's image file, dot included,
				// so "scan.tif" gives ".tif"; a name without a dot makes Substring(-1) throw, and
				// so does a template with no pages.
				return this.Pages[0].ImageFile.Substring(this.Pages[0].ImageFile.LastIndexOf("."));
			}
		}

		/// <summary>
		///		这个属性只是用来判断在保存到文件时是否需要将模板带着。感觉有点多余。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool IsTemplate
		{
			get
			{
				return this.nIsTemplate;
			}
			set
			{
				this.nIsTemplate = value;
			}
		}
		
		[DefaultValue(typeof(SelvaRa.Scanner.Tools.GraphicTools.Unit), "Centimeter"), RefreshProperties(RefreshProperties.All), Browsable(false)]
		public SelvaRa.Scanner.Tools.GraphicTools.Unit MetricUnit
		{
			get
			{
				return this.nMetricUnit;
			}
			set
			{
				this.nMetricUnit = value;
			}
		}
		
		/// <summary>
		///		物理页的集合。
		/// </summary>
		[Stored(StoredModes.Entity), Browsable(false)]
		public McPageCollection Pages
		{
			get
			{
				return this.nPages;
			}
		}
		
		/// <summary>
		///		控制是否显示网格。
		/// </summary>
		[DefaultValue(true), Category("Định dạng lưới")]
		public bool ShowGrid
		{
			get
			{
				return this.nShowGrid;
			}
			set
			{
				this.nShowGrid = value;
			}
		}
		
		/// <summary>
		///		自动取整。
		/// </summary>
		[DefaultValue(true), Category("Định dạng lưới")]
		public bool SnapToGrid
		{
			get
			{
				return this.nSnapToGrid;
			}
			set
			{
				this.nSnapToGrid = value;
			}
		}

		public virtual void Assign(object source)
		{
			//既然是从家产物，那么就将产物的状态全部拷贝一遍吧。
			McTemplate src;
			// A source that is not a McTemplate throws InvalidCastException here.
			src = (McTemplate) source;
			// A new GraphicsSettings is built from the source's, so the two templates do not share
			// the reference.
			this.GraphicsSettings = new GraphicsSettings(src.GraphicsSettings);
			this.GridStep = src.GridStep;
			this.MetricUnit = src.MetricUnit;
			this.Name = src.Name;
			this.SnapToGrid = src.SnapToGrid;
			this.ShowGrid = src.ShowGrid;
			this.IsTemplate = src.IsTemplate;
			this.Title = src.Title;
			
			//拷贝物理页的数据。
			foreach (McPage p in src.Pages)
			{
				McPage page;
				// The source's page objects themselves are appended after any pages already
				// present, and Add reassigns their Parent to this template; they also stay in the
				// source's collection.
				page = this.Pages.Add(p);
			}
		}

		public McControl ControlByName(string controlName)
		{
			foreach(McPage p in this.Pages)
			{
				// Returns the first match in page order, or null when no page has it.
				McControl ctrl=p.ControlByName(controlName);
				if(ctrl!=null)
					return ctrl;
			}
			return null;
		}
		
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			new XmlSerializationManager().Serialize(this, stream);
			// The key "Data" must match the one read back by the serialization constructor.
			info.AddValue("Data", stream.ToArray(), typeof(byte[]));
		}
		
		/// <summary>
		/// An empty hook for subclasses, invoked through RaiseGenerate with a fresh EventArgs.
		/// </summary>
		protected virtual void OnGenerate(EventArgs e)
		{
		}
		
		protected void RaiseGenerate()
		{
			this.OnGenerate(new EventArgs());
		}
		
		[ExcludeDocumentation]
		public bool ShouldSerializeGraphicsSettings()
		{
			// Follows the ShouldSerialize<Property> convention, so GraphicsSettings is persisted
			// only when it differs from its defaults.
			return ! (this.GraphicsSettings.IsDefault());
		}
	}
}
