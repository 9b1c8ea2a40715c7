// Replacement for PmtSoft's library (PmtSoft.Utilities.FontConvert), written from the program's calls:
// converts Vietnamese text between Unicode and TCVN3 (ABC), the 8-bit code of the .Vn* fonts.
// TCVN3 has no code for upper-case letters with a tone mark (the capital fonts draw the lower-case
// codes as capitals), so those go to the code of the lower-case letter.
using System.Collections.Generic;
using System.Text;

namespace PmtSoft.Utilities.FontConvert
{
    public static class FontConvert
    {
        // pairs: TCVN3 code, Unicode letter
        private static readonly string[] Table =
        {
            "\u00A1Ă", "\u00A2Â", "\u00A3Ê", "\u00A4Ô", "\u00A5Ơ", "\u00A6Ư", "\u00A7Đ",
            "\u00A8ă", "\u00A9â", "\u00AAê", "\u00ABô", "\u00ACơ", "\u00ADư", "\u00AEđ",
            "\u00B5à", "\u00B6ả", "\u00B7ã", "\u00B8á", "\u00B9ạ",
            "\u00BBằ", "\u00BCẳ", "\u00BDẵ", "\u00BEắ", "\u00C6ặ",
            "\u00C7ầ", "\u00C8ẩ", "\u00C9ẫ", "\u00CAấ", "\u00CBậ",
            "\u00CCè", "\u00CEẻ", "\u00CFẽ", "\u00D0é", "\u00D1ẹ",
            "\u00D2ề", "\u00D3ể", "\u00D4ễ", "\u00D5ế", "\u00D6ệ",
            "\u00D7ì", "\u00D8ỉ", "\u00DCĩ", "\u00DDí", "\u00DEị",
            "\u00DFò", "\u00E1ỏ", "\u00E2õ", "\u00E3ó", "\u00E4ọ",
            "\u00E5ồ", "\u00E6ổ", "\u00E7ỗ", "\u00E8ố", "\u00E9ộ",
            "\u00EAờ", "\u00EBở", "\u00ECỡ", "\u00EDớ", "\u00EEợ",
            "\u00EFù", "\u00F1ủ", "\u00F2ũ", "\u00F3ú", "\u00F4ụ",
            "\u00F5ừ", "\u00F6ử", "\u00F7ữ", "\u00F8ứ", "\u00F9ự",
            "\u00FAỳ", "\u00FBỷ", "\u00FCỹ", "\u00FDý", "\u00FEỵ"
        };

        private static Dictionary<char, char> uniToAbc;
        private static Dictionary<char, char> abcToUni;

        private static void BuildMaps()
        {
            if (uniToAbc != null)
                return;
            uniToAbc = new Dictionary<char, char>();
            abcToUni = new Dictionary<char, char>();
            foreach (string pair in Table)
            {
                char abc = pair[0], uni = pair[1];
                abcToUni[abc] = uni;
                uniToAbc[uni] = abc;
                string upper = uni.ToString().ToUpperInvariant();
                if (upper[0] != uni && !uniToAbc.ContainsKey(upper[0]))
                    uniToAbc[upper[0]] = abc;
            }
        }

        public static string UniToAbc(string text)
        {
            return text == null ? null : Convert(text.Normalize(NormalizationForm.FormC), true);
        }

        public static string AbcToUni(string text)
        {
            return text == null ? null : Convert(text, false);
        }

        private static string Convert(string text, bool toAbc)
        {
            BuildMaps();
            Dictionary<char, char> map = toAbc ? uniToAbc : abcToUni;
            StringBuilder sb = new StringBuilder(text.Length);
            char c;
            foreach (char ch in text)
                sb.Append(map.TryGetValue(ch, out c) ? c : ch);
            return sb.ToString();
        }
    }
}
