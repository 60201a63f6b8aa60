/*
 * Handles three toolbar actions on the standing orders selected in the filter grid: editing their
 * diagnoses, cancelling them and editing their cases. Each handler reads the selection, returns
 * early when it is empty, shows a dialog and then saves. The save runs on a thread-pool thread
 * through a small nested class that carries the ids and the service into the lambda. With one
 * order selected, the dialog shows that order's current items and the save replaces them; with
 * several, the chosen items are added to every selected order. Locking splash screens cover the
 * loading and saving steps.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private async void EditDiagnosesItemClick(object sender, EventArgs e)
        {
            var selection = new CopySelectionState();

            selection.Ids = this.standingOrderFilter.GetRowIds().ToList();

            if (!selection.Ids.Any())
            {
                return;
            }

            // The splash stays up only while the RelationDialog is being constructed and is closed
            // straight after.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413607), false, false,
                                        ParentFormState.Locked);

            var dialog = new RelationDialog();

            SplashHelper.CloseSplash(true);

            // Id is the first selected order even when several are selected; ListIds stays empty
            // unless exactly one is selected, so the browser then opens with nothing preselected.
            var relation = new DiagnosisRelation
            {
                Id = selection.Ids.First(),
                ListIds = new List<int>()
            };

            // The service is stored on the selection so that GetDiagnoses and the later
            // CancelState calls reach the same instance. It is disposed when this block exits,
            // including the early return on a cancelled dialog.
            using (selection.DiagnosisService = this.providerService.Create<DiagnosisService>())
            {
                if (selection.Ids.Count == 1)
                {
                    // Task.Run moves the service call onto a thread-pool thread, and the await
                    // resumes on the UI thread before the dialog is built.
                    relation.ListIds = await Task.Run(() => selection.GetDiagnoses());
                }

                // The returned engine keeps the browser's selection, and its ids are read after
                // the dialog closes.
                var engine = dialog.ShowBrowserForSource<DiagnosisDTO, BillingDiagnosisForm>(relation, ResourceStrings.GetString2(151221),
                                                                                            DelegateCache.Instance.SortDiagnosesByCode, true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                // CancelState wraps the same selection, so the save reuses the selected ids and
                // the still-open service.
                var cancel = new CancelState
                {
                    Lookup = selection
                };

                SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false,
                                            ParentFormState.Locked);

                cancel.DiagnosisIds = engine.GetIds().ToList();

                if (cancel.Lookup.Ids.Count == 1)
                {
                    await Task.Run(() => cancel.UpdateDiagnosis());

                    // Only the single-order path updates quantityButtonOne, setting it to the
                    // number of diagnoses just saved.
                    this.quantityButtonOne.SelectedAmount = cancel.DiagnosisIds.Count;
                }
                else
                {
                    await Task.Run(() => cancel.AddDiagnosis());
                }

                SplashHelper.CloseSplash(true);
            }
        }

        private async void CancelOrdersItemClick(object sender, ItemClickEventArgs e)
        {
            var concurrency = new ConcurrencyState
            {
                Control = this,
                OrderIds = this.standingOrderFilter.GetRowIds().ToList()
            };

            if (!concurrency.OrderIds.Any())
            {
                return;
            }

            // The count fills the message, and a second resource string is appended only when more
            // than one order is selected. For example, 3 orders gives 3 plus string 8867, while 1
            // order gives 1 plus "".
            var confirmation = MessageDialogs.ShowMessage(string.Format(Resources.StandingOrderWarningCancel, concurrency.OrderIds.Count,
                                                                        concurrency.OrderIds.Count > 1 ? ResourceStrings.GetString2(8867) : ""),
                                                          ReviewStage.Approved,
                                                          MessageBoxButtons.OKCancel, "", this.ParentForm);

            // Only Cancel stops here; any other result goes on to the cancellation.
            if (confirmation == DialogResult.Cancel)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413648), false, false,
                                        ParentFormState.Locked);

            // The service call runs on a thread-pool thread while the locking splash is shown.
            var result = await Task.Run(() => concurrency.CancelOrders());

            SplashHelper.CloseSplash(true);

            // A Locked result only adds an alert; the refresh below runs whatever the result.
            if (result == OperationDbResult.Locked)
            {
                MessageDialogs.ShowMessage(Resources.StandingOrderConcurrencyAlert,
                                           ReviewStage.Approved,
                                           MessageBoxButtons.OK, "", this.ParentForm);
            }

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false,
                                        ParentFormState.Locked);

            // Both events are raised under a second splash, after the first splash has closed.
            RaiseRequisitionsModified();
            RaiseChanged();

            SplashHelper.CloseSplash(true);
        }

        private async void EditCasesItemClick(object sender, ItemClickEventArgs e)
        {
            var saver = new CasesSaver();

            saver.Orders = this.standingOrderFilter.GetRows().ToList();

            if (!saver.Orders.Any())
            {
                return;
            }

            // True only when exactly one order is selected; two or more give false.
            var hasOrders = saver.Orders.Count() == 1;

            using (saver.OrderService = this.providerService.Create<StandingOrderService>())
            {
                // A single order opens the grid with its existing cases; several orders open it
                // with none.
                saver.CaseIds = hasOrders ? saver.Orders.First().Cases : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false,
                                            ParentFormState.Locked);

                // The form is built asynchronously while the splash shows, and the splash is
                // closed inside the using block once the form exists.
                using (var caseForm = await CaseGridForm.CreateAsync(saver.CaseIds))
                {
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(caseForm, this.ParentForm);

                    // The handler checks the form's DialogResult property rather than the return
                    // value. Returning here disposes both the form and the service.
                    if (caseForm.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // ToList copies the ids into a new list before the form is disposed at the end
                    // of the block.
                    saver.CaseIds = caseForm.GetCaseIds().ToList();
                }

                SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(393521), false, false,
                                            ParentFormState.Locked);

                if (hasOrders)
                {
                    await Task.Run(() => saver.SaveCases());
                }
                else
                {
                    await Task.Run(() => saver.AppendCases());
                }

                // Unlike the cancel handler, only RaiseRequisitionsModified is raised here.
                RaiseRequisitionsModified();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The selected standing orders and the diagnosis service, for the diagnosis dialog.
        /// </summary>
        private sealed class CopySelectionState
        {
            /// <summary>
            /// The handler fills Ids, and DiagnosisService is assigned in the handler's using
            /// statement.
            /// </summary>
            public List<int> Ids;
            public DiagnosisService DiagnosisService;

            /// <summary>
            /// The diagnoses the first selected standing order holds now.
            /// </summary>
            internal List<int> GetDiagnoses()
            {
                // Only the first id is read; the handler calls this only when exactly one order is
                // selected.
                return DiagnosisService.GetByStandingOrder(Ids.First()).ToList();
            }
        }

        private sealed class CancelState
        {
            /// <summary>
            /// Supplies both the selected ids and the open DiagnosisService for the save calls
            /// below.
            /// </summary>
            public CopySelectionState Lookup;
            public List<int> DiagnosisIds;

            /// <summary>
            /// Replaces the diagnosis set of the one selected standing order.
            /// </summary>
            internal void UpdateDiagnosis()
            {
                Lookup.DiagnosisService.UpdateStandingOrder(Lookup.Ids.First(), DiagnosisIds);
            }

            /// <summary>
            /// Adds the chosen diagnoses to every selected standing order.
            /// </summary>
            internal void AddDiagnosis()
            {
                Lookup.DiagnosisService.AddDiagnosisToStandingOrder(Lookup.Ids, DiagnosisIds);
            }
        }

        private sealed class ConcurrencyState
        {
            /// <summary>
            /// Lets the background call reach SaveStandingOrder on the owning control.
            /// </summary>
            public StandingOrderControl Control;
            public List<int> OrderIds;

            /// <summary>
            /// Cancels the selected standing orders in one call; Locked when another user holds
            /// some of them.
            /// </summary>
            internal OperationDbResult CancelOrders()
            {
                // The result is passed straight back to the handler, which compares it with
                // OperationDbResult.Locked.
                return Control.SaveStandingOrder(OrderIds);
            }
        }

        private sealed class CasesSaver
        {
            public List<StandingOrderDTO> Orders;
            public StandingOrderService OrderService;
            /// <summary>
            /// First holds the single order's existing cases or an empty sequence, then is replaced
            /// by the ids chosen in the dialog.
            /// </summary>
            public IEnumerable<int> CaseIds;

            /// <summary>
            /// Replaces the case set of the one selected standing order.
            /// </summary>
            internal void SaveCases()
            {
                // Uses only the first order; the handler calls this only when exactly one order is
                // selected.
                OrderService.UpdateCases(Orders.First().Id, CaseIds.ToList());
            }

            /// <summary>
            /// Adds the chosen cases to every selected standing order.
            /// </summary>
            internal void AppendCases()
            {
                // Every selected order's Id is collected into one list, so all of them are updated
                // in a single service call.
                OrderService.AddCases(Orders.Select(order => order.Id).ToList(), CaseIds.ToList());
            }
        }
    }
}
