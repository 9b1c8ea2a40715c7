namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Link between an Action and a control (menu item, toolbar button) that runs it and shows its state.
    /// </summary>
    public abstract class ActionBind
    {
        private object component;
        private Action action;

        public object Component
        {
            get { return component; }
        }

        public Action Action
        {
            get { return action; }
        }

        protected void SetComponent(object component)
        {
            this.component = component;
        }

        internal void SetAction(Action action)
        {
            if (this.action != null)
                Unbind();
            this.action = action;
            if (this.action != null)
                Bind();
        }

        /// <summary>
        /// Hooks the control's events.
        /// </summary>
        protected abstract void Bind();

        /// <summary>
        /// Unhooks the control's events.
        /// </summary>
        protected abstract void Unbind();

        /// <summary>
        /// Shows the state of the action (text, enabled, checked...) on the control.
        /// </summary>
        public abstract void Update();
    }
}
