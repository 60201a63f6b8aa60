// Stand-in for DevExpress.XtraEditors.Container (DevExpress not served): what controls and components that host
// editors share. Interfaces here, because the hosts derive from different Windows Forms bases (a grid is a
// DataGridView, a bar manager a Component).
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors.Container
{
    public interface EditorContainer
    {
        ToolTipController ToolTipController { get; set; }
    }

    public interface ComponentEditorContainer
    {
        BarRepositoryItemCollection RepositoryItems { get; }
    }
}
