/*
 * Two async handlers decide whether an order needs an ABN prompt, one after an insert and one
 * after an update. Both read billing info and act only when the billing type is Public, the
 * lowest-ranked billing has ABNCheck set, and at least one test in orderModel has HasABN. The
 * insert handler sets the order's ABN status to Pending and then offers to open AbnOrdersForm
 * filtered to that order. The update handler first reads the stored status and stops if it is
 * Signed; otherwise it shows a three-way prompt. Any exception in either handler is logged and not
 * rethrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Properties;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    partial class OrderRequisitionForm2
    {
        /// <summary>
        /// Callers awaiting this method never see a failure, because the catch logs the exception
        /// and swallows it.
        /// </summary>
        private async Task InsertAbnAlertAsync(int orderId)
        {
            try
            {
                // Data from the billing control is used when the control exists and reports data;
                // otherwise the method awaits GetBillingTabInfoDto.
                TabBillingInfo correctBilling = billingControl != null && billingControl.HasBillingData() ? billingControl.GetBillingInfo() : await GetBillingTabInfoDto();
                // Billings are ranked by Position, and the lowest is
                // taken as the main one; an empty list gives null, which skips the notice.
                var selectedBilling = correctBilling.Billings.OrderBy(DelegateCache.Instance.GetBillingPosition).FirstOrDefault();
                // Every condition must hold; for example, Public billing with no test flagged
                // HasABN leaves the status unchanged and shows no prompt.
                if (correctBilling.BillingType == BillingType.Public && selectedBilling is not null && selectedBilling.ABNCheck && orderModel.GetTests().Any(s => s.HasABN))
                {
                    // The service is disposed right after the status write, before any dialog
                    // opens.
                    using (var abnService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnService>())
                    {
                        // The service call runs on a thread-pool thread, so the UI thread is free
                        // while it runs; the single id is wrapped in a list for the call.
                        await Task.Run(() => abnService.UpdateOrderAbnStatus(new[] { orderId }.ToList(), ABNStatus.Pending));
                    }

                    // The splash is closed before the modal question is shown.
                    SplashHelper.CloseSplash(true);
                    if (MessageDialogs.ShowMessage(Resources.AbnAlertInsert, ReviewStage.Rejected, MessageBoxButtons.YesNo, Resources.BtnChooseInsuranceText, this) == DialogResult.Yes)
                    {
                        // A locked splash covers the construction of AbnOrdersForm and is closed
                        // before that form is shown modally.
                        SplashHelper.ShowSplashForm(this, true, true, Resources.BtnShowFavouritesText, Resources.TestsTabTitle, false, false, ParentFormState.Locked);
                        // The predicate limits the form to rows whose Id equals this order's id.
                        using (var abnOrdersForm = new AbnOrdersForm(true, o => o.Id == orderId))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(abnOrdersForm, this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        private async Task UpdateAbnAlertAsync(int orderId)
        {
            try
            {
                TabBillingInfo tabBilling = billingControl != null && billingControl.HasBillingData() ? billingControl.GetBillingInfo() : await GetBillingTabInfoDto();
                using (var abnService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnService>())
                {
                    // The stored status is read before the billing checks, so this call runs even
                    // when the method later returns early.
                    ABNStatus abnStatus = await Task.Run(() => abnService.GetOrderAbnStatus(orderId));
                    var selectedBilling = tabBilling.Billings.OrderBy(DelegateCache.Instance.GetBillingPositionOrder).FirstOrDefault();
                    // Returning here exits the using block, which disposes the service; a Signed
                    // order is never reset or prompted again.
                    if (tabBilling.BillingType != BillingType.Public || selectedBilling is null || !selectedBilling.ABNCheck || !orderModel.GetTests().Any(s => s.HasABN) || abnStatus == ABNStatus.Signed)
                        return;

                    SplashHelper.CloseSplash(true);
                    // Yes and No both reset the status to Pending, and No also opens the ABN
                    // orders form. Cancel, or any other result, leaves the status unchanged.
                    DialogResult result = MessageDialogs.ShowMessage(Resources.AbnAlertUpdate, ResourceStrings.GetString2(136491), ResourceStrings.GetString2(399652), ResourceStrings.GetString2(136520), ReviewStage.Rejected, MessageBoxButtons.YesNoCancel, Resources.BtnChooseInsuranceText, this, SwitchState.Off);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            SplashHelper.ShowSplashForm(this, false, false, Resources.BtnShowFavouritesText, ResourceStrings.GetString2(399679), false, false, ParentFormState.Locked);
                            await Task.Run(() => abnService.UpdateOrderAbnStatus(new[] { orderId }.ToList(), ABNStatus.Pending));
                            break;
                        case DialogResult.No:
                            SplashHelper.ShowSplashForm(this, false, false, Resources.BtnShowFavouritesText, ResourceStrings.GetString2(399679), false, false, ParentFormState.Locked);
                            await Task.Run(() => abnService.UpdateOrderAbnStatus(new[] { orderId }.ToList(), ABNStatus.Pending));
                            // The splash text changes between the status write and the form load.
                            SplashHelper.SetDescription(Resources.TestsTabTitle);
                            using (var abnOrdersForm = new AbnOrdersForm(true, o => o.Id == orderId))
                            {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(abnOrdersForm, this);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }
    }
}
