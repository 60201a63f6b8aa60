/*
 * These handlers run bulk actions on the rows chosen in the insurance invoice list. Each one first
 * copies the chosen ids from invoiceInsurances, shows a locking splash while it prepares a modal
 * dialog, and closes the splash before the dialog opens. Once the dialog is done, it reopens the
 * splash around SaveSelectionAsync. The travel fee, patient address and physician handlers also
 * clear the row selection in invoiceGrid and empty chargeGrid after saving.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm
    {
        private async void OnBillingStatusItemClick(object sender, EventArgs e)
        {
            // The ids are copied into an array before any dialog opens, so the later save uses the
            // rows that were chosen at click time.
            int[] pageIds = invoiceInsurances.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);
            // The splash stays up while ProcessOrdersAsync marks the orders OnHold, and closes
            // only once the form comes back. The using block disposes the form after its dialog
            // closes.
            using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(pageIds, BillingStatus.OnHold, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412336), false, false, ParentFormState.Locked);
            await SaveSelectionAsync(pageIds);
            SplashHelper.CloseSplash(true);
        }

        private async void OnTravelFeeItemClick(object sender, EventArgs e)
        {
            List<int> selectedIds = invoiceInsurances.GetRowIds().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (TravelFeeForm2 travelFeeForm = new TravelFeeForm2(TravelFeeType.None, null))
            {
                // The handler is attached before the dialog is shown, so FeeCalculated events
                // raised while the dialog is open reach HandleRowSelected on this form.
                travelFeeForm.FeeCalculated += new TravelFeeForm2.FeeCalculatedEventHandler(HandleRowSelected);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);
            // The ids saved here are the ones captured before the dialog, not the selection as it
            // stands afterwards.
            await SaveSelectionAsync(selectedIds);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void OnPatientAddressItemClick(object sender, EventArgs e)
        {
            InsuranceGroupState groupState = new InsuranceGroupState();
            IEnumerable<InvoiceInsuranceDTO> selectedInsurances = invoiceInsurances.GetRows();
            // singleClient is true only when the chosen rows share one client key. For example,
            // three rows for one client form one group, giving true; an empty selection forms zero
            // groups, giving false.
            bool singleClient = selectedInsurances.GroupBy(DelegateCache.Instance.ToClientKey).Count() == 1;
            groupState.InvoiceIds = selectedInsurances.Select(DelegateCache.Instance.GetInvoicePatientNumber).ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (PatientAddressForm insuranceSelection = new PatientAddressForm(groupState.InvoiceIds, singleClient))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(insuranceSelection, this);
                // This is a deferred query over the visible rows, not only the chosen ones,
                // filtered by groupState.MatchesPatient. It is evaluated when SaveSelectionAsync
                // enumerates it, after the dialog has closed.
                IEnumerable<int> invoiceIds = invoiceInsurances.GetVisibleRows()
                    .Where(groupState.MatchesPatient)
                    .Select(DelegateCache.Instance.GetInvoiceId);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await SaveSelectionAsync(invoiceIds);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnPhysicianItemClick(object sender, EventArgs e)
        {
            OrderBatchState orderState = new OrderBatchState();
            orderState.TestOrderIds = invoiceInsurances.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (PhysicianGridForm selectionForm = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);
                // If the dialog is cancelled, or no physician ids are returned, the handler leaves
                // early without saving or clearing the grids. The splash is already closed in both
                // cases.
                if (WinFormsHelpers.ShowDialogTracked(selectionForm, this) != DialogResult.OK)
                {
                    return;
                }
                orderState.PhysicianOrderIds = selectionForm.GetAllIds().ToList();
                if (!orderState.PhysicianOrderIds.Any())
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                // Both services come from the provider service and are disposed by their using
                // blocks once the physician steps finish.
                using (orderState.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    PhysicianOrderContext batchContext = new PhysicianOrderContext();
                    batchContext.OrderIds = orderState;
                    using (batchContext.PhysicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                    {
                        // ApplyPhysicianToOrders runs off the UI thread. UpdatePhysicians follows
                        // only when exactly one physician id was chosen, so choosing two ids skips
                        // it.
                        await Task.Run(new Action(batchContext.ApplyPhysicianToOrders));
                        if (batchContext.OrderIds.PhysicianOrderIds.Count() == 1)
                        {
                            await Task.Run(new Action(batchContext.OrderIds.UpdatePhysicians));
                        }
                    }
                }
                // The save runs after both services are disposed and uses the test order ids
                // captured at the start.
                await SaveSelectionAsync(orderState.TestOrderIds);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
