namespace App.Billing
{
    using System.Windows.Forms;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.Entities;

    internal partial class EntityEditor<TEntity, TDto>
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        private sealed partial class DelegateCache
        {
            // Second walk of ApplyControlRules (EntityEditor100): the counterpart of
            // ConfigureControlBindings (EntityEditor.SearchControls.cs), which disables the bound controls for the search;
            // this walk enables them again. Hidden controls, labels and unnamed panels are not
            // walked.
            internal bool IsHiddenOrPanelControl(Control control) => !control.Visible || IsSkippableLabelOrPanel(control);
            internal void ApplyLayout(Control control) => control.Enabled = true;
        }
    }
}
