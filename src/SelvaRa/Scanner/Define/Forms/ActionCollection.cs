using System;
using System.Collections;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Represents a collection of Actions.
    /// </summary>
    public class ActionCollection : CollectionBase
    {
        private Hashtable local_texts;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionCollection"/> class.
        /// </summary>
        public ActionCollection()
        {
            this.local_texts = new Hashtable();
        }

        /// <summary>
        /// Action find.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Action this[string name]
        {
            get
            {
                foreach (Action action in this)
                    if (action.Name == name)
                        return action;

                return null;
            }
        }

        /// <summary>
        /// Gets an Action of the collection specified by index.
        /// </summary>
        public Action this[int index]
        {
            get { return List[index] as Action; }
        }
		
		/// <summary>
		/// Adds an Action with to the collection.
		/// </summary>
		/// <param name="value">The Action instance to add in the collection.</param>
		public Action Add(Action value)
		{
			int index = List.Add(value);
			return value;
		}
		
		/// <summary>
		/// Adds an array of Actions to the collection.
		/// </summary>
		/// <param name="values">An Action array containing the objects to add to the collection.</param>
		public void AddRange(Action[] values)
		
		{
			foreach (Action value in values)
			{
				Action flag1 = Add(value);
			}
		}
		
		/// <summary>
		/// Indicates whether the collection contains the specified Action.
		/// </summary>
		/// <param name="value">The Action instance to find in the collection.</param>
	    public bool Contains(Action value)
	    {
		    return List.Contains(value);
	    }
		
		/// <summary>
		/// Searches for the specified Action.
		/// </summary>
		/// <param name="value">The Action instance to find in the collection.</param>
		public int IndexOf(Action value)
		{
			return List.IndexOf(value);
		}

        void AddLocalTexts()
        {
            foreach (Action a in this)
            {
                local_texts.Add(a.Name, a.Text);
                local_texts.Add(a.Name + "-Tooltip", a.ToolTip);
            }
        }
		/// <summary>
		/// Inserts the specified Action into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index where the Action should be inserted.</param>
		/// <param name="value">The Action instance to insert in the collection.</param>
		public void Insert(int index, Action value)
		{
			
			List.Insert(index, value);
		}

        /// <summary>
        /// Localizes the texts and tooltips of the actions.
        /// </summary>
        /// <param name="section"></param>
        public void Localize(string section)
        {
            if (local_texts.Count == 0)
                AddLocalTexts();

            foreach (Action a in this)
            {
                a.Text = SelvaRa.Scanner.Tools.LocalizationManager.GetString(section, a.Name + "-Text", (string)local_texts[a.Name], true);
                a.ToolTip = SelvaRa.Scanner.Tools.LocalizationManager.GetString(section, a.Name + "-Tooltip", (string)local_texts[a.Name + "-Tooltip"], true);
            }
        }

        /// <summary>
        /// Removes the specified Action from the collection.
        /// </summary>
        /// <param name="value">The Action instance to remove from the collection.</param>
        public void Remove(Action value)
        {
            List.Remove(value);
        }
    }
}
