using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm
    {
        /// <summary>
        /// Value readers for the field bindings of ConfigureFilters: the name editor's text, the
        /// CPT lookup's selected row, the gender combo, and for each list filter whether it means
        /// all, its checked ids (an unset view reads as none) and whether its select-all box is
        /// indeterminate.
        /// </summary>
        private string GetControlText(MaskedTextEditor editor)
        {
            return editor.Text;
        }

        private int? GetNullableIndex(SearchLookUpEditor editor)
        {
            return editor.SelectedRowId;
        }

        private Gender GetGenderFromCombo(ComboBoxEdit combo)
        {
            string selected = combo.SelectedItem?.ToString();
            if (selected == ResourceStrings.GetString2(145833))
            {
                return (Gender)(-1);
            }
            return (Gender)(combo.SelectedIndex + 1);
        }

        private bool IncludeAllItems(LookupPanel panel)
        {
            return true;
        }

        private IEnumerable<int> GetItemChildren(LookupPanel panel)
        {
            return panel.SelectedIdsView ?? new List<int>();
        }

        private bool IsCheckIndeterminate(LookupPanel panel)
        {
            return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
        }

        private bool IncludeAllNodes(LookupPanel panel)
        {
            return true;
        }

        private IEnumerable<int> GetNodeChildren(LookupPanel panel)
        {
            return panel.SelectedIdsView ?? new List<int>();
        }

        private bool IsDisabledOrIndeterminate(LookupPanel panel)
        {
            if (panel.Enabled)
            {
                return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            }
            return true;
        }

        private bool IncludeAllColumns(RelationSelector selector)
        {
            return true;
        }

        private IEnumerable<int> GetColumnChildren(RelationSelector selector)
        {
            return selector.CheckedIds ?? new List<int>();
        }

        private bool IsColumnIndeterminate(RelationSelector selector)
        {
            return selector.selectAllCheck.CheckState == CheckState.Indeterminate;
        }
    }
}
