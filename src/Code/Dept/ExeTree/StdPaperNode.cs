namespace SelvaRa.TreeHelper
{	
	/// <summary>
	/// Holds three ID and description string pairs, for header, footer and template, which both
	/// paper node types below inherit. Each property reads and writes its field directly with no
	/// checks, so a value stays null until it is assigned.
	/// </summary>
	public class EPaperNode : BaseNode
	{
		private string header_ID;
		private string header_Descr;
		private string footer_ID;
		private string footer_Descr;
		private string template_ID;
		private string template_Descr;

		public string HeaderID
		{
			get
			{
				return header_ID;
			}
			set
			{
				header_ID = value;
			}
		}
		public string HeaderDescr
		{
			get
			{
				return header_Descr;
			}
			set
			{
				header_Descr = value;
			}
		}

		public string FooterID
		{
			get
			{
				return footer_ID;
			}
			set
			{
				footer_ID = value;
			}
		}
		public string FooterDescr
		{
			get
			{
				return footer_Descr;
			}
			set
			{
				footer_Descr = value;
			}
		}

		public string TemplateID
		{
			get
			{
				return template_ID;
			}
			set
			{
				template_ID = value;
			}
		}
		public string TemplateDescr
		{
			get
			{
				return template_Descr;
			}
			set
			{
				template_Descr = value;
			}
		}
	}

	/// <summary>
	/// Adds sample paper and execution details to the inherited header, footer and template pairs.
	/// </summary>
	public class StdPaperNode : EPaperNode
	{
		private string sample_paper_id;
		private string sample_paper_nbr;
		/// <summary>
		/// Dates, times and counts are kept as plain strings. Nothing converts or validates them,
		/// so any parsing or range check falls to the caller.
		/// </summary>
		private string exec_date;
		private string exec_time;
		private string exec_time_amt;
		private string noOfQuestions;
		private string noOfAnswers;

		public string SamplePaperID
		{
			get
			{
				return sample_paper_id;
			}
			set
			{
				sample_paper_id = value;
			}
		}

		public string SamplePaperNbr
		{
			get
			{
				return sample_paper_nbr;
			}
			set
			{
				sample_paper_nbr = value;
			}
		}
		
		public string ExecDate
		{
			get
			{
				return exec_date;
			}
			set
			{
				exec_date = value;
			}
		}

		public string ExecTime
		{
			get
			{
				return exec_time;
			}
			set
			{
				exec_time = value;
			}
		}

		public string ExecTimeAmt
		{
			get
			{
				return exec_time_amt;
			}
			set
			{
				exec_time_amt = value;
			}
		}
		
		public string NoOfQuestions
		{
			get
			{
				return noOfQuestions;
			}
			set
			{
				noOfQuestions = value;
			}
		}
		public string NoOfAnswers
		{
			get
			{
				return noOfAnswers;
			}
			set
			{
				noOfAnswers = value;
			}
		}

	}
	/// <summary>
	/// Adds a standard paper ID and description to the inherited pairs. The constructor sets
	/// nothing, so these stay null until the setters fill them.
	/// </summary>
	public class SwapPaperNode : EPaperNode
	{
		private string std_paper_id;
		private string std_paper_descr;

		public SwapPaperNode()
		{

		}

		public string StdPaperID
		{
			get
			{
				return std_paper_id;
			}
			set
			{
				std_paper_id = value;
			}
		}
		public string StdPaperDescr
		{
			get
			{
				return std_paper_descr;
			}
			set
			{
				std_paper_descr = value;
			}
		}

	}
}
