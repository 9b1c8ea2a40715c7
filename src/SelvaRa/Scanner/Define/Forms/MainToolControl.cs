namespace SelvaRa.Scanner.Define.Forms
{
	#region Using 

    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;	

	#endregion
	#region MainToolArgs Class

    /// <summary>
    /// Bag of flags passed to UpdateTool. Every flag starts false, so a caller sets only the parts
    /// that need refreshing and a tool acts only on the flags that are true.
    /// </summary>
    public class MainToolArgs
    {
        private bool updateView;
        private bool updateActions;
        private bool updateScrolls;
        private bool updateErrorList;
        private bool documentChanged;
        private bool init;
        private bool selectionChange;
        
        /// <summary>
        /// Конструктор класса MainToolArgs
        /// </summary>
        public MainToolArgs()
        {
            this.updateErrorList = false;
            this.documentChanged = false;
            this.selectionChange = false;
            this.updateView = false;
            this.updateActions = false;
            this.updateScrolls = false;
            this.init = false;
        }

        /// <summary>
        /// Возвращает и задает значение, указывающее,
        /// изменился ли документ.
        /// </summary>
        public bool DocumentChanged
        {
            get { return this.documentChanged; }
            set { this.documentChanged = value; }
        }

        /// <summary>
        /// Возвращает и задает значение, указывающее,
        /// требуется ли инициализация инструмента.
        /// </summary>
        public bool Init
        {
            get { return this.init; }
            set { this.init = value; }
        }

        /// <summary>
        /// Возвращает и задает значение, указывающее,
        /// изменился ли выбор элементов в документе.
        /// </summary>
        public bool SelectionChange
        {
            get { return this.selectionChange; }
            set { this.selectionChange = value; }
        }

        /// <summary>
        /// Возвращает и задает условие обновления действий MainToolControl
        /// </summary>
        public bool UpdateActions
        {
            get { return this.updateActions; }
            set { this.updateActions = value; }
        }

        /// <summary>
        /// Возвращает и задает условие обновления списка ошибок в MainToolControl
        /// </summary>
        public bool UpdateErrorList
        {
            get { return this.updateErrorList; }
            set { this.updateErrorList = value; }
        }

        /// <summary>
        /// Возвращает и задает условие обновления прокрутки MainToolControl
        /// </summary>
        public bool UpdateScrolls
        {
            get { return this.updateScrolls; }
            set { this.updateScrolls = value; }
        }

        /// <summary>
        /// Возвращает и задает условие обновления отображения MainToolControl
        /// </summary>
        public bool UpdateView
        {
            get { return this.updateView; }
            set { this.updateView = value; }
        }
    }
	#endregion
	#region MainToolControl Class

	/// <summary>
	/// Keeps this base control out of the designer toolbox; concrete tools derive from it.
	/// </summary>
	[ToolboxItem(false)] 
    public class MainToolControl : UserControl, IMainTool
    {
        //Поля
        private Container components = null;
        /// <summary>
        /// Each entry is an object[] of { action name, bound control }, so InternalUnbindControls
        /// can undo exactly what BindControl did.
        /// </summary>
        private ArrayList bindings;
        private McDesigner _designer;

        /// <summary>
        /// Конструктор MainToolControl
        /// </summary>
        public MainToolControl()
        {
            this.components = null;
            this.bindings = new ArrayList();
            this.InitializeComponent();
        }

        /// <summary>
        /// Возвращает и задает McDesigner для данного инструмента.
        /// </summary>
        [DefaultValue((string)null)]
        public virtual McDesigner Designer
        {
            get
            {
                return this._designer;
            }
            set
            {
                // Assigning the same designer again returns here, so the tool is not re-registered
                // and its controls are not unbound and rebound.
                if ((object)this._designer == (object)value)
                {
                    return;
                }
                // Detaching happens while _designer still points at the old designer:
                // InternalUnbindControls reads this.Designer and would skip unbinding if the field
                // were already replaced.
                if (this._designer != null)
                {
                    this._designer.Tools.Remove(this);
                }
                if (this._designer != null)
                {
                    this.InternalUnbindControls();
                }
                // Attaching mirrors detaching in reverse order. The tool joins the new designer's
                // Tools first, then rebinds its controls against the new designer's Actions.
                this._designer = value;
                if (this._designer != null)
                {
                    this._designer.Tools.Add(this);
                }
                // Bindings are rebuilt from scratch through BindControls each time a non-null
                // designer is set.
                if (this._designer != null)
                {
                    this.InternalBindControls();
                }
            }
        }

        /// <summary>
        /// Связывает инструмент с элементом управления.
        /// </summary>
        protected void BindControl(string actionName, object control)
        {
            // Without a designer there is no Actions table, so the call is dropped and nothing is
            // recorded for later unbinding.
            if (this.Designer == null)
            {
                return;
            }
            object[] bin = { actionName, control };
            // The pair is recorded before binding so that the same action name and control can be
            // passed to UnbindControl later.
            int b = this.bindings.Add(bin);
            this.Designer.Actions[actionName].BindControl(control);
        }

        /// <summary>
        /// Связывает инструмент с внешними элементами управления.
        /// </summary>
        protected virtual void BindControls()
        {
        }

        /// <summary>
        /// Освобождает все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                // Clearing the designer goes through the property setter, which removes this tool
                // from the designer's Tools and unbinds its controls.
                this.Designer = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// Внутренняя функция связывает инструмент с внешними элементами управления.
        /// </summary>
        protected void InternalBindControls()
        {
            // Stale pairs from a previous designer are dropped before the override re-registers
            // its controls through BindControl.
            this.bindings.Clear();
            this.BindControls();
        }

        /// <summary>
        /// Отменяет внутреннии связи с инструментом.
        /// </summary>
        protected void InternalUnbindControls()
        {
            // Unbinding needs the designer whose Actions hold the bindings, so the Designer setter
            // calls this before replacing the field.
            if (this.Designer != null)
            {
                foreach (object[] bin in this.bindings)
                {
                    string actionName = (string)bin[0];
                    this.Designer.Actions[actionName].UnbindControl(bin[1]);
                    this.bindings.Remove(0);
                }
                this.UnbindControls();
            }
        }

        /// <summary>
        /// Отображает заданный текст на строке состояния.
        /// </summary>
        public virtual void SetStatusText(string text)
        {
        }

        /// <summary>
        /// Отвязывает инструмент от внешних элементов управления.
        /// </summary>
        protected virtual void UnbindControls()
        {
        }

        /// <summary>
        /// Обновляет выбранные параметры инструмента.
        /// </summary>
        public virtual void UpdateTool(MainToolArgs args)
        {
        }
    }
    #endregion
}
