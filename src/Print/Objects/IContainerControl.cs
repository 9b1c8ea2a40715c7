namespace SelvaRa.Scanner.Define.Objects
{
    /// <summary>
    /// Object holding child controls.
    /// </summary>
    public interface IContainerControl
    {
        McControlCollection Controls { get; }
        bool IsValidChild(McControl c);
    }
}
