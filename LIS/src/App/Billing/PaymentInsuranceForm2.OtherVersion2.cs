// Another version's members of PaymentInsuranceForm2: they use ProcessPaymentAsync, which exists nowhere; nothing in the program calls them. Out of the build (README).
namespace App.Billing {
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Forms.Orders.Enums;
    using LIS.Properties;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using System.Linq;

    partial class PaymentInsuranceForm2 {
        private async void ProcessSelectedPayment () {
            PaymentInsuranceDTO payment = this.insurancePayments.GetRows ().FirstOrDefault ();
            // Only the first selected payment is processed; an empty selection is ignored.
            if (payment == null) {
                return;
            }

            await this.ProcessPaymentAsync (payment);
        }
    }
}
