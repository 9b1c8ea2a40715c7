/*
 * Picks a new three-digit paper number for the current subject, preferring numbers that share few
 * digit positions with that subject's existing numbers and have no repeated digit. getmade calls
 * PickRand. PickRand fixes the hundreds digit from the subject's row count, scores each of the 99
 * candidates in that hundred with MadeEval, which is built on Campare and HasRepeat, and then
 * draws at random among the best-scored. The static Random and PublicVars.CurSubjectID are shared
 * by all these calls, and CurSubjectID filters every query. The result is a boxed int, which is 0
 * when no candidate qualifies.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace SelvaRa.Sample
{
    class RandCode
	{
        static Random rnd = new Random();

        /// <summary>
        /// Counts the digit positions where the two zero-padded codes agree and maps that count to
        /// a distance: no matches give 4, one match gives 3, and two or three give 0. For example,
        /// 123 against 145 agrees only in the first digit, so the result is 3; against 124 it
        /// agrees twice, so the result is 0.
        /// </summary>
        static int Campare(object Code1, object Code2)
        {
            string NumStr1, NumStr2;
            NumStr1 = Code1.ToString().PadLeft(3, '0');
            NumStr2 = Code2.ToString().PadLeft(3, '0');
            int Num = 0;
            for (int i = 0; i < 3; i++)
            {
                if (NumStr1[i] == NumStr2[i])
                    Num++;
            }
            int Err = 0;
            if (Num == 0)
                Err = 4;
            else if (Num == 1)
                Err = 3;
            return Err;
        }

        /// <summary>
        /// Tallies each digit of the zero-padded code in NumAry and returns true as soon as one
        /// digit reaches two, as in 404 or 007. Every character must be a decimal digit for
        /// Convert.ToInt16 to succeed.
        /// </summary>
        static bool HasRepeat(object Code)
        {
            string NumStr;
            NumStr = Code.ToString().PadLeft(3, '0');
            int[] NumAry;
            NumAry = new int[10];
            for (int i = 0; i < 10; i++)
            {
                NumAry[i] = 0;
            }
            for (int i = 0; i < 3; i++)
            {
                NumAry[Convert.ToInt16(NumStr.Substring(i, 1))]++;
                if (NumAry[Convert.ToInt16(NumStr.Substring(i, 1))] == 2)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the smallest Campare distance between Code and every PaperNbr of the current
        /// subject in Table, stopping early at 0. It then adds 1 for a repeated digit or 2
        /// otherwise, so results run from 1 to 6. With no rows the distance stays 4, giving 5 or 6.
        /// For example, 123 with only 145 on file gives 3 + 2 = 5.
        /// </summary>
        static int MadeEval(object Code, DataTable Table)
        {
            int Err = 4;           
            object PaperOld;
            int NewErr;
            DataRow[] dw = Table.Select("SubjectID=Convert('" + PublicVars.CurSubjectID + "','System.Guid')");
            foreach (DataRow d in dw)
            {
                PaperOld = d["PaperNbr"];             
                NewErr = Campare(Code, PaperOld);
                Err = Math.Min(Err, NewErr);
                if (Err == 0)
                    break;            
            }
            if (HasRepeat(Code))
                Err++;
            else
                Err += 2;
            return Err;
        }

        private static object PickRand(int flag)
        {
            DataTable Table;
            // With flag 1 the table holds every subject's rows, so the existence check below
            // rejects a number used by any subject. Any other flag loads only the current
            // subject's rows.
            if (flag == 1)
            {
                Table = DbConnect.Select("Select PaperNbr,SubjectID From SwapPaper", new OleDbParameter[0]);
            }
            else //当前科目
            {
                Table = DbConnect.Select("Select PaperNbr,SubjectID From SwapPaper Where SubjectID=?",
                    new OleDbParameter[] { new OleDbParameter("@SubjectID", PublicVars.CurSubjectID) });
            }
            DataRow[] dw = Table.Select("SubjectID=Convert('" + PublicVars.CurSubjectID + "','System.Guid')");
            // The hundreds digit comes from the current subject's row count. For example, 12 rows
            // give 12 % 9 + 1 = 4, so the candidates are 401 to 499.
            int Fir = dw.Length % 9 + 1;
            int[] Err;
            // Err[i] holds the score of candidate Fir*100+i. Index 0 is never scored, and any
            // excluded candidate also keeps 0, so 0 means not available.
            Err = new int[100];
            
            object Papers;                       
            bool TF;       
            int TotalNum=Table.Rows.Count;
            int HasErr;
            for (int i = 1; i < Err.Length; i++)
            {
                Papers = Fir * 100 + i;               
                // The number whose three digits all equal Fir, such as 444, is excluded, as is any
                // number already present in PaperNbr.
                TF = !Papers.Equals((object)(Fir * 100 + Fir * 10 + Fir));
                if (TF)
                {                 
                    dw = Table.Select("PaperNbr='" + Papers.ToString() + "'");
                    TF = (dw.Length == 0);
                }
                HasErr = 0;
                if (TF)
                    HasErr = MadeEval(Papers, Table);
                Err[i] = (int)HasErr;
            }
            int Readed = 0;
            int Num;
            int Rand;
            int q;
            // Scans the scores from 6 down to 1. At the highest score present, it draws Rand with
            // ceil(NextDouble * Num) and takes the Rand-th candidate carrying that score. If no
            // index gets chosen, the next lower score is tried.
            for (int i = 6; i > 0; i--)
            {
                Num = 0;
                for (int j = 0; j < Err.Length; j++)
                {
                    if (Err[j] == i)
                        Num++;
                }
                if (Num > 0)
                {
                    Rand = Convert.ToInt16(Math.Ceiling(rnd.NextDouble() * Num));
                    Num = 0;
                    for (int j = 0; j < Err.Length; j++)
                    {
                        if (Err[j] == i)
                        {
                            Num++;
                            if (Num == Rand)
                            {
                                Readed = j;
                                break;
                            }
                        }
                    }
                    if (Readed > 0)
                    {
                        break;
                    }
                }
            }
             // Falls back to the first candidate with any positive score when the random pass
             // chose none.
             if (Readed == 0)
            {
                for (int j = 0; j < Err.Length; j++)
                {
                    if (Err[j] > 0)
                    {
                        Readed = j;
                        break;
                    }
                }
            }
             // Turns the index back into a paper number. A 0 is returned unchanged when nothing
             // qualified.
             if (Readed > 0)
             {
                 Readed = Fir * 100 + Readed;
             }
                 
            return Readed;
        }
        /// <summary>
        /// First treats numbers from every subject as taken. Only if that yields 0 does it retry
        /// counting only the current subject's numbers. The boxed int 0 equals 0 by value.
        /// </summary>
        public static object getmade()
        {
            object Code = PickRand(1);            
            if (Code.Equals(0))
                Code = PickRand(2);
            return Code;
        }        
    }
}
