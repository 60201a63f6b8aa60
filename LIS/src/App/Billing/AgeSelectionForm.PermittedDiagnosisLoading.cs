/*
 * Part of a billing form: it fills the CPT code lookup and the bill type filter, and validates a
 * permitted-diagnosis row before it is saved. If no diagnoses are already picked, validation opens
 * a diagnosis browser dialog under a splash screen and uses what was selected there. If that
 * dialog is not confirmed, the save is cancelled. Otherwise the entity is mapped to a DTO and
 * checked against the row rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
namespace App.Billing
{
    internal partial class AgeSelectionForm : EntityEditForm
    {
        /// <summary>
        /// Holds the result of the diagnosis browser: whether it closed with OK, and the ids
        /// selected in it.
        /// </summary>
        private struct DiagnosisLoadResult
        {
            public bool IsConfirmed;
            public List<int> DiagnosisIds;
        }

        /// <summary>
        /// Declared async void, so exceptions from LoadDataAsync are not returned to the caller.
        /// </summary>
        private async void LoadCptCodes()
        {
            cptCodeLookup.SetEntityType(typeof(CptCodeEditForm)).BindList<CptCodeDTO>(SortCptCodes);
            cptCodeLookup.ReloadData();
            await cptCodeLookup.LoadDataAsync();
        }

        private async void LoadBillType()
        {
            IList<int> listIds = new List<int>();
            BillTypeDbRelation request = new BillTypeDbRelation();

            // Without a RowLimit, the request keeps an empty id list and its default Id. With one,
            // the permitted bill type ids are loaded on a worker thread and the limit becomes the
            // request Id.
            if (RowLimit.HasValue)
            {
                listIds = await Task.Run<IList<int>>(() => LoadPermittedBillTypes());
                request.Id = RowLimit.Value;
            }

            request.ListIds = listIds;

            billTypeFilter
                .SetSource<BillTypeDTO, BillTypeEditor>(request, ResourceStrings.GetString2(17694), SortBillTypes)
                .Configure<BillTypeDTO>(BuildBillTypeOrdering);
            billTypeFilter.RefreshLayout();
        }

        private async void ValidatePermittedDiagnosis(EntityCancelEventData<BillingPermittedDiagnosisDetailsDTO> args)
        {
            if (diagnosisIds.Any())
            {
                args.Entity.Diagnosis = diagnosisIds.Select(CreateBillingDiagnosisLink);
            }
            else
            {
                // The browser is opened with no id and with the current, empty diagnosisIds list.
                DiagnosisLoadResult result = await LoadPermittedDiagnosesAsync(null, diagnosisIds);

                if (!result.IsConfirmed)
                {
                    MessageDialogs.ShowMessage(ResourceStrings.GetString2(412695), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    args.Cancel = true;
                    return;
                }

                args.Entity.Diagnosis = result.DiagnosisIds.Select(CreateBillingDiagnosisLink);
            }

            BillingPermittedDiagnosisDTO dto = LISMapper.Instance.Mapper.Map<BillingPermittedDiagnosisDetailsDTO, BillingPermittedDiagnosisDTO>(args.Entity);

            // Even with diagnoses set, a row that fails the row rules has its save cancelled.
            if (!CheckIfRowRulesAreValid(dto))
                args.Cancel = true;
        }

        private async Task<DiagnosisLoadResult> LoadPermittedDiagnosesAsync(int? id, IList<int> listIds)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, false, ParentFormState.Locked);

            using (RelationDialog dataScope = new RelationDialog())
            {
                // The columns manager is loaded only once. Its Id and ListIds are overwritten on
                // every call, so they always reflect the latest request.
                if (!columnsManager.IsLoaded)
                    await columnsManager.LoadAsync();

                columnsManager.Id = id;
                columnsManager.ListIds = listIds;

                IRelationEngine relation = dataScope.ShowBrowserForSource<DiagnosisDTO, BillingDiagnosisForm>(columnsManager, ResourceStrings.GetString2(151221), SortDiagnosesByCode, true);

                // The splash covers loading and browser setup only, and is closed before the modal
                // dialog is shown.
                SplashHelper.CloseSplash(true);

                // Initializers run in order, so the dialog is shown and closed before the ids are
                // read. Both happen inside the using block, before dataScope is disposed.
                return new DiagnosisLoadResult
                {
                    IsConfirmed = WinFormsHelpers.ShowDialogTracked(dataScope, this) == DialogResult.OK,
                    DiagnosisIds = relation.GetIds().ToList()
                };
            }
        }
    }
}
