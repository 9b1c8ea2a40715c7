/*
 * Tests that run the SQL the program writes, text plus positional "?" parameters, through
 * DbConnect.Select and DbConnect.ExecSql. Each test builds a fresh exam database with Toan, so no
 * rows carry over from one test to the next. Each then checks that the statement form is accepted
 * and that values come back as the .NET types the code casts them to. Because App.NewExam and
 * App.NewSubject change static state such as PublicVars.CurExam, the assembly turns off parallel
 * test runs. OleDbParameter and OleDbType come from the assembly referenced under the alias app.
 */
extern alias app;

using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using SelvaRa.Lists;
using Xunit;
using OleDbParameter = app::System.Data.OleDb.OleDbParameter;
using OleDbType = app::System.Data.OleDb.OleDbType;

namespace SelvaRa.Tests
{
    /// <summary>
    /// The Jet engine's replacement (stubs/OleDb) on the SQL the program writes, run through its DbConnect on a
    /// fresh exam database: one test per translation rule family and per value type the code casts to.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Every parameter made by P is named "?", so only the order of the arguments ties each
        /// value to a "?" mark in the SQL.
        /// </summary>
        static DataTable Q(string sql, params OleDbParameter[] p)
        {
            return DbConnect.Select(sql, p);
        }

        static int X(string sql, params OleDbParameter[] p)
        {
            return DbConnect.ExecSql(sql, p);
        }

        static OleDbParameter P(object value)
        {
            return new OleDbParameter("?", value);
        }

        // a new exam with subject TOAN and questions 001..n (keys A, B, C, ...), in TestOrderNo order
        static string Toan(int questions)
        {
            App.NewExam();
            App.NewSubject("TOAN", questions);
            string sub = PublicVars.CurSubjectID;
            // For i = 3, this inserts QuestionNbr "003", TheAnswer 3, TestOrderNo 300 and a
            // one-byte Content { 3 }. Every question gets NoOfAnswers 4.
            for (int i = 1; i <= questions; i++)
                X("Insert Into Question(QuestionID,QuestionNbr,SubjectID,NoOfAnswers,TheAnswer,TestOrderNo,Content) Values(" +
                    PubFuncs.GetNewGUID() + ",?," + sub + ",4," + i + "," + i * 100 + ",?)", P("00" + i), P(new byte[] { (byte)i }));
            // The returned SubjectID is text that the tests splice straight into SQL as a Guid
            // literal.
            return sub;
        }

        [Fact]
        public void GuidLiteralsAndGuidParametersFindTheRowAndComeBackAsGuid()
        {
            string sub = Toan(0);
            object id = Q("Select SubjectID From Subject Where SubjectID=" + sub).Rows[0][0];
            // The column must come back boxed as Guid, not as a string, and equal to the literal
            // that was written.
            Assert.Equal(new Guid(sub), Assert.IsType<Guid>(id));
            OleDbParameter g = new OleDbParameter("@SubjectID", OleDbType.Guid);
            g.Value = new Guid(sub);
            Assert.Single(Q("Select 1 From Subject Where SubjectID=?", g).Rows);
            // An upper-cased string parameter must match the Guid column just as the typed Guid
            // parameter does.
            Assert.Single(Q("Select 1 From Subject Where SubjectID=?", P(sub.ToUpper())).Rows);
            X("Update Subject Set HeaderID=null,FooterID=" + PublicVars.DefaultFooter + " Where SubjectID=" + sub);
            DataRow r = Q("Select HeaderID, FooterID From Subject Where SubjectID=" + sub).Rows[0];
            // A null set by Update reads back as DBNull, and the other Guid column converts back
            // to the default footer.
            Assert.True(r["HeaderID"] is DBNull && PubFuncs.ToGuid(r["FooterID"]) == PublicVars.DefaultFooter);
        }

        [Fact]
        public void TopTakesTheFirstRowsAlsoInsideADerivedTable()
        {
            Toan(3);
            // Desc order puts "003" first, and top 1 keeps only that row.
            DataTable t = Q("Select top 1 * From Question Order By QuestionNbr Desc");
            Assert.Equal("003", ((DataRow)Assert.Single(t.Rows))["QuestionNbr"]);
            t = Q("Select TheAnswer From (Select Top 10000 TestOrderNo, TheAnswer From Question Order by TestOrderNo Desc) as a");
            // Top inside the derived table keeps all three rows in its own order. Toan sets
            // TheAnswer to i and TestOrderNo to i*100, so TestOrderNo Desc gives 3, 2, 1.
            Assert.Equal(new object[] { 3, 2, 1 }, Array.ConvertAll(t.Select(), r => r[0]));
        }

