using System;
using System.Collections;
using System.Windows.Forms;

using SelvaRa.Scanner.Define.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Represents a collection of IMainTools.
    /// </summary>
    public class IMainToolCollection : CollectionBase
    {
        /// <summary>
        /// Initializes a new instance of the IMainToolCollection.
        /// </summary>
		public IMainToolCollection()
		{
		}
		
		/// <summary>
		/// Adds an array of IMainTools to the collection.
		/// </summary>
		/// <param name="values">An IMainTool array containing the objects to add to the collection.</param>
		public void Add(IMainTool[] values)
		
		{
			foreach (IMainTool value in values)
			{
				IMainTool flag1 = Add(value);
			}
		}

		/// <summary>
		/// Adds an IMainTool with to the collection.
		/// </summary>
		/// <param name="value">The IMainTool instance to add in the collection.</param>
		public IMainTool Add(IMainTool value)
		{
			int index = List.Add(value);
			return value;
		}
				
		/// <summary>
		/// Gets or sets an IMainTool with to the collection specified by index.
		/// </summary>
        public IMainTool this[int index]
        {
            get { return List[index] as IMainTool; }
            set { List[index] = (object)value; }
        }
			
		/// <summary>
		/// Indicates whether the collection contains the specified IMainTool.
		/// </summary>
		/// <param name="value">The IMainTool instance to find in the collection.</param>
	    public bool Contains(IMainTool value)
	    {
		    return List.Contains(value);
	    }
		
		/// <summary>
		/// Searches for the specified IMainTool.
		/// </summary>
		/// <param name="value">The IMainTool instance to find in the collection.</param>
		public int IndexOf(IMainTool value)
		{
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// Inserts the specified IMainTool into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index where the IMainTool should be inserted.</param>
		/// <param name="value">The IMainTool instance to insert in the collection.</param>
		public void Insert(int index, IMainTool value)
		{
			
			List.Insert(index, value);
		}
				
		/// <summary>
		/// Removes the specified IMainTool from the collection.
		/// </summary>
		/// <param name="value">The IMainTool instance to remove from the collection.</param>
		public void Remove(IMainTool value)
		{
			List.Remove(value);
		}
    }
}
