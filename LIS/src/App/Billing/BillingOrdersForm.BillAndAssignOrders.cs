/*
 * Opens the billing orders window for a billing status and hands it order ids, and opens the
 * invoice dialog that matches a payment type. The static ProcessOrdersAsync gets a form from
 * ProcessOrdersByStatusAsync, which already sets Billing mode, sets that mode again, and then
 * passes the ids to the instance overload. AssignOrders gathers the ids of the rows in orderList
 * and sends them to that same overload while a splash screen locks the form.
 */
#region

using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace App.Billing
{
    /// <summary>
    /// Открытие окна заказов и выставление счетов.
    /// </summary>
    internal partial class BillingOrdersForm : ScannerForm
    {
        /// <summary>
        /// Открыть окно для статуса и обработать переданные заказы.
        /// </summary>
        public static async Task<BillingOrdersForm> ProcessOrdersAsync(IEnumerable<int> orderIds, BillingStatus status, bool forceReload)
        {
            // The form returned here is already in Billing mode, and forceReload is also passed on
            // to the order processing below.
            var form = await ProcessOrdersByStatusAsync(status, forceReload);

            await form.ApplyFormModeAsync(FormEnum.Billing);
            await form.ProcessOrdersAsync(orderIds, forceReload);

            return form;
        }

        /// <summary>
        /// Создать и открыть окно для статуса.
        /// </summary>
        public static async Task<BillingOrdersForm> ProcessOrdersByStatusAsync(BillingStatus status, bool forceReload)
        {
            var form = new BillingOrdersForm(status, forceReload);

            await form.ApplyFormModeAsync(FormEnum.Billing);

            return form;
        }

        /// <summary>
        /// Открыть окно выставления счёта по типу оплаты.
        /// </summary>
        private async void BillOrders(BillingType billingType, List<int> orderIds)
        {
            switch (billingType)
            {
                case BillingType.Insurance:

                    // The splash is closed only once the dialog has been built, so it stays up
                    // during the creation wait; the using disposes the dialog after
                    // ShowDialogTracked returns.
                    using (var form = await InvoiceInsuranceForm.CreateAsync(orderIds, false))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }

                    break;

                case BillingType.Client:

                    using (var form = await InvoiceForm2.Task_ctor_with_ids(false, orderIds, true))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }

                    break;

                case BillingType.Patient:

                    using (var form = await InvoiceForm3.CreateAndRunAsync(false, orderIds, true))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }

                    break;

                case BillingType.Waived:
                    // Waived orders need no invoice, so no dialog is opened.
                    break;

                default:
                    // Because the method is async void, this exception is raised on the
                    // synchronization context rather than returned to a caller as a Task.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Обработать найденные заказы.
        /// </summary>
        private async void AssignOrders()
        {
            // The parent form stays locked while the orders are processed.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397571),
                false,
                false,
                ParentFormState.Locked);

            // Duplicate ids are kept and follow the row order of orderList.
            var ids = orderList.GetRows().ToList().Select(x => x.Id).ToArray();

            // With no rows, processing is skipped, but the splash below is still closed.
            if (ids.Any())
                await ProcessOrdersAsync(ids, false);

            SplashHelper.CloseSplash(true);
        }
    }
}
