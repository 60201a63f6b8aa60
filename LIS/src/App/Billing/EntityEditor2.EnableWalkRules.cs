namespace App.Billing
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    internal partial class EntityEditor2<TEntity, TModel, TListItem>
    {
        private sealed partial class DelegateCache
        {
            // Second walk of BindControlEvents, as in the twin walk of EntityEditor100
            // (IsHiddenOrPanelControl / ApplyLayout): hidden controls, labels and unnamed panels
            // are not walked, the others are enabled again.
            internal bool IsNamedOrCheckControl(Control control) => !control.Visible || control is LabelControl || control is Label || (control is Panel && string.IsNullOrEmpty(control.Name));
            internal void FormatControl(Control control) => control.Enabled = true;
        }
    }
}
