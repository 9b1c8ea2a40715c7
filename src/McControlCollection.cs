/*
 * A typed CollectionBase list of McControl items with an optional owning McComponent. Add and
 * Insert set each item's Parent to that owner, and Remove clears it. When there is an owner, items
 * whose exact type is McField are inserted in Common.BuildKey order.
 */
using System;
using System.Collections;




namespace SelvaRa.Scanner.Define.Objects
{
	[Serializable()]
	public class McControlCollection : CollectionBase
	{
		private McComponent nParent;
		
		public McControlCollection()
		{
		}
		
		internal McControlCollection(McComponent parent)
		{
			this.nParent = parent;
		}
		
		public McControl this[int index]
		{
			get
			{
				return List[index] as McControl;
			}
		}
		
		public McControl Add(McControl value)
		{
			if ((this.nParent != null))
			{
				value.Parent = this.nParent;
			}

			//先将域排序一下，按Page,X,Y的方式排序
			if(this.nParent!=null && value.GetType()==typeof(McField))
			{
				string valKey=Common.BuildKey(value);
				string key;
				int i=0;
				for(; i<List.Count; i++)
				{
					key=Common.BuildKey((McControl)List[i]);
					// Stops at the first key that is not less than the new one, so the field goes
					// before any equal keys; with keys "a","c", a new "b" stops at i=1 and lands
					// before "c".
					if(valKey.CompareTo(key)<=0)
						break;
				}
				if(i<List.Count)
				{
					List.Insert(i,value);
				}
				else
					List.Add(value);

				return value;
			}
			int j = List.Add(value);
			return value;
		}
		
		public void AddRange(McControl[] values)
		{
			McControl v;
			McControl[] arr1 = values;
			int i = 0;
			while (i < arr1.Length)
			{
				v = arr1[i];
				McControl c;
				c = this.Add(v);
				i++;
			}
		}
		
		public bool Contains(McControl value)
		{
			return List.Contains(value);
		}
		
		public int IndexOf(McControl value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, McControl value)
		{
			if ((this.nParent != null))
			{
				value.Parent = this.nParent;
			}
			List.Insert(index, value);
		}
		
		public void Remove(McControl value)
		{
			// Parent is cleared only when it still points at this owner; a null value throws here.
			if (this.nParent == value.Parent)
				value.Parent = null;
			List.Remove(value);
		}
	}
}
