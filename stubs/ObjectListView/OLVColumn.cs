// Stand-in for the ObjectListView library (BrightIdeasSoftware namespace): OLVColumn and its delegates.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Gives the value a column shows for one row object.</summary>
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>Gives the tool tip of one cell: its column and its row object.</summary>
    public delegate string CellToolTipGetterDelegate(OLVColumn column, object modelObject);

    /// <summary>A column header that knows how to get its value from a row object.</summary>
    public class OLVColumn : ColumnHeader
    {
        public AspectGetterDelegate AspectGetter { get; set; }

        /// <summary>The value of this column for the row object, or null without a getter.</summary>
        internal object GetValue(object rowObject)
        {
            return AspectGetter == null ? null : AspectGetter(rowObject);
        }

        /// <summary>The text of this column for the row object; "" without a getter.</summary>
        internal string GetText(object rowObject)
        {
            return System.Convert.ToString(GetValue(rowObject)) ?? "";
        }
    }
}
