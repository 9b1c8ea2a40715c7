/*
 * Provides reflection helpers: a value-conversion routine that tries several strategies in turn,
 * lazy process-wide caches of Type lookups by name and of MetaType descriptions by Type, and a
 * routine that finds the item properties of a list-like data source. Both caches are static
 * Hashtables created in the static constructor. They are read without a lock, and only the insert
 * path locks the table. When two callers race, the entry already stored wins. MetaType collects
 * the public instance properties that carry StoredAttribute into a table keyed by name.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;


namespace SelvaRa.Localize {
	public class TypeUtils {
        /// <summary>
        /// Cache from Type to MetaType, filled by FindMetaType.
        /// </summary>
        private static Hashtable mtdTable = null;
        /// <summary>
        /// Cache from type name to Type, filled by FindType; names that fail to resolve are never
        /// stored.
        /// </summary>
        private static Hashtable typeTable = null;

        /// <summary>
        /// The private constructor keeps outside code from creating instances.
        /// </summary>
        private TypeUtils () {
        }

        static TypeUtils () {
            typeTable = new Hashtable ();
            mtdTable = new Hashtable ();
        }

        /// <summary>
        /// Returns null when no step applies. The order is: null input, exact type, assignable
        /// type, TypeDescriptor converter, then Convert.ChangeType for IConvertible values.
        /// Exceptions from the converter or ChangeType (unsupported or overflowing conversions) are
        /// not caught here.
        /// </summary>
        public static object CastType (object value, Type destinationType) {
            //Null source value always return null.
            if (value == null) {
                return null;
            }

            //Same type return the same value.
            if (value.GetType () == destinationType) {
                return value;
            }

            //source value is the subclass of destinationType
            if (destinationType.IsAssignableFrom (value.GetType ())) {
                return value;
            }

            //Use the type converter if exist
            TypeConverter converter = TypeDescriptor.GetConverter (destinationType);
            // Example: the string "12" with destination int uses the Int32 converter, which
            // accepts strings and returns 12.
            if (converter != null && converter.CanConvertFrom (value.GetType ())) {
                return converter.ConvertFrom (value);
            }

            //if the value isn't IConvertible then return null;
            if (!(value is IConvertible)) {
                return null;
            }

            //Use default numeric converter
            object retVal = Convert.ChangeType (value, destinationType);

            //If class of retVal is the subclass of destinationType then ok
            if (retVal.GetType ().IsSubclassOf (destinationType)) {
                return retVal;
            }

            if (retVal.GetType () != destinationType) {
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// The MetaType is built outside the lock. If another thread stored one in the meantime,
        /// the stored instance is returned and the new one is dropped, so once inserted every
        /// caller shares one MetaType per Type.
        /// </summary>
        internal static MetaType FindMetaType (Type type) {
            if (mtdTable.ContainsKey (type)) {
                return (MetaType)mtdTable [type];
            }

            MetaType mtd = new MetaType (type);
            lock (mtdTable) {
                if (!mtdTable.ContainsKey (type)) {
                    mtdTable.Add (type, mtd);
                }
                else {
                    mtd = (MetaType)mtdTable [type];
                }
            }

            return mtd;
        }

        /// <summary>
        /// A null result is returned without caching, so an unresolvable name is searched again on
        /// every call.
        /// </summary>
        public static Type FindType (string typeName) {
            if (typeTable.ContainsKey (typeName)) {
                return (Type)typeTable [typeName];
            }

            Type type = FindTypeFromAppDomain (typeName);
            if (type == null) {
                return type;
            }

            lock (typeTable) {
                if (!typeTable.ContainsKey (typeName)) {
                    typeTable.Add (typeName, type);
                }
                else {
                    type = (Type)typeTable [typeName];
                }
            }

            return type;
        }

        /// <summary>
        /// Type.GetType is tried first. Then each loaded assembly is tried in the order the
        /// AppDomain lists them, and the first match wins. The result is null when nothing matches.
        /// </summary>
        private static Type FindTypeFromAppDomain (string name) {
            Type type = Type.GetType (name);
            if (type != null) {
                return type;
            }

            //Find in all appDomainAssembiles
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies ();
            for (int i = 0; i < assemblies.Length; i++) {
                Assembly assem = assemblies[i];
                type = assem.GetType (name);
                if (type != null) {
                    return type;
                }
            }

            return type;
        }

        /// <summary>
        /// An IListSource is first swapped for its list. Descriptors are then taken from the array
        /// element type, an ITypedList, the first item of a non-empty IList, or a public "Item"
        /// property not typed object, in that order. Null input gives an empty collection.
        /// </summary>
        public static PropertyDescriptorCollection GetListItemProperties (object obj) {
            object list;
            if (obj is IListSource) {
                list = ((IListSource)obj).GetList ();
            }
            else {
                list = obj;
            }

            if (list != null) {
                if (typeof (Array).IsAssignableFrom (list.GetType ())) {
                    return TypeDescriptor.GetProperties (list.GetType ().GetElementType ());
                }
                else if (list is ITypedList) {
                    return ((ITypedList)list).GetItemProperties (null);
                }
                else if (list is IList) {
                    IList pList = (IList)list;
                    // An empty IList has no item to inspect, so it falls through to the indexer
                    // check; for example, an empty List<Customer> yields Customer's properties
                    // through its Item indexer.
                    if (pList.Count > 0) {
                        return TypeDescriptor.GetProperties (pList [0]);
                    }
                }

                PropertyInfo[] listProps = list.GetType ().GetProperties ();
                foreach (PropertyInfo prop in listProps) {
                    if (prop.Name == "Item" && prop.PropertyType != typeof (object)) {
                        return TypeDescriptor.GetProperties (prop.PropertyType);
                    }
                }
            }

            return new PropertyDescriptorCollection (null);
        }
	}

    /// <summary>
    /// Built once per Type through FindMetaType; Init fills the table during construction.
    /// </summary>
    internal class MetaType {
        private Type descriptedType = null;
        private Hashtable propTables = new Hashtable ();

        public MetaType (Type t) {
            descriptedType = t;
            this.Init ();
        }

        public Type DescriptedType {
            get {
                return descriptedType;
            }
        }

        public Hashtable Properties {
            get {
                return this.propTables;
            }
        }

        /// <summary>
        /// Only public instance properties marked with StoredAttribute are recorded, each keyed by
        /// property name with the attribute's stored mode and stored type.
        /// </summary>
        private void Init () {
            StoredAttribute stat;
            PropertyInfo p;
            PropertyInfo[] props = descriptedType.GetProperties (BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < props.Length; i++) {
                p = props[i];
                stat = (StoredAttribute)Attribute.GetCustomAttribute (p, typeof (StoredAttribute));
                if (stat != null) {
                    propTables.Add (p.Name, new MetaProperty (p, stat.StoredMode, stat.StoredType));
                }
            }
        }

        /// <summary>
        /// Returns null for a name with no recorded property, because the Hashtable indexer yields
        /// null for missing keys.
        /// </summary>
        public MetaProperty FindProperty (string name) {
            return (MetaProperty)propTables [name];
        }
    }
}
