/*
 * Provides reflection helpers for stored properties. CastType coerces a value to a target type,
 * while FindType and FindMetaType resolve and cache types and per-type metadata in static
 * Hashtables shared by every caller, and GetListItemProperties describes the items of a list-like
 * object. MetaType gathers each public instance property marked with StoredAttribute into a
 * MetaProperty keyed by name. Each MetaProperty captures its property's default value,
 * ShouldSerialize method and TypeConverter once, so NeedSerialize, GetValue and SetValue can run
 * repeatedly without repeating attribute lookups.
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;

namespace SelvaRa.Scanner.Tools
{
	public class TypeUtils
	{
		/// <summary>
		/// Caches keyed by Type and by type name; entries are never removed, and they are read
		/// outside the lock but added only inside it.
		/// </summary>
		private static Hashtable mtdTable;
		private static Hashtable typeTable;

		private TypeUtils()
		{
		}
		
		static TypeUtils()
		{
			mtdTable = new Hashtable();
			typeTable = new Hashtable();

		}
		
		/// <summary>
		/// Tries the cheapest paths first: null gives null, an identical or assignable type is
		/// returned unchanged, then the destination's TypeConverter is used, then
		/// Convert.ChangeType for IConvertible values. For example, the string "12" to int goes
		/// through Int32Converter and gives 12, while the double 3.7 to int is refused by that
		/// converter, so ChangeType rounds it to 4.
		/// </summary>
		public static object CastType(object value, Type destinationType)
		{
			if (value == null)
			{
				return null;
			}
			if (value.GetType() == destinationType)
			{
				return value;
			}
			if (destinationType.IsAssignableFrom(value.GetType()))
			{
				return value;
			}

			// perform automatic conversion between source and destinaation types
			// using destination's type converter

			TypeConverter converter = TypeDescriptor.GetConverter(destinationType);

			if (converter != null && converter.CanConvertFrom(value.GetType()))
			{
				return converter.ConvertFrom(value);
			}
			// does not have a converter try conversion as a last resort

			if (!(value is IConvertible))
			{
				// conversion effort failed
				return null;
			}
			
			// Convert.ChangeType throws, rather than returning null, when the two types have no
			// conversion; null comes back only for values that are not IConvertible or for a
			// result of another type.
			object result = Convert.ChangeType(value, destinationType);

			if (result.GetType().IsSubclassOf(destinationType))
			{
				return result;
			}
			else if (result.GetType() != destinationType)
			{
				// conversion effort failed
				return null;
			}
			return result;
		}
		
		internal static MetaType FindMetaType(Type type)
		{
			MetaType metaType;
			if (mtdTable.ContainsKey(type))
			{
				return (MetaType)mtdTable[type];
			}

			// Built outside the lock; if another thread stored a MetaType first, that instance is
			// returned and this one is dropped, so callers share one instance per type.
			metaType = new MetaType(type);

			lock(mtdTable)
			{
				if (!mtdTable.ContainsKey(type))
				{
					mtdTable.Add(type, metaType);
				}
				else
				{
					metaType = (MetaType)mtdTable[type];
				}
			}
			return metaType;
		}

		public static Type FindType(string typeName)
		{
			Type type;
			if (typeTable.ContainsKey(typeName))
			{
				return (Type)typeTable[typeName];
			}

			type = FindTypeFromAppDomain(typeName);

			// Unresolved names are not cached, so each later call for them searches the loaded
			// assemblies again.
			if (type == null)
			{
				return type;
			}

			lock(typeTable)
			{
				if (!typeTable.ContainsKey(typeName))
				{
					typeTable.Add(typeName, type);
				}
				else
				{
					type = (Type)typeTable[typeName];
				}
			}
			return type;
		}

		/// <summary>
		///		查找类型
		/// </summary>
		/// <param name="strTypeName"></param>
		/// <returns></returns>
		private static Type FindTypeFromAppDomain(string strTypeName)
		{
			Type type;

			// Type.GetType handles assembly-qualified names, and plain names in the calling
			// assembly or mscorlib; otherwise each loaded assembly is tried in turn, and the first
			// match wins.
			type = Type.GetType(strTypeName);
			
			if (type == null)
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					type = assembly.GetType(strTypeName);
					if (type != null)
					{
						return type;
					}
				}
			}
			return type;
		}
		
		public static PropertyDescriptorCollection GetListItemProperties(object obj)
		{
			//本方法比较复杂，因为要处理四种类型的对象：
			//1、IListSource
			//2、数组（Array）
			//3、列表（IList）和
			//4、Item属性（indexed property）

			//有关“源列表”的概念：
			//首先将IListSource对象转化为列表对象。


			object sourceList;
			
			if (obj is IListSource)
			{
				sourceList = ((IListSource)obj).GetList();
			}
			else
			{
				sourceList = obj;
			}

			// The checks run in order: array element type, ITypedList, the first item of a
			// non-empty IList, then a public property named Item whose type is not object. A null
			// list or no match gives an empty collection.
			if (sourceList != null)
			{
				//For Arrays
				if (typeof(Array).IsAssignableFrom(sourceList.GetType()))
				{
					//处理数组
					//返回数组中保存数组的类型的属性
					return TypeDescriptor.GetProperties(sourceList.GetType().GetElementType());
				}
				//ITypedList  DataView，DataRowView，属于ITypedList
				if (sourceList is ITypedList)
				{
					//处理DataView和DataRowView这样的集合类
					return ((ITypedList)sourceList).GetItemProperties(null);
				}

				//IList  DataRowCollection属于Ilist和IEnumerator
				if (sourceList is IList)
				{
					IList pList = (IList)sourceList;
					if (pList.Count > 0)
					{
						// A non-empty list is described by its first item alone, so items of other
						// types are not reflected; an empty IList falls through to the Item scan.
						return TypeDescriptor.GetProperties(pList[0]);
					}
				}

				//item属性
				//由于DataRowCollection属于Ilist和IEnumerator，所以已经在IList中处理了，所有最有两个indexer也无法
				foreach(System.Reflection.PropertyInfo info in sourceList.GetType().GetProperties())
				{
					// Uses the non-short-circuit &, so both sides are evaluated; the first typed
					// Item property found decides the result.
					if ((info.Name == "Item") & (info.PropertyType != typeof(System.Object)))
					{
						//返回类型中所有item属性的类型
						return TypeDescriptor.GetProperties(info.PropertyType);
					}
				}
			}

			return new PropertyDescriptorCollection(null);
		}
	}
	
	internal class MetaType
	{
		private Type mType;

		private Hashtable mProperties;
		// Methods
		public MetaType(Type t)
		{
			mProperties = new Hashtable();
			mType = t;
			FillProperties();
		}

		// Properties
		public Type DescriptedType
		{
			get
			{
				return mType;
			}
		}

		public Hashtable Properties
		{
			get
			{
				return mProperties;
			}
		}
		
		private void FillProperties()
		{
			StoredAttribute storedAttribute;
			System.Reflection.PropertyInfo mi;
			System.Reflection.PropertyInfo[] pis;

			// Scans public instance properties only, inherited ones included.
			pis = mType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

			for( int i = 0; i < pis.Length; i++ )
			{
				//将每个属性都读出来，为每个属性创建一个MetaProperty。
				mi = pis[i];

				storedAttribute = (StoredAttribute) Attribute.GetCustomAttribute(mi, typeof(StoredAttribute));
							
				if (storedAttribute != null)
				{
					// Hashtable.Add throws if two scanned properties share a name.
					mProperties.Add(mi.Name, new MetaProperty(mi, storedAttribute.StoredMode, storedAttribute.StoredType));
				}
			}
		}

		// Methods
		public MetaProperty FindProperty(string name)
		{
			// Returns null for a name that has no stored property.
			return (MetaProperty) mProperties[name];
		}
	}

	/// <summary>
	///		Stored attribute is used to specify how 
	///		to store a control's properties to xml. 
	///		It's a custom attribute, which can be applied to a member.
	/// </summary>
	//属性类，是一个自定义特性。
	[AttributeUsage(AttributeTargets.Property)]
	public class StoredAttribute : Attribute
	{
		// Fields
		private StoredModes mStoredMode;
		private StoredTypes mStoredType;

		public StoredAttribute()
		{
			mStoredType = StoredTypes.All;
			mStoredMode = StoredModes.Value;
		}

		public StoredAttribute(StoredModes storedMode)
		{
			mStoredType = StoredTypes.All;
			mStoredMode = StoredModes.Value;

			mStoredMode = storedMode;
		}

		/// <summary>
		/// Each constructor first sets the defaults All and Value, then overrides them with the
		/// arguments it receives.
		/// </summary>
		public StoredAttribute(StoredModes storedMode, StoredTypes storedType)
		{
			mStoredType = StoredTypes.All;
			mStoredMode = StoredModes.Value;

			mStoredType = storedType;
			mStoredMode = storedMode;
		}

		// Properties
		public StoredModes StoredMode
		{
			get
			{
				return mStoredMode;
			}
		}

		public StoredTypes StoredType
		{
			get
			{
				return mStoredType;
			}
		}
	}
	
	internal class MetaProperty
	{
		private System.ComponentModel.TypeConverter mConverter;

		private object mDefaultValue;

		private bool mHasDefaultValue;

		private bool mHasShouldSerializeMethod;

		private string mName;

		private PropertyInfo mPropertyInfo;

		private MethodInfo mShouldSerialize;

		private StoredModes mStoredMode;

		private StoredTypes mStoredType;
		// Methods
		public MetaProperty(PropertyInfo info, StoredModes mode, StoredTypes type)
		{
			DefaultValueAttribute defaultValueAttribute;
			MethodInfo methodInfo;

			mPropertyInfo = info;
			mStoredMode = mode;
			mStoredType = type;


			mName = mPropertyInfo.Name;

			defaultValueAttribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(mPropertyInfo, typeof(DefaultValueAttribute));

			if (defaultValueAttribute != null)
			{
				mHasDefaultValue = true;
				mDefaultValue = defaultValueAttribute.Value;
			}
			else
			{
				mHasDefaultValue = false;
			}

			// Looks for a public method named ShouldSerialize plus the property name on the
			// declaring type, e.g. ShouldSerializeTemplateSize for TemplateSize.
			methodInfo = mPropertyInfo.DeclaringType.GetMethod("ShouldSerialize" + mPropertyInfo.Name);

			if (methodInfo != null)
			{
				mHasShouldSerializeMethod = true;
				mShouldSerialize = methodInfo;
			}
			else
			{
				mHasShouldSerializeMethod = false;
			}

			// The converter is fetched once here and reused on every later access.
			mConverter = TypeDescriptor.GetConverter(mPropertyInfo.PropertyType);
		}

		// Properties
		public TypeConverter Converter
		{
			get
			{
				return mConverter;
			}
		}

		public object DefaultValue
		{
			get
			{
				return mDefaultValue;
			}
		}

		public bool HasDefaultValue
		{
			get
			{
				return mHasDefaultValue;
			}
		}

		public bool HasShouldSerializeMethod
		{
			get
			{
				return mHasShouldSerializeMethod;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
		}

		public PropertyInfo PropertyInfo
		{
			get
			{
				return mPropertyInfo;
			}
		}

		public MethodInfo ShouldSerializeMethod
		{
			get
			{
				return mShouldSerialize;
			}
		}

		public StoredModes StoredMode
		{
			get
			{
				return mStoredMode;
			}
		}

		public StoredTypes StoredType
		{
			get
			{
				return mStoredType;
			}
		}

		// Methods
		public object GetValue(object obj)
		{
			return mPropertyInfo.GetValue(obj, null);
		}

		/// <summary>
		/// A DefaultValue attribute takes precedence, and the value is stored only when it differs,
		/// e.g. DefaultValue(0) with the value 0 gives false. Without that attribute, the
		/// ShouldSerialize method invoked on obj decides; with neither, every value is stored.
		/// </summary>
		public bool NeedSerialize(object obj, object value)
		{
			if (mHasDefaultValue)
			{
				return (! object.Equals(value, mDefaultValue));
			}
			else if (!HasShouldSerializeMethod)
			{
				return true;
			}
			else
			{
				return (bool)(mShouldSerialize.Invoke(obj, null));
			}
		}
		
		public void SetValue(object obj, object value)
		{
			mPropertyInfo.SetValue(obj, value, null);
		}
	}
}
