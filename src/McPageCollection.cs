/*
 * A typed CollectionBase list of McPage items. When it is built with an owning component, Add,
 * AddRange and Insert set each page's Parent to that owner, and Remove clears Parent only if it
 * still points there.
 */
using System;
using System.Collections;



namespace SelvaRa.Scanner.Define.Objects
{
	[Serializable()]
	public class McPageCollection : CollectionBase
	{
		/// <summary>
		/// Null when the public constructor is used, in which case pages keep whatever Parent they
		/// had.
		/// </summary>
		private McComponent nParent;
		
		public McPageCollection()
		{
		}
		
		internal McPageCollection(McComponent parent)
		{
			this.nParent = parent;
		}
		
		public McPage this[int index]
		{
			get
			{
				return List[index] as McPage;
			}
		}
		
		public McPage Add(McPage value)
		{
			if ((this.nParent != null))
			{
				value.Parent = this.nParent;
			}
			int i = List.Add(value);
			return value;
		}
		
		/// <summary>
		/// Each element goes through Add, so the parent rule applies page by page.
		/// </summary>
		public void AddRange(McPage[] values)
		{
			McPage v;
			McPage[] arr1 = values;
			int i = 0;
			while (i < arr1.Length)
			{
				v = arr1[i];
				McPage c;
				c = this.Add(v);
				i++;
			}
		}
		
		public bool Contains(McPage value)
		{
			return List.Contains(value);
		}
		
		public int IndexOf(McPage value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, McPage value)
		{
			if ((this.nParent != null))
			{
				value.Parent = this.nParent;
			}
			List.Insert(index, value);
		}
		
		public void Remove(McPage value)
		{
			if (this.nParent == value.Parent)
			{
				value.Parent = null;
			}
			List.Remove(value);
		}
	}
}
