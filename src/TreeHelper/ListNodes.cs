namespace SelvaRa.TreeHelper
{
    /// <summary>
    /// Loại câu hỏi trên cây: câu đơn, câu nhóm (câu mẹ), câu con
    /// </summary>
    public enum QuestionType
    {
        qtSingle,
        qtCombo,
        qtChild
    }

    /// <summary>
    /// Nút kỳ thi (Exam)
    /// </summary>
    public class ExamNode : BaseNode
    {
        public ExamNode()
        {
        }
    }

    /// <summary>
    /// Nút môn thi (Subject)
    /// </summary>
    public class SubjectNode : BaseNode
    {
        private string _NoOfQuestion;

        public string NoOfQuestion
        {
            get { return _NoOfQuestion; }
            set { _NoOfQuestion = value; }
        }

        public SubjectNode()
        {
        }
    }

    /// <summary>
    /// Nút Header/Footer (HFFT)
    /// </summary>
    public class HfftNode : BaseNode
    {
        public bool IsHeader;

        public HfftNode()
        {
        }
    }

    /// <summary>
    /// Nút trang mẫu (PrintTemplate)
    /// </summary>
    public class TemplateNode : BaseNode
    {
        public TemplateNode()
        {
        }
    }
}
