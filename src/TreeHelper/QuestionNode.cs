/*
 * Holds the data of one question in a tree: its type, subject and parent identifiers, child count,
 * ordering values, up to five answer texts each paired with a swap flag, and the chosen answer.
 * Apart from the identifier passed to BaseNode, every value is set through public fields or
 * properties after construction. SwapAnswer alone derives a value, turning the chosen answer text
 * into a slot letter.
 */
using System;

namespace SelvaRa.TreeHelper
{
    public class QuestionNode:BaseNode
    {
        /// <summary>
        /// Starts as an empty string, unlike theAnswer and the five answer texts, which stay null
        /// until set.
        /// </summary>
        private string orderNo="";
        public QuestionType QuestionType;
        public string SubjectID;
        public string SubjectNbr;
        public string ParentID;
        public int NoOfChildren;
        public int IntOrder;
        private bool skipAnswers;
        private bool childSwapYN;
        private string theAnswer;
        private int noOfAnswers;
        private string answer1;
        private string answer2;
        private string answer3;
        private string answer4;
        private string answer5;
        private bool answer1Swap;
        private bool answer2Swap;
        private bool answer3Swap;
        private bool answer4Swap;
        private bool answer5Swap;
        /// <summary>
        /// Starts empty, like orderNo; nothing in this class reads or checks its contents.
        /// </summary>
        private string swapAllow = "";

        public QuestionNode(string id)
            : base(id)
        {
        }

        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        public bool SkipAnswers
        {
            get { return skipAnswers; }
            set { skipAnswers = value; }
        }

        public bool ChildSwapYN
        {
            get { return childSwapYN; }
            set { childSwapYN = value; }
        }

        public string TheAnswer
        {
            get { return theAnswer; }
            set { theAnswer = value; }
        }

        /// <summary>
        /// Compares the chosen answer with A1 to A5 in order and returns the letter of the first
        /// equal slot, so duplicate texts yield the earlier letter. All five slots are checked
        /// whatever NoOfAnswers holds. Example: TheAnswer "Paris" with A3 "Paris" gives "C".
        /// </summary>
        public string SwapAnswer
        {
            get
            {
                try
                {
                    if (theAnswer.Equals(answer1)) return "A";
                    if (theAnswer.Equals(answer2)) return "B";
                    if (theAnswer.Equals(answer3)) return "C";
                    if (theAnswer.Equals(answer4)) return "D";
                    if (theAnswer.Equals(answer5)) return "E";
                }
                catch { }

                // Reached when no slot matches, or when TheAnswer is null, since the Equals call
                // then throws and the empty catch swallows it.
                return "";
            }
        }

        public int NoOfAnswers
        {
            get { return noOfAnswers; }
            set { noOfAnswers = value; }
        }

        public string A1
        {
            get { return answer1; }
            set { answer1 = value; }
        }

        public string A2
        {
            get { return answer2; }
            set { answer2 = value; }
        }

        public string A3
        {
            get { return answer3; }
            set { answer3 = value; }
        }

        public string A4
        {
            get { return answer4; }
            set { answer4 = value; }
        }

        public string A5
        {
            get { return answer5; }
            set { answer5 = value; }
        }

        public bool A1Swap
        {
            get { return answer1Swap; }
            set { answer1Swap = value; }
        }

        public bool A2Swap
        {
            get { return answer2Swap; }
            set { answer2Swap = value; }
        }

        public bool A3Swap
        {
            get { return answer3Swap; }
            set { answer3Swap = value; }
        }

        public bool A4Swap
        {
            get { return answer4Swap; }
            set { answer4Swap = value; }
        }

        public bool A5Swap
        {
            get { return answer5Swap; }
            set { answer5Swap = value; }
        }

        public string SwapAllow
        {
            get { return swapAllow; }
            set { swapAllow = value; }
        }
    }
}
