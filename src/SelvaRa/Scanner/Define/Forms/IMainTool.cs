namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Tool window or control kept up to date by McDesigner.
    /// </summary>
    public interface IMainTool
    {
        /// <summary>
        /// Updates the tool after a change in the designer (flags say what changed).
        /// </summary>
        void UpdateTool(MainToolArgs args);

        /// <summary>
        /// Shows a text on the status line of the tool.
        /// </summary>
        void SetStatusText(string text);
    }
}
