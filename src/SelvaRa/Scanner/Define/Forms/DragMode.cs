namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// What dragging the mouse does to the selected controls: move them, or resize by one of the eight handles.
    /// </summary>
    internal enum DragMode
    {
        /// <summary>
        /// No drag is in progress; in the resize values T, B, L and R name the top, bottom, left
        /// and right handle edges.
        /// </summary>
        None,
        Move,
        ReSizeTL,
        ReSizeT,
        ReSizeTR,
        ReSizeL,
        ReSizeR,
        ReSizeBL,
        ReSizeB,
        ReSizeBR
    }
}
