/*
 * Sets up captions and bindings for the adjustment group code grid, posts a payment to chosen
 * cases, and loads bill types into a list. Callbacks supplies the column setup methods, and the
 * small sealed classes carry state their methods read: a set of case ids, a case id whose count
 * comes from a service, and a grid view for row lookup. PostPayment fetches the case ids for
 * RowLimit, lets the user pick cases in a dialog and writes the picks back through the same
 * service. LoadCaseIds builds a relation from RowLimit and its bill type ids and binds it to
 * billTypeList.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingGridSorter : EntityEditForm
    {
        private sealed partial class Callbacks
        {
            internal void InitializeDefaults(GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string> column)
            {
                // Uses the same caption resource as ResetName.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void BindFilterExpressions(GridColumnConfigurator<AdjustmentGroupCodeGlassDTO> configurator)
            {
                // Adds Code and Name as editable columns, each captioned by its own callback, with
                // every other option left as null, false or Priority2.None.
                configurator
                    .AddEditableColumn<string>(x => x.Code, ResetCode, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, ResetName, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ResetCode(GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ResetName(GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void BindGroupCodeFilter(GridBinder<AdjustmentGroupCodeDTO, AdjustmentGroupCodeGlassDTO> binder)
            {
                // Binds only the Code column, captioned by ResetCodeDefault.
                binder.AddColumn<string>(x => x.Code, ResetCodeDefault, null, null, null);
            }

            internal void ResetCodeDefault(GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal int GetPayerId(PayerDTO payer)
            {
                return payer.Id;
            }
        }

        private sealed class CaseIdClosure
        {
            public HashSet<int> CaseIds;
        }

        private sealed class CaseCountClosure
        {
            public int CaseId;

            internal int GetCaseCount()
            {
                // Creates a new service for each call and disposes it once the count for CaseId is
                // returned.
                using (PaymentPostingRuleServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPostingRuleServices>())
                {
                    return services.GetCaseCount(CaseId);
                }
            }
        }

        private sealed class GridRowLookup
        {
            public GridView GridView;

            internal object GetGridRow(int rowHandle)
            {
                // Maps a row handle to its row object through the captured GridView.
                return GridView.GetRow(rowHandle);
            }
        }

        private async void PostPayment()
        {
            // With no RowLimit there is nothing to post, so the method returns before any service
            // is created.
            if (!RowLimit.HasValue)
                return;

            using (PaymentPostingRuleServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPostingRuleServices>())
            {
                // Runs the id query on a worker thread so the form stays responsive; services
                // stays open across both awaits and is disposed when the using block ends.
                IList<int> caseIds = await Task.Run(() => services.GetCaseIds(RowLimit.Value));
                using (CaseGridForm form = await CaseGridForm.CreateAsync(caseIds))
                {
                    amountButton.ShowUIManager(false);
                    // Only an OK result goes on to the update; any other result returns here.
                    if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK)
                        return;

                    // Copies the picks into a list so the update and the count below use the same
                    // ids.
                    List<int> selectedCaseIds = form.GetCaseIds().ToList();
                    await Task.Run(() => services.UpdateCases(RowLimit.Value, selectedCaseIds));
                    // Shows how many cases were picked; for example, three chosen cases give 3.
                    amountButton.SelectedAmount = selectedCaseIds.Count;
                    amountButton.ShowUIManager(true);
                }
            }
        }

        private async void LoadCaseIds()
        {
            // Without a RowLimit, ids stays empty and relation.Id is never set, so the list is
            // bound with no bill type ids.
            List<int> ids = new List<int>();
            BillTypeDbRelation relation = new BillTypeDbRelation();
            if (RowLimit.HasValue)
            {
                ids = await Task.Run(() => LoadBillTypes());
                relation.Id = RowLimit.Value;
            }
            relation.ListIds = ids;
            // Binds the relation to billTypeList, ordered by OrderBillTypes and filtered by
            // ApplyBillTypeFilter, and then refreshes its layout.
            billTypeList.SetSource<BillTypeDTO, BillTypeEditor>(relation, ResourceStrings.GetString2(17694), Callbacks.Instance.OrderBillTypes)
                .Configure<BillTypeDTO>(Callbacks.Instance.ApplyBillTypeFilter);
            billTypeList.RefreshLayout();
        }
    }
}
