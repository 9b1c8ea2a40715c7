using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Services of McDesigner for the editors of the template objects (see McDesigner.GetService).
    /// </summary>
    public interface IMcMainService
    {
        /// <summary>
        /// The main selected control.
        /// </summary>
        McControl ReportControl { get; }

        void ObjectBindingChanged(object obj, string pName, string newName, string oldName);

        /// <summary>
        /// Records a property change made outside the designer so it can be undone.
        /// </summary>
        void ObjectPropertyChanged(object obj, string pName, object newValue, object oldValue);
    }
}
