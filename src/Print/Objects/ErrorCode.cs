namespace SelvaRa.Scanner
{
    /// <summary>
    /// Result of reading a sheet (see Common.GetErrorDesc).
    /// </summary>
    public enum ErrorCode
    {
        None = 0,
        NoError = 0,
        MarkNotFound = 1,
        InvalidResolution = 2,
        ExtraDiff = 3
    }
}
