namespace App.Billing
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.Entities;

    internal partial class EntityEditor<TEntity, TDto>
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        private sealed partial class DelegateCache
        {
            // Rules of the control walks in ApplyControlRules (EntityEditor100), as in
            // EntityEditor2's BindControlEvents: tab controls are handled as one leaf, and memo
            // editors are the controls enabled by the last walk.
            internal bool IsCustomControlEditor(Control control) => control is XtraTabControl;
            internal bool IsEditorExcludedControl(Control control) => control is MemoEdit;
            internal bool IsMemoEditorExcludedControl(Control control) => control is MemoEdit;
        }
    }
}
