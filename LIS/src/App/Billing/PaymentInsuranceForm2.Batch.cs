/*
 * Opens the order tied to the first insurance payment row in an order requisition editor, showing
 * a splash screen while the editor is built.
 */
namespace App.Billing {
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Forms.Orders.Enums;
    using LIS.Properties;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using System.Linq;

    partial class PaymentInsuranceForm2 {
        private async void OpenSelectedOrder () {
            PaymentInsuranceDTO payment = this.insurancePayments.GetRows ().FirstOrDefault ();
            // A row whose order code matches either empty-field resource text is skipped, the same
            // as a null or empty code.
            if (payment == null || string.IsNullOrEmpty (payment.OrderCode) || payment.OrderCode.Equals (Resources.EmptyInvoiceFieldText) || payment.OrderCode.Equals (Resources.EmptyPaymentFieldText)) {
                return;
            }

            SplashHelper.ShowSplashForm (this, true, true, ResourceStrings.GetString2 (14725), ResourceStrings.GetString2 (110211), false, false, ParentFormState.Unlocked);
            using (var orderEditor = new OrderRequisitionForm2 ()) {
                // The splash closes once the editor is built, before the order is shown.
                SplashHelper.CloseSplash (true);
                await orderEditor.ShowOrder(this, OrderEditSource.Default, payment.OrderId, true);
            }
        }
    }
}
