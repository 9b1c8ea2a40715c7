/*
 * Holds the state of one command (text, tooltip, shortcut, enabled, visible, checked) and copies
 * that state onto every menu item or toolbar button bound to it. Bind stores an ActionBind and
 * attaches it through SetAction. Setters that change Checked, Enabled, Text, ToolTip or Visible
 * call UpdateBindings, which makes each bind copy the state onto its control. A click on a bound
 * control calls ExecuteAction, which raises Executing and then raises Execute unless a handler
 * marked the call handled. The two private bind classes adapt MenuItem and ToolBarButton to this
 * flow.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
    public class Action
    {
        private bool enabled = true;
        private bool visible = true;
        private string name = String.Empty;
        private string text = String.Empty;
        private string toolTip = String.Empty;
        private bool showTextInToolBar = false;
        /// <summary>
        /// The ActionBind objects currently attached. Every refresh goes through this list in
        /// insertion order.
        /// </summary>
        private ArrayList bindings = new ArrayList();

        private bool ischecked = false;
        Shortcut shortcut = Shortcut.None;

        public delegate void ExecutingEventHandler(object sender, ExecutingEventArgs e);
        public event EventHandler Execute;
        public event ExecutingEventHandler Executing;


        /// <summary>
        /// The action is registered in the collection before its fields are assigned, so a name
        /// lookup in the collection can only match it once this constructor has finished.
        /// </summary>
        public Action(ActionCollection collection,
                        string name,
                        string text,
                        string toolTip,
                        bool showTextInToolBar,
                        EventHandler execute,
                        Shortcut shortcut)
        {
            Action action = collection.Add(this);
            this.name = name;
            this.text = text;
            this.toolTip = toolTip;
            this.showTextInToolBar = showTextInToolBar;
            this.Execute += execute;
            this.shortcut = shortcut;
        }

        public Action(ActionCollection collection,
                        string name,
                        string text,
                        string toolTip,
                        bool showTextInToolBar,
                        EventHandler execute)
            : this(collection, name, text, toolTip, showTextInToolBar, execute, Shortcut.None)
        {
        }

        /// <summary>
        /// Used by designer.
        /// </summary>
        public Action()
        {
            name = String.Empty;
            text = String.Empty;
            toolTip = String.Empty;
            showTextInToolBar = false;
            enabled = true;
            visible = true;
            ischecked = false;
            shortcut = Shortcut.None;
        }


        #region IAction Members

        /// <summary>
        /// Like Enabled, Text, ToolTip and Visible, this setter refreshes all bindings only when
        /// the value actually changes; assigning the same value does nothing.
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.ischecked;
            }
            set
            {
                if (this.ischecked != value)
                {
                    this.ischecked = value;
                    UpdateBindings();
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    UpdateBindings();
                }
            }
        }

        /// <summary>
        /// The setters for Name, Shortcut and ShowTextInToolBar do not call UpdateBindings. Bound
        /// controls therefore show a new value only after another property changes or a new Bind
        /// occurs.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public Shortcut Shortcut
        {
            get
            {
                return this.shortcut;
            }
            set
            {
                this.shortcut = value;
            }
        }

        public bool ShowTextInToolBar
        {
            get
            {
                return this.showTextInToolBar;
            }
            set
            {
                this.showTextInToolBar = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    UpdateBindings();
                }
            }
        }

        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                if (this.toolTip != value)
                {
                    this.toolTip = value;
                    UpdateBindings();
                }
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if (this.visible != value)
                {
                    this.visible = value;
                    UpdateBindings();
                }
            }
        }

        /// <summary>
        /// Stores the bind, gives it this action and then refreshes, so the new control shows the
        /// current state at once. The returned index is not used.
        /// </summary>
        public void Bind(ActionBind bind)
        {
            int index = bindings.Add(bind);
            bind.SetAction(this);
            UpdateBindings();
        }


		/// <summary>
		/// Wraps a ToolBarButton or MenuItem in the matching private bind. Any other object throws
		/// ArgumentException, so other control types must go through Bind with their own
		/// ActionBind.
		/// </summary>
		public void BindControl(object control)
		{
            if (control is ToolBarButton)
                this.Bind(new ActionToolBarButtonBind((ToolBarButton)control));
            else if (control is MenuItem)
                this.Bind(new ActionMenuItemBind((MenuItem)control));
            else
                throw new ArgumentException("Object should be cast to ToolBarButton or MenuItem\nPlease use Bind function.");
            
		}

        /// <summary>
        /// A fresh ExecutingEventArgs goes to the Executing subscribers, and if any of them sets
        /// Handled, Execute is skipped. With no Executing subscribers, Execute runs whenever it has
        /// handlers.
        /// </summary>
        public void ExecuteAction()
        {
            ExecutingEventArgs e = new ExecutingEventArgs();
            if (this.Executing != null)
                this.Executing(this, e);

            if (this.Execute != null && !e.Handled)
                this.Execute(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Compares each bind's Component with the control by reference and returns the first
        /// match, or null when none matches.
        /// </summary>
        private ActionBind BindingByControl(object control)
        {
            foreach (ActionBind ab in bindings)
                if (ab.Component == control)
                    return ab;

            return null;
        }


        /// <summary>
        /// Formats a Shortcut name for display by inserting a plus after a leading Ctrl or Alt. For
        /// example, CtrlS becomes Ctrl+S and AltF4 becomes Alt+F4, while names such as F5 are
        /// returned as they are.
        /// </summary>
        private string ShortcutToStr(Shortcut sc)
        {

            string s = sc.ToString();
            if (s.StartsWith("Ctrl"))
                return s.Insert(4, "+");
            else if (s.StartsWith("Alt"))
                return s.Insert(3, "+");
            else
                return s;
        }

        /// <summary>
        /// Detaches the bind before removing it, then refreshes the binds that remain.
        /// </summary>
        public void Unbind(ActionBind bind)
        {
            bind.SetAction(null);
            bindings.Remove(bind);
            UpdateBindings();
        }

        /// <summary>
        /// Detaches every bind and empties the list without calling UpdateBindings, so the controls
        /// keep the state they last showed.
        /// </summary>
        public void Unbind()
        {
            foreach (ActionBind ab in bindings)
            {
                ab.SetAction(null);
            }

            bindings.Clear();
        }

        /// <summary>
        /// Does nothing when the control was never bound.
        /// </summary>
        public void UnbindControl(object control)
        {
            ActionBind ab = BindingByControl(control);
            if (ab != null)
                Unbind(ab);
        }


        void UpdateBindings()
        {
            foreach (ActionBind ab in bindings)
            {
                ab.Update();
            }
        }


        /// <summary>
        /// Runs the action on the menu item's Click event and copies Text, Visible, Enabled,
        /// Checked and Shortcut onto the item. ToolTip and ShowTextInToolBar are not used for menu
        /// items.
        /// </summary>
        private class ActionMenuItemBind : ActionBind
        {
            public ActionMenuItemBind(MenuItem menuItem)
            {
                this.SetComponent(menuItem);
            }

            private MenuItem MenuItem
            {
                get { return this.Component as MenuItem; }
            }


            protected override void Bind()
            {
                // Bind and Unbind build equal delegates from the same instance method, so the -=
                // in Unbind removes exactly the handler added here.
                MenuItem.Click += new EventHandler(menuItemButton_Click);
            }

            void menuItemButton_Click(object sender, EventArgs e)
            {
                if (Action != null)
                    Action.ExecuteAction();
            }

            protected override void Unbind()
            {
                MenuItem.Click -= new EventHandler(menuItemButton_Click);
            }

            public override void Update()
            {
                if (Action == null)
                    return;

                MenuItem menuItem = MenuItem;
                // An exception from any assignment is swallowed, and the assignments after it are
                // skipped for this update.
                try
                {
                    menuItem.Text = Action.Text;
                    menuItem.Visible = Action.Visible;
                    menuItem.Enabled = Action.Enabled;
                    menuItem.Checked = Action.Checked;
                    menuItem.Shortcut = Action.Shortcut;
                }
                catch { }
            }
        }

        /// <summary>
        /// ToolBarButton has no click event of its own, so this bind listens to the parent
        /// ToolBar's ButtonClick and reacts only when e.Button is this button.
        /// </summary>
        private class ActionToolBarButtonBind : ActionBind
        {
            public ActionToolBarButtonBind(ToolBarButton toolBarButton)
            {
                this.SetComponent(toolBarButton);

            }

            private ToolBarButton ToolBarButton
            {
                get { return this.Component as ToolBarButton; }
            }

            protected override void Bind()
            {
                // The button must already belong to a ToolBar when Bind runs, because Parent is
                // dereferenced here.
                ToolBarButton.Parent.ButtonClick += new ToolBarButtonClickEventHandler(toolbarButton_Click);
            }

            private void toolbarButton_Click(object sender, ToolBarButtonClickEventArgs e)
            {
                if (ToolBarButton == e.Button && Action != null)
                    Action.ExecuteAction();
            }

            protected override void Unbind()
            {
                ToolBarButton.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(toolbarButton_Click);
            }

            public override void Update()
            {
                if (Action == null)
                    return;

                ToolBarButton toolBarButton = ToolBarButton;
                toolBarButton.Pushed = Action.Checked;
                toolBarButton.Visible = Action.Visible;
                toolBarButton.Enabled = Action.Enabled;
                toolBarButton.ToolTipText = Action.ToolTip;

                // Text is copied only when ShowTextInToolBar is set; otherwise the button keeps
                // the text it already had.
                if (Action.ShowTextInToolBar)
                    toolBarButton.Text = Action.Text;

                toolBarButton.ToolTipText = Action.ToolTip;

                // The formatted shortcut is appended to the tooltip. For example, a tooltip of
                // Save with CtrlS shows as Save Ctrl+S.
                if (Action.Shortcut != Shortcut.None)
                    toolBarButton.ToolTipText += " " + Action.ShortcutToStr(Action.Shortcut);
            }
        }
    }
}
