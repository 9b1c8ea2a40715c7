/*
 * Tracks which controls are selected, keeping them in an ordered collection whose last element is
 * treated as the main control. A separate slot holds one selected object that is not a control and
 * is cleared whenever a control is added. Most mutators raise Changed after altering the
 * collection; AddRange uses the _notfireevents flag so that the events from the individual Add
 * calls collapse into one. Derived views (MainSelection, SelectedObjects, SelectionBounds) are
 * recomputed on every access. The same class also hit-tests resize handles and moves the main
 * control's siblings together.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	#region Using

    using System;
    using SelvaRa.Scanner.Define.Objects;
    using SelvaRa.Scanner.Tools.GraphicTools;	

	#endregion
	#region SelectionGroup Class

    public class SelectionGroup
    {
        #region Classes

        #region Fields

        /// <summary>
        /// When true, Add skips raising Changed; only AddRange sets it, and only for the duration
        /// of its loop.
        /// </summary>
        private bool _notfireevents;
        private EventHandler _selected;
        /// <summary>
        /// Holds a selected object that is not an McControl; SelectedObject falls back to it only
        /// while _selection is empty.
        /// </summary>
        private object _singleobject;
        /// <summary>
        /// Order matters: the last element is Main, and Next and Prev rotate this order to change
        /// it.
        /// </summary>
        private McControlCollection _selection;

        #endregion
        #region Constructor

        public SelectionGroup()
        {
            this._selection = new McControlCollection();
            this._singleobject = null;
            this._notfireevents = false;
        }

        #endregion
        #region Events

        public event EventHandler Changed
        {
            add { this._selected += value; }
            remove { this._selected -= value; }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Находит, является ли группа выделения пустой.
        /// </summary>
        public bool IsEmpty
        {
            get { return (this._selection.Count == 0); }
        }

        /// <summary>
        /// Находит, содержит ли группа выделения только один объект.
        /// </summary>
        public bool IsSingle
        {
            get { return (this._selection.Count == 1); }
        }

        /// <summary>
        /// Находит главный объект группы выделения.
        /// </summary>
        public McControl Main
        {
            get
            {
                if (this._selection.Count == 0)
                {
                    return null;
                }
                else
                {
                    // The main control is by convention the most recently appended one, so the
                    // getter reads the last index.
                    return this._selection[this._selection.Count - 1];
                }
            }
            set
            {
                // An already selected control is moved to the end to make it main without
                // duplicating it; e.g. [A,B,C] with value A becomes [B,C,A].
                if (this._selection.Contains(value))
                {
                    this._selection.Remove(value);
                    this._selection.Add(value);
                }
                else
                {
                    this.Add(value);
                }

                this.RaiseSelectedChanged();
            }
        }

        public McControlCollection MainSelection
        {
            get
            {
                // A fresh collection is built on each call, so callers may modify it without
                // touching the selection.
                McControlCollection parentCollection = new McControlCollection();

                McControl main = this.Main;
                if (main != null)
                {
                    foreach (McControl control in this._selection)
                    {
                        // Parents are compared by reference, and main always matches itself, so
                        // the result is never empty when anything is selected; e.g. main A and B
                        // under parent P plus C under Q yields A and B in selection order.
                        if ((object)main.Parent == (object)control.Parent)
                        {
                            parentCollection.Add(control);
                        }
                    }
                }

                return parentCollection;
            }
        }

        /// <summary>
        /// Находит текущий объект, определенный как SelectedObject.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                if (this.Main == null)
                {
                    // Only reached when nothing is selected, since Main is null only for an empty
                    // selection.
                    return this._singleobject;
                }
                else
                {
                    return this.Main;
                }
            }
            set
            {
                if (value is McControl)
                {
                    // A control replaces the whole selection as its single member; any other
                    // value, null included, empties the selection and is kept in _singleobject.
                    this.Select(value as McControl);
                }
                else
                {
                    this.Clear();
                    this._singleobject = value;
                }
            }
        }

        /// <summary>
        /// Находит все объекты, определенные как SelectedObjects.
        /// </summary>
        public object[] SelectedObjects
        {
            get
            {
                // MainSelection is non-empty whenever _selection is, so the two fallback branches
                // below only run on an empty selection and then reflect _singleobject.
                if (this.MainSelection.Count > 0)
                {
                    object[] selection = new object[this.MainSelection.Count];
                    int i = 0;
                    foreach (McControl control in this.MainSelection)
                    {
                        selection[i++] = control;
                    }
                    return selection;
                }
                else if (this.SelectedObject == null)
                {
                    return new object[] { };
                }
                else
                {
                    return new object[] { this.SelectedObject };
                }
            }
        }

        /// <summary>
        /// Находит коллекцию выбранных объектов.
        /// </summary>
        public McControlCollection Selection
        {
            get { return this._selection; }
        }

        /// <summary>
        /// Возвращает размеры прямоугольника, охватывающего все текущее выделение.
        /// </summary>
        public VectorRect SelectionBounds
        {
            get
            {
                if (this.Selection.Count == 0)
                {
                    return new VectorRect(0, 0, 0, 0);
                }
                else
                {
                    // Seeding with Main's bounds avoids unioning with a zero rectangle at the
                    // origin, which would stretch the result to (0,0); e.g. (0,0,10,10) and
                    // (20,5,5,5) unite to (0,0,25,10).
                    VectorRect rect = this.Main.PageBounds;
                    foreach (McControl control in this.Selection)
                    {
                        rect = rect | control.PageBounds;
                    }

                    return rect;
                }
            }
        }

        /// <summary>
        /// Возвращает единственный выделенный объект или null, если выделен не один объект.
        /// </summary>
        public McControl Single
        {
            get
            {
                if (this._selection.Count != 1)
                {
                    return null;
                }
                else
                {
                    // With exactly one element this is also the control Main returns.
                    return this._selection[0];
                }
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Добавляет элемент управления для выделения.
        /// </summary>
        public void Add(McControl control)
        {
            // Duplicates are ignored, so re-adding an existing control neither reorders it nor
            // raises Changed.
            if (!this._selection.Contains(control))
            {
                this._selection.Add(control);
                this._singleobject = null;
                if (!this._notfireevents)
                {
                    this.RaiseSelectedChanged();
                }
            }
        }

        /// <summary>
        /// Добавляет несколько элементов управления для выделения.
        /// </summary>
        public void AddRange(McControl[] controls)
        {
            // Events are suppressed per item so listeners see one Changed for the whole batch; it
            // fires even if every control was already selected.
            this._notfireevents = true;
            foreach (McControl c in controls)
            {
                this.Add(c);
            }
            this._notfireevents = false;

            this.RaiseSelectedChanged();
        }

        /// <summary>
        /// Очищает коллекцию выделенных объектов.
        /// </summary>
        public void Clear()
        {
            // On an already empty selection nothing happens, so _singleobject is left untouched
            // and no event fires.
            if (!this.IsEmpty)
            {
                this._selection.Clear();
                this._singleobject = null;

                this.RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Проверяет, попадает ли точка на маркер изменения размера одного из выделенных объектов.
        /// </summary>
        internal bool IsControllerPoint(Vector dest, out McControl control, out DragMode mode, float rad)
        {
            // Controls are tested in selection order and the first handle hit wins; McPage items
            // are skipped, so pages never expose resize handles.
            foreach (McControl c in this._selection)
            {
                if (!(c is McPage))
                {
                    VectorRect rect = c.PageBounds;
                    Vector p;
                    // Handles are tried bottom-right, bottom, bottom-left, right, left, top-right,
                    // top, top-left; when handles overlap on a tiny rectangle the earlier one
                    // wins, e.g. width 4, rad 4, dest 3 units right of the left edge on the bottom
                    // line hits ReSizeBR before ReSizeB.
                    p = rect.BottomRight;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeBR;
                        return true;
                    }

                    p = rect.BottomCenter;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeB;
                        return true;
                    }

                    p = rect.BottomLeft;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeBL;
                        return true;
                    }

                    p = rect.RightCenter;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeR;
                        return true;
                    }

                    p = rect.LeftCenter;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeL;
                        return true;
                    }

                    p = rect.TopRight;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeTR;
                        return true;
                    }

                    p = rect.TopCenter;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeT;
                        return true;
                    }

                    p = rect.TopLeft;
                    if (this.IsEqualDistance(p, dest, rad))
                    {
                        control = c;
                        mode = DragMode.ReSizeTL;
                        return true;
                    }
                }
            }
            // The out parameters must be assigned on every path, so a miss reports DragMode.None
            // and a null control.
            mode = DragMode.None;
            control = null;
            return false;
        }

        /// <summary>
        /// Перемещает все выбранные объекты.
        /// </summary>
        /// <param name="mainPosition">Новое положение главного объекта.</param>
        public void Move(Vector mainPosition)
        {
            // Main must exist, since its Location is read here. The offset is taken from the main
            // control and applied to it and its same-parent siblings; e.g. main at (10,10) moved
            // to (15,12) gives delta (5,2), so a sibling at (30,40) goes to (35,42).
            Vector delta = mainPosition - this.Main.Location;
            foreach (McControl control in this.MainSelection)
            {
                control.Location = control.Location + delta;
            }
        }

        /// <summary>
        /// Выбирает следующий элемент управления, определяемый как главный.
        /// </summary>
        internal void Next()
        {
            if (this.Selection.Count > 0)
            {
                // Moving the first element to the end rotates the order forward; [A,B,C] with main
                // C becomes [B,C,A] with main A, and the Main setter raises Changed.
                this.Main = this.Selection[0];
            }
        }

        /// <summary>
        /// Rotates the order backward: the current main leaves the end and goes to the front, so
        /// [A,B,C] with main C becomes [C,A,B] with main B.
        /// </summary>
        internal void Prev()
        {
            if (this.Selection.Count <= 0)
            {
                return;
            }
            else
            {
                McControl old = this.Main;
                this._selection.RemoveAt(this.Selection.Count - 1);
                this._selection.Insert(0, old);
                this.RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Возникает при изменении выделенным объектам.
        /// </summary>
        protected void RaiseSelectedChanged()
        {
            if (this._selected != null)
            {
                // The group itself is the sender, and the arguments carry no data; with no
                // subscribers nothing is invoked.
                this._selected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Удаляет элемент управления из выделения.
        /// </summary>
        public void Remove(McControl control)
        {
            if (this._selection.Contains(control))
            {
                // Only an actual removal raises Changed; removing the main control makes the new
                // last element main.
                this._selection.Remove(control);

                this.RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Выделяет указанные элементы управления.
        /// </summary>
        public void Select(McControl[] controls)
        {
            // Adds to the collection directly rather than through Add, so exactly one Changed is
            // raised and _singleobject is not reset.
            this._selection.Clear();
            this._selection.AddRange(controls);

            this.RaiseSelectedChanged();
        }

        /// <summary>
        /// Выбирает конкретный элемент элемент управления.
        /// </summary>
        public void Select(McControl control)
        {
            // Compared by reference with the sole selected control; reselecting the only selected
            // control, or passing null when nothing is selected, changes nothing and raises no
            // event.
            if ((object)this.Single != (object)control)
            {
                this._selection.Clear();
                if (control != null)
                {
                    this._selection.Add(control);
                }

                this.RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Выбирает элемент управления в режиме xormode (добавление/удаление из выделенного).
        /// </summary>
        public void Select(McControl control, bool xormode)
        {
            if (xormode)
            {
                // In toggle mode a null control is ignored entirely; otherwise the control is
                // removed if present or appended as the new main, and Changed fires either way.
                if (control != null)
                {
                    if (this._selection.Contains(control))
                    {
                        this._selection.Remove(control);
                    }
                    else
                    {
                        this._selection.Add(control);
                    }
                    this.RaiseSelectedChanged();
                }
            }
            else
            {
                this.Select(control);
            }
        }

        /// <summary>
        /// Проверяет, отстоят ли две точки друг от друга по каждой оси меньше, чем на rad.
        /// </summary>
        private bool IsEqualDistance(Vector v1, Vector v2, float rad)
        {
            // The test is a square box, not a circle, and both differences must be strictly below
            // rad; e.g. rad 4 accepts offsets (3,3) but rejects (4,0), and a rad of zero or less
            // never matches.
            if (Math.Abs(v1.X - v2.X) >= rad)
            {
                return false;
            }
            if (Math.Abs(v1.Y - v2.Y) >= rad)
            {
                return false;
            }
            return true;
        }    

        #endregion

        #endregion
    }
    #endregion
}
