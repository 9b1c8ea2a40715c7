// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// the enumerations the program passes to Word, with Word's values.
namespace Microsoft.Office.Interop.Word
{
    public enum WdUnderline
    {
        wdUnderlineNone = 0,
        wdUnderlineSingle = 1,
        wdUnderlineDouble = 3
    }

    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorRed = 255,
        wdColorLightBlue = 16737843
    }

    public enum WdFindWrap
    {
        wdFindStop = 0,
        wdFindContinue = 1
    }

    public enum WdReplace
    {
        wdReplaceNone = 0,
        wdReplaceOne = 1,
        wdReplaceAll = 2
    }

    public enum WdInformation
    {
        wdHorizontalPositionRelativeToPage = 5
    }

    /// <summary>
    /// Word's enumeration also has wdCollapseStart (1); only wdCollapseEnd is defined here.
    /// </summary>
    public enum WdCollapseDirection
    {
        wdCollapseEnd = 0
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0
    }

    public enum WdWordDialog
    {
        wdDialogFormatDefineStyleFont = 181
    }

    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft = 0,
        wdAlignParagraphCenter = 1,
        wdAlignParagraphRight = 2,
        wdAlignParagraphJustify = 3
    }

    public enum WdAutoFitBehavior
    {
        wdAutoFitFixed = 0,
        wdAutoFitWindow = 2
    }

    public enum WdCellVerticalAlignment
    {
        wdCellAlignVerticalTop = 0
    }

    public enum WdCharacterWidth
    {
        wdWidthFullWidth = 7
    }

    public enum WdDefaultListBehavior
    {
        wdWord10ListBehavior = 2
    }

    public enum WdDefaultTableBehavior
    {
        wdWord9TableBehavior = 1
    }

    public enum WdTableFieldSeparator
    {
        wdSeparateByTabs = 1
    }
}
