/*
 * Runs the order grid's actions on the selected orders: two reset actions, marking reports for
 * dispatch retry, and opening the specimen storage, result entry and result release dialogs. Each
 * handler first copies the current selection with ToList. A reset runs on a worker thread while a
 * splash screen locks the parent form. A dialog handler builds its form asynchronously behind the
 * splash, then closes the splash and shows the form modally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private async void OnResetResultsSentClick(object sender, EventArgs e)
        {
            var resetAction = new ResultsResetAction();
            resetAction.Orders = GetSelectedOrders().ToList();
            // An empty selection returns before the splash is shown, so there is nothing to close.
            if (!resetAction.Orders.Any())
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402365), false, false, ParentFormState.Locked);
            // The action needs both Orders and OrderService set before it runs. The using block
            // disposes the service only after the awaited background call has finished.
            using (resetAction.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
            {
                await Task.Run(() => resetAction.ResetResultsSent());
            }
            SplashHelper.CloseSplash(true);
        }

        private async void OnSendReportClick(object sender, EventArgs e)
        {
            // Select is lazy, so the id projection runs again on every enumeration: once for Any
            // and again inside MarkForDispatchRetryAsync.
            IEnumerable<int> orderIds = GetSelectedOrders().ToList().Select(DelegateCache.Instance.GetOrderIdOfRow);
            if (!orderIds.Any())
                return;

            await MarkForDispatchRetryAsync(orderIds);
            // The success message appears only after the await has completed.
            MessageDialogs.ShowMessage(() => LIS.Properties.Resources.SuccessfulReportSent, ReviewStage.Draft, MessageBoxButtons.OK, "", reportGrid.Options);
        }

        private async void OnResetSentOrdersClick(object sender, EventArgs e)
        {
            var resetAction = new SentOrdersResetAction();
            resetAction.Orders = GetSelectedOrders().ToList();
            if (!resetAction.Orders.Any())
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(277243), false, false, ParentFormState.Locked);
            using (resetAction.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
            {
                await Task.Run(() => resetAction.ResetSentOrders());
            }
            SplashHelper.CloseSplash(true);
        }

        private async void OnSpecimenStorageClick(object sender, EventArgs e)
        {
            List<OrderViewDTO> orders = GetSelectedOrders().ToList();
            // Only a selection of exactly one order opens the picker. Zero or several selected
            // orders return silently.
            if (orders.Count != 1)
                return;

            int orderId = orders.First().Id;
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await SpecimenStoragePickerForm.CreateAsync(orderId))
            {
                // The splash is closed after the form has been created but before
                // ShowDialogTracked blocks, so the splash does not stay over the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
            }
        }

        private async void OnResultEntryClick(object sender, EventArgs e)
        {
            // There is no empty check here. The dialog opens even with no selected orders, using
            // the checked worksheet and test ids as well.
            IEnumerable<int> orderIds = GetSelectedOrders().ToList().Select(DelegateCache.Instance.GetOrderIdForGroup);
            List<int> worksheetIds = WorksheetGrid.CheckedIds.ToList();
            List<int> testIds = TestGrid.CheckedIds.ToList();

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await ResultEntryForm.CreateAsync(orderIds, worksheetIds, testIds, SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                // RefreshView runs once the modal dialog has returned and before the form is
                // disposed.
                RefreshView();
            }
        }

        private async void OnResultReleaseClick(object sender, EventArgs e)
        {
            // Record ids are used here, not order ids, and an empty selection still opens the
            // form.
            IEnumerable<int> recordIds = GetSelectedOrders().ToList().Select(DelegateCache.Instance.GetRecordId);

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await ResultReleaseForm.CreateFormAsync(recordIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                RefreshView();
            }
        }
    }
}
