// Stand-in for the ObjectListView library (BrightIdeasSoftware namespace): FastObjectListView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A virtual-mode ListView that shows a list of objects, one row an object, each cell the text
    /// of its column's AspectGetter. A click on a column header sorts by that column, a second
    /// click on the same column reverses the order. The sort stays in force for later SetObjects.
    /// </summary>
    public class FastObjectListView : ListView, ISupportInitialize
    {
        private List<object> objects = new List<object>();   // as given to SetObjects
        private List<object> rows = new List<object>();      // as shown: objects in sort order
        private OLVColumn sortColumn;
        private bool sortAscending = true;
        private int pendingTopIndex = -1;
        private readonly ToolTip cellToolTip = new ToolTip { ShowAlways = true };
        private int tipRow = -1;
        private int tipColumn = -1;

        public FastObjectListView()
        {
            VirtualMode = true;
        }

        /// <summary>Every column, in the designer's order.</summary>
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        /// <summary>Gives the tool tip of the cell under the mouse.</summary>
        public CellToolTipGetterDelegate CellToolTipGetter { get; set; }

        /// <summary>Shows these objects (null shows nothing); the selected ones stay selected.</summary>
        public void SetObjects(IEnumerable collection)
        {
            IList selected = SelectedObjects;
            objects = new List<object>();
            if (collection != null)
            {
                foreach (object model in collection)
                    objects.Add(model);
            }
            ShowRows();
            SelectedObjects = selected;
        }

        /// <summary>The objects of the selected rows; set, it selects the rows of those objects.</summary>
        public IList SelectedObjects
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (int index in SelectedIndices)
                    list.Add(rows[index]);
                return list;
            }
            set
            {
                HashSet<object> wanted = new HashSet<object>(ReferenceComparer.Instance);
                if (value != null)
                {
                    foreach (object model in value)
                        wanted.Add(model);
                }
                BeginUpdate();
                SelectedIndices.Clear();
                for (int i = 0; i < rows.Count; i++)
                {
                    if (wanted.Contains(rows[i]))
                        SelectedIndices.Add(i);
                }
                EndUpdate();
            }
        }

        /// <summary>Set, it scrolls that row into view; an index outside the rows does nothing.</summary>
        public int TopItemIndex
        {
            set
            {
                if (value < 0 || value >= rows.Count)
                    return;
                if (IsHandleCreated)
                    EnsureVisible(value);
                else
                    pendingTopIndex = value;
            }
        }

        /// <summary>Puts the selected rows on the clipboard: a line a row, cells split by tabs.</summary>
        public void CopySelectionToClipboard()
        {
            List<int> indices = new List<int>();
            foreach (int index in SelectedIndices)
                indices.Add(index);
            if (indices.Count == 0)
                return;
            indices.Sort();
            List<string> lines = new List<string>();
            foreach (int index in indices)
            {
                string[] cells = new string[Columns.Count];
                for (int column = 0; column < Columns.Count; column++)
                    cells[column] = CellText(rows[index], column);
                lines.Add(string.Join("\t", cells));
            }
            Clipboard.SetText(string.Join(Environment.NewLine, lines));
        }

        void ISupportInitialize.BeginInit()
        {
            // Nothing is deferred while the designer sets the properties.
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            object model = rows[e.ItemIndex];
            ListViewItem item = new ListViewItem(CellText(model, 0));
            for (int column = 1; column < Columns.Count; column++)
                item.SubItems.Add(CellText(model, column));
            e.Item = item;
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            OLVColumn column = Columns[e.Column] as OLVColumn;
            sortAscending = column != sortColumn || !sortAscending;
            sortColumn = column;
            ShowRows();
            base.OnColumnClick(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pendingTopIndex >= 0 && pendingTopIndex < rows.Count)
                EnsureVisible(pendingTopIndex);
            pendingTopIndex = -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int row = -1;
            int column = -1;
            ListViewHitTestInfo hit = HitTest(e.Location);
            if (hit.Item != null && hit.SubItem != null)
            {
                row = hit.Item.Index;
                column = hit.Item.SubItems.IndexOf(hit.SubItem);
            }
            if (row == tipRow && column == tipColumn)
                return;
            tipRow = row;
            tipColumn = column;
            string text = null;
            if (row >= 0 && CellToolTipGetter != null)
                text = CellToolTipGetter(Columns[column] as OLVColumn, rows[row]);
            cellToolTip.SetToolTip(this, text);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            tipRow = tipColumn = -1;
            cellToolTip.SetToolTip(this, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                cellToolTip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The text of a cell: its column's AspectGetter value, or "" without one.</summary>
        private string CellText(object model, int column)
        {
            OLVColumn olvColumn = Columns[column] as OLVColumn;
            return olvColumn == null ? "" : olvColumn.GetText(model);
        }

        /// <summary>Orders the objects by the sort column into the rows and shows them.</summary>
        private void ShowRows()
        {
            rows = new List<object>(objects);
            if (sortColumn != null)
            {
                object[] values = new object[rows.Count];
                int[] order = new int[rows.Count];
                for (int i = 0; i < rows.Count; i++)
                {
                    values[i] = sortColumn.GetValue(rows[i]);
                    order[i] = i;
                }
                Array.Sort(order, (a, b) =>
                {
                    int result = CompareValues(values[a], values[b]);
                    return result != 0 ? (sortAscending ? result : -result) : a.CompareTo(b);
                });
                for (int i = 0; i < order.Length; i++)
                    rows[i] = objects[order[i]];
            }
            VirtualListSize = rows.Count;
            Invalidate();
        }

        /// <summary>Two values of the same IComparable type compare as such, others by their text.</summary>
        private static int CompareValues(object x, object y)
        {
            if (x is IComparable comparable && y != null && x.GetType() == y.GetType())
                return comparable.CompareTo(y);
            return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCulture);
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