        [Fact]
        public void IifCStrAndPlusJoinText()
        {
            string sub = Toan(0);
            X("Insert Into baithi(mamon,mautin,sbdc,made,traloi,sbd1,diemtotal) Values(?,1,'0001','101','AB',null,7)", P("TOAN"));
            // sbd1 is null, so IIF falls back to sbdc, "0001". Descr is "Môn TOAN" from
            // App.NewSubject, and + joins it with " (TOAN)".
            DataRow r = Q("Select descr +' ('+mamon+')' as monthi, IIF(sbd1 is not null and sbd1<>'', sbd1, sbdc) as sbd From Baithi a, Subject b Where a.mamon=b.SubjectNbr And a.mamon=?", P("TOAN")).Rows[0];
            Assert.Equal("Môn TOAN (TOAN)", r["monthi"]);
            Assert.Equal("0001", r["sbd"]);
            X("Insert Into SwapPaper(PaperID,PaperNbr,SubjectID) Values(" + PubFuncs.GetNewGUID() + ",'101'," + sub + ")");
            // The row is found only if CStr turns the Guid into text that compares equal to sub,
            // so that the joined text equals sub + "101".
            Assert.Single(Q("Select * From SwapPaper Where CStr(SubjectID)+PaperNbr=? And CStr(SubjectID)+PaperNbr<>?", P(sub + "101"), P(sub)).Rows);
        }

        [Fact]
        public void DateLiteralsComeBackAsDateTime()
        {
            string sub = Toan(0);
            // DateTime.Now is written between # marks in the current culture's text form, and only
            // its date part is checked.
            X("Insert Into ExamInfo(ExamID,ExamNbr,Descr,Version,CreateDate,Notes) Values(" + PubFuncs.GetNewGUID() + ",?,?,?,#" + DateTime.Now + "#,?)",
                P("X"), P("d"), P("0701"), P(""));
            Assert.Equal(DateTime.Today, ((DateTime)Q("Select CreateDate From ExamInfo Where ExamNbr='X'").Rows[0][0]).Date);
            // #05/06/2024# is read month first, giving 6 May, and the time-only literal #8:30#
            // comes back as a DateTime with that time of day.
            X("Update Subject Set ExecuteDate=#05/06/2024#, ExecuteTime=#8:30# Where SubjectID=" + sub);
            DataRow r = Q("Select ExecuteDate, ExecuteTime From Subject").Rows[0];
            Assert.Equal(new DateTime(2024, 5, 6), (DateTime)r["ExecuteDate"]);
            Assert.Equal(new TimeSpan(8, 30, 0), ((DateTime)r["ExecuteTime"]).TimeOfDay);
        }

        [Fact]
        public void YesNoIsTrueOrFalseNeverDbNull()
        {
            // Question 001 from Toan is inserted without ChildYN, and 002 below gets DBNull for
            // it. Both must read back as false.
            string sub = Toan(1);
            // QEditor's adapter gives no value for ChildYN of a question that is not a child
            X("Insert Into Question(QuestionID,QuestionNbr,SubjectID,GroupYN,ChildYN) Values(" + PubFuncs.GetNewGUID() + ",'002'," + sub + ",True,?)", P(DBNull.Value));
            DataTable t = Q("Select ChildYN From Question Where ChildYN=False");
            Assert.Equal(new object[] { false, false }, Array.ConvertAll(t.Select(), r => r[0]));
            Assert.Equal("002", Q("Select QuestionNbr From Question Where GroupYN<>False").Rows[0][0]);
            // true.ToString() splices the text True into the SQL.
            Assert.Equal("DefaultHeader", DbConnect.Select("Select * From Hfft Where headeryn=" + true.ToString(), DbConnect.CnMain).Rows[0]["Descr"]);
        }

        [Fact]
        public void WhereFalseAndRowsGiveTheTypesTheCodeCastsTo()
        {
            Toan(2);
            // The empty result of Where False must still carry the column types checked below.
            DataTable t = Q("Select * From Question Where False");
            Assert.Empty(t.Rows);
            Assert.Equal(new[] { typeof(Guid), typeof(bool), typeof(int), typeof(byte[]), typeof(DateTime), typeof(double) },
                Array.ConvertAll(new[] { "QuestionID", "ChildYN", "TheAnswer", "Content", "InputDate", "DiffLvlAvgStat" }, c => t.Columns[c].DataType));
            // Toan(2) stores Content { 2 } for question 002.
            Assert.Equal(new byte[] { 2 }, (byte[])DbConnect.ReadImage("Select Content From Question Where QuestionNbr='002'", "Content"));
            Assert.Equal(2, (int)Q("Select count(*) From Question").Rows[0][0]);
            // Two questions give TestOrderNo 100 and 200, and the aggregate must come back as int.
            Assert.Equal(200, (Int32)Q("Select max(TestOrderNo) From Question").Rows[0][0]);
            Assert.Equal(2, (int)Q("Select NoOfQuestions From Subject").Rows[0][0]);
        }

