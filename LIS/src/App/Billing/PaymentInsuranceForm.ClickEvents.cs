/*
 * Event handlers for the payment/insurance form that act on the first row returned by
 * InvoiceList.GetRows(): opening its order in the requisition editor, opening the patient account,
 * or charging the order. The search and charge handlers skip rows whose order code is empty or
 * equals either placeholder resource text, and show a splash with the parent locked during slow
 * work.
 */
namespace App.Billing;

using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using DevExpress.XtraSplashScreen;
using System;
using System.Linq;
using System.Threading.Tasks;

internal partial class PaymentInsuranceForm : ScannerForm
{
    private async void ButtonSearch_Click(object? sender, EventArgs e)
    {
        var currentRowEntity = InvoiceList.GetRows().FirstOrDefault();
        // Rows showing a placeholder text have no real order, so they never reach the editor.
        if (currentRowEntity != null && !string.IsNullOrEmpty(currentRowEntity.OrderCode) && (!currentRowEntity.OrderCode.Equals(Resources.EmptyInvoiceFieldText) && !currentRowEntity.OrderCode.Equals(Resources.EmptyPaymentFieldText)))
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.GridControlLoadText, Resources.GridControlLoadingText, false, false, ParentFormState.Locked);
            using (var orderEditor = new OrderRequisitionForm2())
            {
                // The splash closes as soon as the editor is constructed, before ShowOrder is
                // awaited; the editor is disposed only after ShowOrder completes.
                SplashHelper.CloseSplash(true);
                await orderEditor.ShowOrder(this, OrderEditSource.Default, currentRowEntity.OrderId, true);
            }
        }
    }

    private async void GridViewPayment_DoubleClick(object? sender, EventArgs e)
    {
        var rowEntity = InvoiceList.GetRows().FirstOrDefault();

        // With no rows, a double-click does nothing.
        if (rowEntity != null)
        {
            await OpenPatientAccountAsync(rowEntity);
        }
    }

    private async void ButtonChargeOrder_Click(object sender, EventArgs e)
    {
        var currentRowEntity = InvoiceList.GetRows().FirstOrDefault();
        if (currentRowEntity != null && !string.IsNullOrEmpty(currentRowEntity.OrderCode) && (!currentRowEntity.OrderCode.Equals(Resources.EmptyInvoiceFieldText) && !currentRowEntity.OrderCode.Equals(Resources.EmptyPaymentFieldText)))
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.GridControlLoadText, Resources.GridControlLoadingText, false, false, ParentFormState.Locked);
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // The order code lookup runs on a thread-pool thread while the splash is showing.
                int orderId = await Task.Run(() => orderService.GetByCode(currentRowEntity.OrderCode));
                SplashHelper.CloseSplash(true);

                // An id of zero skips the charge form.
                if (orderId != 0)
                {
                    SplashHelper.ShowSplashForm(this, true, true, Resources.GridControlLoadText, null, false, false, ParentFormState.Locked);
                    using (var chargeOrderForm = await ChargeOrderForm.CreateAsync(orderId, true))
                    {
                        WinFormsHelpers.ShowDialogTracked(chargeOrderForm, this);
                        // The second splash closes only after ShowDialogTracked returns.
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
