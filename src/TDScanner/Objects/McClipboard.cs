/*
 * A storable holder for a collection of designer controls, created empty. The Stored attribute
 * marks the collection for storage as an entity.
 */
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
	public class McClipboard:Atom
	{
		private McControlCollection controls;
	
		public McClipboard()
		{
			this.controls=new McControlCollection();
		}

		[Stored(StoredModes.Entity)]
		public McControlCollection Controls
		{
			get
			{
				return this.controls;
			}
		}
	}
}
