// Replacement for PmtSoft's library (PMT.Data), written from the program's calls:
// the string extension ToGuid() that wraps an id in braces, which the program's own PubFuncs.ToGuid(string) does.
namespace PMT.Data
{
    public static class StringExtensions
    {
        public static string ToGuid(this string id)
        {
            return SelvaRa.PubFuncs.ToGuid(id);
        }
    }
}
