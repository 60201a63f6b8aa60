/*
 * Sets the counts shown on three quantity buttons of the billing document form. One count comes
 * from a dialog of order and requisition ids loaded through a document service, and two come from
 * transaction counts filtered on HoldCriteria. Each method does nothing unless SelectedId is set.
 * Each awaits its work off the UI thread with Task.Run or an async count, and ends by calling
 * ShowUIManagers(true).
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing {
    internal partial class DocumentEditForm : GridForm {
        private async void ComputeSelection() {

            var context = new ComputeContext();
            context.Owner = this;

            if (SelectedId is not null) {
                // The service is stored on the shared context and disposed when this block ends,
                // so every load and progress update must finish inside it.
                using (context.DocumentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>()) {
                    // The four loads run one after another, each awaited before the next starts,
                    // and all use context.DocumentService.
                    var orderIds = await System.Threading.Tasks.Task.Run(() => context.LoadOrderIds());
                    var requisitionIds = await System.Threading.Tasks.Task.Run(() => context.LoadRequisitionIds());
                    var requisitionTests = await System.Threading.Tasks.Task.Run(() => context.LoadRequisitionTestIds());
                    var m2mOrderTests = await System.Threading.Tasks.Task.Run(() => context.LoadM2MOrderTestIds());

                    // The first items are de-duplicated so each id is appended once, while the
                    // second items keep every pair. For example, pairs (5,10) and (5,11) give
                    // firsts [5] and seconds [10,11].
                    var requisitionTestFirsts = requisitionTests
                        .Select(x => x.Item1)
                        .Distinct()
                        .ToArray();

                    var requisitionTestSeconds = requisitionTests
                        .Select(x => x.Item2)
                        .ToArray();

                    var m2mOrderTestFirsts = m2mOrderTests
                        .Select(x => x.Item1)
                        .Distinct()
                        .ToArray();

                    var m2mOrderTestSeconds = m2mOrderTests
                        .Select(x => x.Item2)
                        .ToArray();

                    orderIds.AddRange(m2mOrderTestFirsts);
                    requisitionIds.AddRange(requisitionTestFirsts);

                    using (var form = OrderRequisitionForm.Create4(orderIds, m2mOrderTestSeconds, requisitionIds, requisitionTestSeconds)) {

                        ShowUIManagers(false);

                        // This is the count used if the dialog is not confirmed; 2 requisition
                        // tests plus 3 order tests give 5.
                        var amount = requisitionTestSeconds.Count() + m2mOrderTestSeconds.Count();

                        if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK) {

                            var progress = new ComputeProgress();
                            progress.Parent = context;
                            // RequisitionIds takes every id from the form, but M2MOrderIds takes
                            // only the selected ones.
                            progress.RequisitionIds = form.GetAllIds().ToArray();
                            progress.M2MOrderIds = form.GetSelectedIds().ToArray();

                            // Requisitions are updated fully before the order update starts.
                            await Task.Run(progress.UpdateRequisitions);

                            await Task.Run(progress.UpdateM2MOrder);

                            amount = progress.RequisitionIds.Count() + progress.M2MOrderIds.Count();
                        }

                        ninthQuantityButton.SelectedAmount = amount;

                        ShowUIManagers(true);
                    }
                }
            }
        }
        private async void CountApprovedTransactions() {

            if (SelectedId is not null) {

                Expression<Func<vwTransactions, bool>> filter = x => (int)x.HoldCriteria == 1;

                var count = await CountTransactionsAsync(null, filter, true);

                // A negative count leaves the button's previous amount in place.
                fourthQuantityButton.SelectedAmount = count >= 0 ? count : fourthQuantityButton.SelectedAmount;

                ShowUIManagers(true);
            }
        }
        private async void CountPendingTransactions() {

            if (SelectedId is not null) {

                Expression<Func<vwTransactions, bool>> filter = x => x.HoldCriteria == 0;

                // The filter goes in the first argument here, while the approved count passes it
                // second with true.
                var count = await CountTransactionsAsync(filter, null, false);

                fifthQuantityButton.SelectedAmount = count >= 0 ? count : fifthQuantityButton.SelectedAmount;

                ShowUIManagers(true);
            }
        }
    }
}