        [Fact]
        public void DeleteStarAndInsertWithoutColumnList()
        {
            Toan(0);
            // Insert without a column list: dethi takes two values and ttlo takes four.
            X("Insert Into dethi values(?,?)", P("TOAN"), P("101"));
            X("Insert Into ttlo Values(?,-1,-1,False)", P("TOAN"));
            // The parameter is lower case but matches "TOAN", because text compares ignore case.
            Assert.Single(Q("Select * From ttlo Where mamon=? And thieu=false", P("toan")).Rows);
            X("Delete * From dethi where mamon=? And made=?", P("TOAN"), P("101"));
            Assert.Empty(Q("Select * From dethi").Rows);
        }

        [Fact]
        public void StoredQueriesRunByExecAndAsStoredProcedure()
        {
            string sub = Toan(3);
            string paper = PubFuncs.GetNewGUID();
            X("Insert Into SwapPaper(PaperID,PaperNbr,SubjectID,StdPaperID) Values(" + paper + ",'101'," + sub + "," + sub + ")");
            // the shuffled paper puts question 001 last, with its answers reversed
            X("Insert Into SwapPaperQuestion Select " + paper + ", QuestionID, 400-TestOrderNo, 4, 3, 2, 1, 5 From Question");
            X("Exec proc_HoanviAdd 'TOAN','101'");
            DataTable h = Q("Select * From hoanvi Where mamon=? Order By cautron", P("toan"));
            Assert.Equal(3, h.Rows.Count);
            // Order By cautron puts question 001 at index 2, with cautron 3 and dapan A from its
            // TheAnswer 1.
            Assert.Equal(new object[] { 1, 3, "A", "D", "d" }, Array.ConvertAll(new[] { "cauhoi", "cautron", "dapan", "dahv", "troncl1" }, c => h.Rows[2][c]));
            // proc_HoanviAdd also writes one dethi row.
            Assert.Single(Q("Select * From dethi").Rows);
            X("Exec proc_HoanviDel ?, ?", P("TOAN"), P("101"));
            Assert.Empty(Q("Select * From hoanvi").Rows);

            App.NewSubject("LY", 10);
            X("Update Subject Set RoundMode=4, MarkOpt=2 Where SubjectID=" + sub);
            OleDbParameter dest = new OleDbParameter("@subDest", OleDbType.Guid);
            // After App.NewSubject("LY"), CurSubjectID is LY's, while sub still holds TOAN's id.
            dest.Value = new Guid(PublicVars.CurSubjectID);
            OleDbParameter source = new OleDbParameter("@subSource", OleDbType.Guid);
            source.Value = new Guid(sub);
            DbConnect.ExecSql("proc_CopySubject", CommandType.StoredProcedure, dest, source);
            DataRow r = Q("Select * From Subject Where SubjectNbr='LY'").Rows[0];
            // RoundMode and MarkOpt come over from TOAN, but LY keeps its own NoOfQuestions of 10.
            Assert.Equal(new object[] { 4, 2, 10 }, Array.ConvertAll(new[] { "RoundMode", "MarkOpt", "NoOfQuestions" }, c => r[c]));
        }

        [Fact]
        public void AdapterUpdateTakesPositionalAndBareOriginalParameters()
        {
            Toan(0);
            App.NewSubject("LY", 10);
            using (SubEditor f = new SubEditor())
            {
                // the form's own designer adapter: UPDATE ... WHERE ([SubjectID] = ?) and DELETE ... = Original_SubjectID
                DbDataAdapter a = App.Field<DbDataAdapter>(f, "oleDbDataAdapter1");
                // The three commands of the form's adapter are pointed at DbConnect.Connection
                // before Fill and Update use them.
                a.SelectCommand.Connection = a.UpdateCommand.Connection = a.DeleteCommand.Connection = DbConnect.Connection;
                DataTable t = new DataTable();
                a.Fill(t);
                t.Select("SubjectNbr='TOAN'")[0]["Descr"] = "Toán học";
                t.Select("SubjectNbr='LY'")[0].Delete();
                // One Update call runs both the changed row and the deleted row, which leaves only
                // TOAN, renamed.
                a.Update(t);
            }
            DataTable s = Q("Select SubjectNbr, Descr From Subject");
            Assert.Equal("Toán học", ((DataRow)Assert.Single(s.Rows))["Descr"]);
        }

        [Fact]
        public void TextComparesWithoutRegardToCase()
        {
            Toan(0);
            // CheckNbrExist finds lower-case "toan" against the stored "TOAN".
            Assert.True(PubFuncs.CheckNbrExist("toan", "Subject", "SubjectNbr"));
            Assert.True(PubFuncs.CheckNbrExist(PublicVars.CurExam.ToLower(), "Exam", "ExamNbr", DbConnect.CnMain));
            Assert.Single(DbConnect.Select("Select TemplateID From PrintTemplate Where Descr='defaulttemplate'", DbConnect.CnMain).Rows);
        }
    }
}
