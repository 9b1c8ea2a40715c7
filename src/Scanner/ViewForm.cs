using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Xem ảnh các trang của một bài làm với các ô của mẫu (dời theo Diff của từng trang) và các giá trị đã nhận dạng.
	/// Chỉ xem, không sửa.
	/// </summary>
	public class ViewForm : Form
	{
		private string[]			listFiles;
		private string[]			values;
		private McDesigner			designer;

		public ViewForm()
		{
			this.Size = new Size(800, 600);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "Xem Bài Làm";
		}

		/// <summary>Các file ảnh của bài làm, mỗi file một trang.</summary>
		public string[] ListFiles
		{
			get { return listFiles; }
			set { listFiles = value; }
		}

		/// <summary>File mẫu (.tpl).</summary>
		public string Template
		{
			set
			{
				McTemplate doc = new XmlSerializationManager().DeSerialize(value) as McTemplate;
				for (int i = 0; i < listFiles.Length && i < doc.Pages.Count; i++)
				{
					doc.Pages[i].ImageFile = LocalPath(listFiles[i]);
				}
				Designer.AttachDocument(value, doc);
				Designer.MouseMode = MainMouseMode.Pan;
				Text = Path.GetFileName(LocalPath(listFiles[0]));
			}
		}

		/// <summary>Giá trị nhận dạng của các ô, theo thứ tự Field0, Field1... của kết quả.</summary>
		public string[] Values
		{
			get { return values; }
			set { values = value; }
		}

		public McDesigner Designer
		{
			get
			{
				if (designer == null)
				{
					designer = new McDesigner();
					designer.Dock = DockStyle.Fill;
					designer.ShowContextMenu = false;
					Controls.Add(designer);
				}
				return designer;
			}
		}

		private static string LocalPath(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		protected override void OnLoad(EventArgs e)
		{
			if (values != null)
			{
				int k = 0;
				for (int i = 0; i < Designer.Document.Pages.Count; i++)
				{
					McPage page = Designer.Document.Pages[i];
					Common.SortOnPage(ref page);
					for (int j = 0; j < page.Controls.Count && k < values.Length; j++)
					{
						((McField)page.Controls[j]).Value = values[k++];
					}
				}
			}
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Designer.WholePageEvent(null, null);
		}
	}
}
