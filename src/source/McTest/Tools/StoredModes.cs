namespace SelvaRa.Scanner.Tools
{
    using System;

    /// <summary>
    /// How a [Stored] property is written to xml.
    /// </summary>
    public enum StoredModes
    {
        /// <summary>As an attribute, through the type converter of the property.</summary>
        Value,
        /// <summary>As a child element (an object or a collection of objects).</summary>
        Entity
    }

    /// <summary>
    /// Where a [Stored] property is used besides serialization.
    /// </summary>
    [Flags]
    public enum StoredTypes
    {
        /// <summary>Copied by Atom.Clone.</summary>
        Copy = 1,
        All = Copy
    }
}
