namespace SelvaRa.Scanner.Define.Objects
{
    /// <summary>
    /// What a field holds.
    /// </summary>
    public enum FieldNames
    {
        /// <summary>Trả lời: answers.</summary>
        Traloi,
        /// <summary>Số báo danh: candidate number.</summary>
        SBD,
        /// <summary>Mã đề: exam paper code.</summary>
        Made
    }

    /// <summary>
    /// How the cells of a field are laid out.
    /// </summary>
    public enum FieldDirection
    {
        /// <summary>Dọc: one row per item, the options across.</summary>
        Doc,
        /// <summary>Ngang: one column per item, the options down.</summary>
        Ngang
    }

    /// <summary>
    /// How a marked cell is read.
    /// </summary>
    public enum TypeAnswer
    {
        /// <summary>Chữ cái: letters A, B, C...</summary>
        Chucai,
        /// <summary>Chữ số: digits 0-9.</summary>
        Chuso,
        /// <summary>Có/không: a string of 0 and 1.</summary>
        Co_khong,
        /// <summary>Số 2 chữ số: two-digit number.</summary>
        So2chuso,
        /// <summary>Một chọn: one letter per item; the field painter and the
        /// scanner call the letter answers by the two names, so they are one value.</summary>
        Mot_chon = Chucai
    }
}
