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
        /// <summary>
        /// Wires every editor event and binds each rule field to its control; the chain runs once
        /// per editor.
        /// </summary>
        private void BindFilters(EntityEditor2<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisGridDTO> editor)
        {
            // cptCodeLookup is added as a search control twice in this chain.
            editor.AddNewControls(new Control[] { quantityButton, commentButtons, clearButton })
                  .AddSearchControls(new Control[] { cptCodeLookup })
                  .AddSaved(PopulateView)
                  .AddValueChanged(FillDto)
                  .AddSearchControls(new Control[] { cptCodeLookup })
                  .AddValidating(ResetForm, true)
                  .AddLoaded(ValidateRequiredFields)
                  .AddItemsLoaded(OnCommentSavingAsync)
                  .AddStateChanged(ValidateDiagnosis)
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
                  .AddBusyChanged(OnEditStateChanged)
                  .AddGridLoaded(ConfigureDiagnosisGrid);
        }
    }
}
