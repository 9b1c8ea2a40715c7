// Replacement for PmtSoft's library (PMT.Data), written from the program's calls:
// the string extension ToGuid() that wraps an id in braces, as PubFuncs.ToGuid(string) does.
namespace PMT.Data
{
    public static class StringExtensions
    {
        public static string ToGuid(this string id)
        {
            if (id == null || id == "" || id.IndexOf("{") == 0)
                return id;
            else
                return "{" + id + "}";
        }
    }
}
