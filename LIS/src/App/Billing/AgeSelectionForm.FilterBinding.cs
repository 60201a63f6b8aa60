/*
 * Connects the permitted-diagnosis rule editor to this form's controls. BindFilters chains the
 * editor's setup calls. It passes form callbacks for the editor's events and pairs each details
 * property with a control and a reader method. The methods below are those readers. Each one takes
 * its bound control, returns a value read only from that control, and keeps no state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing
{
    internal partial class AgeSelectionForm : EntityEditForm
    {
        private void BindFilters(EntityEditor2<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisGridDTO> editor)
        {
            // Each call in the chain returns the object on which the next call is made. A
            // single-value binding passes a property selector, its control, a reader and null. A
            // list binding passes its control plus three pairs: the all flag, the ids and the
            // select-all state.
            editor.AddNewControls(new Control[] { quantityButton, commentButtons, clearButton })
                  .AddSearchControls(new Control[] { cptCodeLookup })
                  .AddSaved(PopulateView)
                  .AddValueChanged(FillDto)
                  .AddSearchControls(new Control[] { cptCodeLookup })
                  .AddValidating(OnClearClick, true)
                  .AddLoaded(ValidateRequiredFields)
                  .AddItemsLoaded(ValidatePermittedDiagnosis)
                  .AddStateChanged(DuplicateEntity)
                  .BindControl<string, MaskedTextEditor>(x => x.Name, gridDataSource, GetControlText, null)
                  .BindControl<int?, SearchLookUpEditor>(x => x.CptCodeId, cptCodeLookup, GetNullableValue, null)
                  .BindControl<Gender, ComboBoxEdit>(x => x.Gender, genderComboBox, GetSelectedGender, null)
                  .BindControl<bool, int, LookupPanel>(billTypeFilter,
                                                      x => x.AllBillTypes, AcceptAll,
                                                      x => x.BillTypes.Select(i => i), GetChildIds, IsIndeterminate)
                  .BindControl<bool, int, LookupPanel>(payerFilter,
                                                      x => x.AllPayers, AcceptAllNode,
                                                      x => x.Payers.Select(i => i), GetChildIdsOrEmpty, IsEnabledIndeterminate)
                  .BindControl<bool, int, RelationSelector>(clientFilter,
                                                           x => x.AllClients, AcceptAllDiagnosis,
                                                           x => x.Clients.Select(i => i), GetDiagnosisIdsOrEmpty, IsDiagnosisIndeterminate)
                  .AddBusyChanged(SetDetailsEnabled)
                  .AddGridLoaded(ConfigureDiagnosisGrid);
        }

        /// <summary>
        /// Value readers for the field bindings above: the name editor's text, the CPT lookup's
        /// selected row, the gender combo, and for each list filter whether it means all, its
        /// checked ids (an unset view reads as none) and whether its select-all box is
        /// indeterminate.
        /// </summary>
        private string GetControlText(MaskedTextEditor editor)
        {
            return editor.Text;
        }

        private int? GetNullableValue(SearchLookUpEditor editor)
        {
            return editor.SelectedRowId;
        }

        private Gender GetSelectedGender(ComboBoxEdit combo)
        {
            string selected = combo.SelectedItem?.ToString();
            // When the selected text equals this resource string, the result is -1, which lies
            // below every value the index rule can give.
            if (selected == ResourceStrings.GetString2(145833))
            {
                return (Gender)(-1);
            }
            // Otherwise the value is the zero-based index plus one, so index 0 gives 1 and index 2
            // gives 3. With nothing selected the index is -1, which gives 0.
            return (Gender)(combo.SelectedIndex + 1);
        }

        private bool AcceptAll(LookupPanel panel)
        {
            // Returns true for the all-bill-types flag whatever the panel shows.
            return true;
        }

        private IEnumerable<int> GetChildIds(LookupPanel panel)
        {
            return panel.SelectedIdsView ?? new List<int>();
        }

        private bool IsIndeterminate(LookupPanel panel)
        {
            // Only the indeterminate state gives true, so a checked or an unchecked box both give
            // false.
            return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
        }

        private bool AcceptAllNode(LookupPanel panel)
        {
            // Returns true for the all-payers flag, as AcceptAll does for bill types.
            return true;
        }

        private IEnumerable<int> GetChildIdsOrEmpty(LookupPanel panel)
        {
            return panel.SelectedIdsView ?? new List<int>();
        }

        private bool IsEnabledIndeterminate(LookupPanel panel)
        {
            // A disabled payer panel counts as indeterminate, and only an enabled one is judged by
            // its select-all box.
            if (panel.Enabled)
            {
                return panel.selectAllCheck.CheckState == CheckState.Indeterminate;
            }
            return true;
        }

        private bool AcceptAllDiagnosis(RelationSelector selector)
        {
            // Returns true for the all-clients flag whatever the selector shows.
            return true;
        }

        private IEnumerable<int> GetDiagnosisIdsOrEmpty(RelationSelector selector)
        {
            // Reads the selector's checked ids, whereas the panels supply their selected-ids view.
            return selector.CheckedIds ?? new List<int>();
        }

        private bool IsDiagnosisIndeterminate(RelationSelector selector)
        {
            return selector.selectAllCheck.CheckState == CheckState.Indeterminate;
        }
    }
}
