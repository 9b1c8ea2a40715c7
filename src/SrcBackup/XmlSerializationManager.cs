using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using SelvaRa.Scanner.Define.Objects;
using System.Text;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Tools
{
	public  class XmlSerializationManager
	{
		private XmlTextReader m_Reader;
		XmlTextWriter m_Writer;

		public XmlSerializationManager()
		{
		}

		public object DeSerialize(string fileName)
		{
			Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			try
			{
				return DeSerialize(stream);
			}
			finally
			{
				stream.Close();
			}
		}

		public object DeSerialize(Stream stream)
		{
			m_Reader = new XmlTextReader(stream);
			// Stops the reader from fetching or resolving external DTDs and entities that the
			// document refers to.
			m_Reader.XmlResolver = null;
			object result = Parse();
			m_Reader = null;
			return result;
		}

		public object DeSerialize(TextReader reader)
		{
			m_Reader = new XmlTextReader(reader);
			// Same as the stream overload: external DTDs and entities are not resolved.
			m_Reader.XmlResolver = null;
			object result = Parse();
			m_Reader = null;
			return result;
		}

		private object DeserializeEntity()
		{
			MetaProperty metaProp;
			object value;
			PropertyInfo prop;
			MethodInfo addMethod;
			object oldValue, newValue, propValue;
			object[] addMethodParams;

			string typeName = m_Reader.GetAttribute("type");
			System.Type t = TypeUtils.FindType(typeName);

			// Only types assignable to Atom are built; an unknown or other type yields null
			// instead of an object.
			if (t == null || !typeof(Atom).IsAssignableFrom(t))
			{
				return null;
			}

			// Entity types need a public parameterless constructor.
			object entity = t.GetConstructor(new Type[0]).Invoke(null);

			MetaType type = TypeUtils.FindMetaType(t);

			while (m_Reader.MoveToNextAttribute())
			{
				if (m_Reader.Name == "type" ||
					m_Reader.Name == "id"
				   )
					continue;

				metaProp = type.FindProperty(m_Reader.Name);
				if (metaProp == null)
					continue;

				// Invariant culture matches WriteValueProperty, so values read back the same on
				// any locale.
				value = metaProp.Converter.ConvertFromInvariantString(m_Reader.Value);
				metaProp.SetValue(entity, value);
			}

			// Returns from the attributes to the element so that IsEmptyElement and Read refer to
			// the element itself.
			bool b = m_Reader.MoveToElement();

			if (!m_Reader.IsEmptyElement)
			{
				while (m_Reader.Read())
				{
					// Nested elements are consumed fully by recursion or SkipElement, so this end
					// tag is the entity's own.
					if (m_Reader.NodeType == XmlNodeType.EndElement)
						break;
					if (m_Reader.NodeType != XmlNodeType.Element)
						continue;

					prop = t.GetProperty(m_Reader.Name);

					if (prop == null)
					{
						SkipElement();
						continue;
					}

					// Collections are filled through the existing instance's one-argument Add; the
					// property itself is never replaced.
					if (prop.PropertyType.GetInterface("IEnumerable") != null)
					{
						addMethod = GetAddMethod(prop.PropertyType);
						oldValue = prop.GetValue(entity, null);
						if (addMethod != null && oldValue != null && !m_Reader.IsEmptyElement)
						{
							while (m_Reader.Read())
							{
								if(m_Reader.NodeType==XmlNodeType.EndElement)
									break;
								if (m_Reader.NodeType == XmlNodeType.Element)
								{
									newValue = DeserializeEntity();
									addMethodParams = new object[] {newValue};
									propValue = addMethod.Invoke(oldValue, addMethodParams);
								}
							}
						}
						else
						{
							SkipElement();
						}
					}
					if (prop.PropertyType.IsSubclassOf(typeof (Atom)))
					{
						propValue = DeserializeEntity();
						prop.SetValue(entity, propValue, null);
					}
					if (prop.PropertyType.IsSubclassOf(typeof(Image)) || prop.PropertyType == typeof(Image))
					{
						propValue = DeserializeStreamedData();
						prop.SetValue(entity, propValue, null);
					}
				}
			}

			return entity;
		}

		private  object DeserializeStreamedData()
		{
			string s = m_Reader.GetAttribute("length");
			// The length attribute comes before the base64 content so the buffer can be sized up
			// front.
			int length = int.Parse(s);
			byte[] buffer = new byte[length];
			int actual = m_Reader.ReadBase64(buffer, 0, length);
			MemoryStream ms = new MemoryStream(buffer);
			// The MemoryStream stays open because GDI+ needs the stream for the image's lifetime.
			return Image.FromStream(ms);
		}

		private object Parse()
		{
			FindFirstElement();
			return DeserializeEntity();
		}

		private  MethodInfo GetAddMethod(Type t)
		{
			MethodInfo res = t.GetMethod("Add");
			if (res == null || res.GetParameters().Length != 1)
			{
				return null;
			}
			return res;
		}

		private void FindFirstElement()
		{
			// Skips the declaration, comments and whitespace to reach the root element.
			while (m_Reader.Read() && m_Reader.NodeType != XmlNodeType.Element)
			{ }
		}

		private void FindEndElement()
		{
			while (m_Reader.Read() && m_Reader.NodeType != XmlNodeType.EndElement)
			{ }
		}

		private void SkipElement()
		{
			if (m_Reader.IsEmptyElement)
				return;
			// Compares depth so a nested end tag with the same name does not stop the skip early.
			int depth = m_Reader.Depth;
			while (m_Reader.Read() && !(m_Reader.NodeType == XmlNodeType.EndElement && m_Reader.Depth == depth))
			{ }
		}

		public void Serialize(object serilizableObject, string fileName)
		{
			m_Writer = new XmlTextWriter(fileName, Encoding.UTF8);
			try
			{
				PrepareSerialize(serilizableObject);
			}
			finally
			{
				m_Writer.Close();
				m_Writer = null;
			}
		}

		public  void Serialize(object serilizableObject, Stream stream)
		{
			m_Writer = new XmlTextWriter(stream, Encoding.UTF8);
			try
			{
				PrepareSerialize(serilizableObject);
			}
			finally
			{
				// Flushes but does not close, so the caller keeps ownership of the stream.
				m_Writer.Flush();
				m_Writer = null;
			}
		}

		public void Serialize(object serilizableObject, TextWriter writer)
		{
			m_Writer = new XmlTextWriter(writer);
			try
			{
				PrepareSerialize(serilizableObject);
			}
			finally
			{
				m_Writer.Flush();
				m_Writer = null;
			}
		}

		private void SerializeWith(object serilizableObject, string tagName)
		{
			// Order matters: Metafile derives from Image, so it must be tested first. Other types
			// write nothing.
			if (serilizableObject is Atom)
				WriteAggregation(serilizableObject, tagName);
			else if (serilizableObject is System.Collections.IEnumerable)
				WriteComposition(serilizableObject, tagName);
			else if (serilizableObject is Metafile)
				WriteMetaFile(serilizableObject, tagName);
			else if (serilizableObject is Image)
				WriteImage(serilizableObject, tagName);
		}

		/// <summary>
		/// An empty collection writes no element, so on reading the property keeps its constructed
		/// value.
		/// </summary>
		private  void WriteComposition(object serilizableObject, string tagName)
		{
			bool hasColl = false;
			object item;
			System.Collections.IEnumerable items = serilizableObject as System.Collections.IEnumerable;
			System.Collections.IEnumerator it = items.GetEnumerator();
			while (it.MoveNext())
			{
				if (!hasColl)
				{
					hasColl = true;
					m_Writer.WriteStartElement(tagName);
				}
				item = it.Current;
				SerializeWith(item, "item");
			}
			if (hasColl)
			{
				m_Writer.WriteEndElement();
			}
		}

		private  void WriteAggregation(object serilizableObject, string tagName)
		{
			m_Writer.WriteStartElement(tagName);
			Type t = serilizableObject.GetType();
			m_Writer.WriteAttributeString("type", t.FullName);
			object compositeItem;
			MetaType type = TypeUtils.FindMetaType(serilizableObject.GetType());

			// Entity properties are held back because all attributes must be written before any
			// child element.
			System.Collections.Hashtable nested = new System.Collections.Hashtable();

			foreach (MetaProperty regProp in type.Properties.Values)
			{
				compositeItem = regProp.GetValue(serilizableObject);
				// Null values are left out, so on reading they keep their default.
				if (regProp.NeedSerialize(serilizableObject, compositeItem) && compositeItem != null)
				{
					if (regProp.StoredMode == StoredModes.Value)
					{
						this.WriteValueProperty(compositeItem, regProp);
					}
					if (regProp.StoredMode == StoredModes.Entity)
					{
						nested.Add(regProp.Name, compositeItem);
					}
				}
			}
			foreach (string key in nested.Keys)
			{
				SerializeWith(nested[key], key);
			}
			m_Writer.WriteEndElement();

		}

		private void WriteImage(object serilizableObject, string tagName)
		{
			m_Writer.WriteStartElement(tagName);
			Image image = (Image) serilizableObject;
			TypeConverter c = TypeDescriptor.GetConverter(typeof (Image));
			byte[] data = (byte[]) c.ConvertTo(image, typeof (byte[]));
			int bytesLength = data.Length;
            m_Writer.WriteAttributeString("length", bytesLength.ToString());
			m_Writer.WriteBase64(data, 0, data.Length);
			m_Writer.WriteEndElement();
		}

		private void WriteMetaFile(object serilizableObject, string tagName)
		{
			m_Writer.WriteStartElement(tagName);
			Metafile mf = (serilizableObject as Metafile);

			byte[] data;
			using (MemoryStream ms = new MemoryStream())
			{
				// The TextBox only supplies a screen device context as the reference for the new
				// EMF.
				using (TextBox tb = new TextBox())
				{
					using (Graphics g = tb.CreateGraphics())
					{
						IntPtr ptr = g.GetHdc();
						using (Metafile mfNew = new Metafile(ms, ptr, EmfType.EmfOnly))
						{
							using (Graphics gNew = Graphics.FromImage(mfNew))
							{
								gNew.PageUnit = GraphicsUnit.Document;
								gNew.DrawImage(mf, 0, 0);
							}
						}
						g.ReleaseHdc(ptr);

	                    // Read after mfNew is disposed, which finishes writing the EMF into ms.
	                    data = ms.ToArray();
						int bytesLength = data.Length;
                        m_Writer.WriteAttributeString("length", bytesLength.ToString());
						m_Writer.WriteBase64(data, 0, data.Length);
					}
				}
			}
			m_Writer.WriteEndElement();
		}

		private void PrepareSerialize(object serilizableObject)
		{
			m_Writer.Formatting = Formatting.Indented;
			m_Writer.WriteStartDocument(true);
			SerializeWith(serilizableObject, "root");
			m_Writer.WriteEndDocument();
		}

		private void WriteValueProperty(object aValue, MetaProperty regProp)
		{
			string data = regProp.Converter.ConvertToInvariantString(aValue);
			m_Writer.WriteAttributeString(regProp.Name, data);
		}
	}
}
