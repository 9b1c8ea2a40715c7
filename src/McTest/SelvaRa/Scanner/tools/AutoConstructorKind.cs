namespace SelvaRa.Scanner.Tools
{
    /// <summary>
    /// Kind of constructor marked with AutoConstructorAttribute.
    /// </summary>
    public enum AutoConstructorKind
    {
        Special
    }
}
