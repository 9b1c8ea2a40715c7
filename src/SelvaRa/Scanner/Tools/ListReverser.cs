/*
 * Enumerates an IList from its last item to its first, reading the list in place. The enumerator
 * starts one past the end. Each MoveNext steps back and returns false once it passes index 0, and
 * Current throws before the first MoveNext or after the end.
 */
#region Using Directives

using System;
using System.Collections;

#endregion

namespace SelvaRa.Scanner.Tools
{
	internal class ListReverser: IEnumerable
	{
		private IList ItsList = null ; //collection in which items are stored


		////Ctors	
		internal ListReverser(IList itsList)
		{
			ItsList = itsList ;
		}
		//// Methods
		public virtual IEnumerator GetEnumerator()
		{
			return new Enumerator(ItsList);
		}
		[Serializable()]   
		private sealed class Enumerator : IEnumerator, ICloneable
		{
			private int Index;
			private IList ItsList;  


			internal Enumerator(IList itsList)
			{
				ItsList = itsList ;
				Index = itsList.Count ;
			}

			public Object Clone()
			{
				// Shallow copy: the clone keeps its own index but shares the same list.
				return MemberwiseClone();
			}

			public bool MoveNext()
			{
				if (Index >= 0)
				{	Index-- ;   // go to the previous element
					return (Index >= 0) ;
				}

				return false ;
			}

			public void Reset()
			{
				Index = ItsList.Count ;
			}

			public Object Current 
			{
				get 
				{
					if (Index >= ItsList.Count)
					{
						throw new InvalidOperationException(
							"InvalidOperation_EnumNotStarted");
					}
					
					if (Index < 0)
					{
						throw new InvalidOperationException(
							"InvalidOperation_EnumEnded");
					}
				
					return ItsList[Index] ;                
				}            
			}        
		}
	}
}
