/*
 * Shows two trees of subjects side by side: tvLeft holds subjects not yet linked to the current
 * record, and tvMain holds the linked ones. LoadList fills both trees from the database, either
 * from the stored table, key column and id, or from two SQL strings given by the caller. Dragging
 * selected nodes from one tree onto the other adds their data nodes to the receiving tree and
 * raises ListChange. TID records which tree a drag began in, so that DragOverCheck can refuse a
 * drop onto the same tree.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.TreeHelper;

namespace SelvaRa.Common
{
    public partial class SubjectList : UserControl
    {
        /// <summary>
        /// Raised after each drop, with the receiving tree as sender and null event arguments.
        /// </summary>
        public event EventHandler ListChange;

        /// <summary>
        /// Bound as the single OleDb parameter; a null value is sent as an empty string.
        /// </summary>
        public string mainId = "";
        /// <summary>
        /// Link table whose rows join to Subject on SubjectID; it is concatenated into the SQL
        /// text.
        /// </summary>
        public string mainTable = "";
        public string idName = "";
        /// <summary>
        /// Set to 1 when a drag starts in tvLeft and 2 when it starts in tvMain; it is 0 until the
        /// first drag.
        /// </summary>
        private int TID = 0;

        public SubjectList()
        {
            InitializeComponent();
        }

        private void SubjectList_Resize(object sender, EventArgs e)
        {
            // Keeps the two trees at equal width whenever the control is resized.
            this.splitContainer1.SplitterDistance = this.splitContainer1.Width/2;
        }

        private void SubjectList_Load(object sender, EventArgs e)
        {
        }

        //加载科目
        private void LoadList(PmtTree tv,DataTable dt)
        {
            // Clearing first means each reload replaces the tree's contents instead of appending
            // to them; every row must have Descr and SubjectID columns.
            tv.DataNodes.Clear();
            SubjectNode tn;
            foreach (DataRow dr in dt.Rows)
            {
                tn = new SubjectNode();
                tn.Descr = dr["Descr"].ToString();
                tn.Id = dr["SubjectID"].ToString();
                tn.BgColor = tv.BackColor;
                tv.DataNodes.Add(tn);
            }
        }

        //加载全部可选科目
        private void LoadLeftData()
        {
            // OleDb binds parameters by position, so the single ? takes mainId.
            DataTable dt = DbConnect.Select("Select * From Subject Where SubjectID not in (Select SubjectID From " + this.mainTable + " Where " + this.idName + "=?)", new OleDbParameter[] { new OleDbParameter("?", this.mainId ?? "") });
            LoadList(this.tvLeft,dt);
        }

        //加载当前选中科目
        private void LoadMainData()
        {
            DataTable dt = DbConnect.Select("Select * From " + this.mainTable + " a, Subject b Where a.SubjectID=b.SubjectID And " + this.idName + "=?", new OleDbParameter[] { new OleDbParameter("?", this.mainId ?? "") });
            LoadList(this.tvMain, dt);
        }

        public void LoadList(string sqlLeft, string sqlMain)
        {
            // Runs the caller's SQL as given, so both results need the Descr and SubjectID columns
            // used by the private LoadList.
            DataTable dt = DbConnect.Select(sqlLeft);
            LoadList(this.tvLeft, dt);

            dt = DbConnect.Select(sqlMain);
            LoadList(this.tvMain,dt);
        }

        /// <summary>
        /// Stores the three values so that later calls to the parameterless LoadList reuse them.
        /// </summary>
        public void LoadList(string idVal,string idName, string tbName)
        {
            this.idName = idName;
            this.mainTable = tbName;
            this.mainId = idVal;
            LoadList();
        }

        public void LoadList()
        {
            LoadMainData();
            LoadLeftData();
        }

        //开始拖动右边科目
        private void tvMain_ItemDrag(object sender, ItemDragEventArgs e)
        {
            StratDrag(this.tvMain, 2);
        }

        private void StratDrag(PmtTree tv, int tid)
        {
            this.TID = tid;

            // The drag payload is an array of the selected TreeNodeAdv, which is the type
            // DragOverCheck and DoLeftDrop look for.
            Aga.Controls.Tree.TreeNodeAdv[] nodes = new Aga.Controls.Tree.TreeNodeAdv[tv.SelectedNodes.Count];
            tv.SelectedNodes.CopyTo(nodes, 0);
            tv.DoDragDrop(nodes, DragDropEffects.Move);
        }

        //开始拖动左边可选科目
        private void tvLeft_ItemDrag(object sender, ItemDragEventArgs e)
        {
            StratDrag(this.tvLeft,1);
        }

        //拖动的时候判断是否可以drop
        private void DragOverCheck(PmtTree tv, int tid, DragEventArgs e)
        {
            // For example, a drag from tvLeft sets TID to 1; hovering over tvLeft passes 1, so the
            // effect is None, while hovering over tvMain passes 2 and allows the move.
            if (this.TID == tid) //鼠标所在控件tag
                e.Effect = DragDropEffects.None;
            else
                if (e.Data.GetDataPresent(typeof(Aga.Controls.Tree.TreeNodeAdv[])))
                    e.Effect = e.AllowedEffect;
                else
                    e.Effect = DragDropEffects.None;
        }

        //Drop到指定的节点
        private void DoLeftDrop(PmtTree tv, DragEventArgs e)
        {
            Aga.Controls.Tree.TreeNodeAdv[] nodes = (Aga.Controls.Tree.TreeNodeAdv[])e.Data.GetData(typeof(Aga.Controls.Tree.TreeNodeAdv[]));
            foreach (Aga.Controls.Tree.TreeNodeAdv tna in nodes)
            {
                // Each TreeNodeAdv's Tag holds its model Node, and that node is added to the
                // receiving tree.
                tv.DataNodes.Add(tna.Tag as Aga.Controls.Tree.Node);
            }
            if(this.ListChange != null)
                this.ListChange(tv,null);
        }

        private void tvLeft_DragDrop(object sender, DragEventArgs e)
        {
            DoLeftDrop(this.tvLeft, e);
        }

        private void tvMain_DragOver(object sender, DragEventArgs e)
        {
            DragOverCheck(this.tvMain,2, e);
        }

        private void tvLeft_DragOver(object sender, DragEventArgs e)
        {
            DragOverCheck(this.tvLeft,1, e);
        }

        private void tvMain_DragDrop(object sender, DragEventArgs e)
        {
            DoLeftDrop(this.tvMain, e);
        }

        //dispose some more resource 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
