/*
 * Holds a data field and an expression, set once by the constructor and read through read-only
 * properties.
 */
namespace SelvaRa.Scanner.Define.Objects
{
	internal class McDragData
	{
		private string dataField;
		private string expression;

		public McDragData(string dataField, string expression)
		{
			this.dataField=string.Empty;
			this.expression=string.Empty;

			this.dataField=dataField;
			this.expression=expression;
		}

		public string DataField
		{
			get 
			{
				return dataField;
			}
		}
		public string Expression
		{
			get
			{
				return expression;
			}
		}

	}
}
