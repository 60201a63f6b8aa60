// Stand-in for DevExpress.XtraGrid.Extensions (DevExpress not served): the drag source of a column view, handing
// the rows selected in it as the dragged data.
using System.Linq;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Extensions
{
    public class ColumnViewDragDropSource
    {
        public ColumnViewDragDropSource(ColumnView view) { View = view; }
        public ColumnView View { get; }
        public object[] GetDraggedRows() => View.GetSelectedRows().Select(View.GetRow).ToArray();
    }
}
