using System.Linq;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        /// <summary>
        /// Resets the editor controls for a new rule: the reverse of LoadRule, field by field.
        /// The report scope choice is disabled again until a test is checked.
        /// </summary>
        private void ClearInputs()
        {
            codeEdit.Text = string.Empty;
            nameEdit.Text = string.Empty;
            noteEdit.Text = string.Empty;
            commentPanel.Clear();
            LayoutEditor.SyncSelection(Enumerable.Empty<int>());
            OutputEditor.SyncSelection(Enumerable.Empty<int>());
            FilterEditor.SyncSelection(Enumerable.Empty<int>());
            RecipientEditor.SyncSelection(Enumerable.Empty<int>());
            categoryEdit.SelectedIndex = -1;
            reportTypeCombo.SelectedIndex = -1;
            daysEdit.Value = 0;
            pendingRadio.SelectedIndex = -1;
            for (int i = 0; i < columnList.Items.Count; i++)
            {
                columnList.SetItemChecked(i, false);
            }
            reportScopeGroup.SelectedIndex = -1;
            reportScopeGroup.Enabled = false;
            confirmCheck.Checked = false;
        }
    }
}
