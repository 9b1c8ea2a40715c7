namespace SelvaRa.Scanner.Tools
{
    using System.ComponentModel;

    /// <summary>
    /// Converter for objects shown as an expandable list of their properties.
    /// </summary>
    public class UniTypeConverter : ExpandableObjectConverter
    {
    }
}
