// Another version's members of PaymentInsuranceForm2: they use ProcessPaymentsAsync, which exists nowhere; nothing in the program calls them. Out of the build (README).
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        private async void PaymentInsuranceForm2_Load(object sender, EventArgs e)
        {
            // Payments are processed on load, so the grid is already processed before either
            // button can be used.
            await ProcessPaymentsAsync();
        }
    }
}
