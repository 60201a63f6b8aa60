using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        private async Task LoadInsurancesAsync(IEnumerable<int> ids)
        {
            var filter = new InsuranceFilterContext();
            filter.PaymentIds = ids;
            List<PaymentInsuranceDTO> matching = insurancePayments.GetVisibleRows().Where(filter.MatchesPaymentId).ToList();
            filter.AllowedIds = matching.Select(DelegateCache.Instance.GetRecordNo).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var loader = new HeldPaymentIdLoader();
            loader.Filter = filter;
            loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>();
            using (loader.Service)
            {
                if (loader.Filter.AllowedIds.Any())
                {
                    List<PaymentInsuranceDTO> loaded = await Task.Run(() => loader.LoadHeldPayments());
                    foreach (PaymentInsuranceDTO payment in loaded)
                    {
                        var match = new RowMatchContext();
                        match.Target = payment;
                        insurancePayments.FilterRows(match.IsSamePayment);
                    }
                    insurancePayments.AddRange(loaded.ToList());
                }
                insurancePayments.RefreshView();
                insuranceGrid.Enabled = false;
                insuranceGrid.UnSelectAllRow();
            }

            SplashHelper.CloseSplash(true);
        }

        private async void ProcessInsurances(IEnumerable<int> ids)
        {
            var matcher = new PaymentIdMatcher();
            matcher.ids = ids;
            if (matcher.ids == null)
            {
                matcher.ids = insurancePayments.GetRowIds();
            }
            insurancePayments.FilterRows(matcher.IsListedPayment);
            await RunGridUpdateAsync(matcher.ids);
        }

        private async Task RunGridUpdateAsync(IEnumerable<int> invoiceIds)
        {
            var context = new GridUpdateContext();
            context.Owner = this;
            context.InvoiceIds = invoiceIds;
            if (!context.InvoiceIds.Any())
            {
                return;
            }
            await Task.Run(() => context.LockInvoices());
        }

        private static async Task ApplyOverPaymentsAsync(List<PaymentInsuranceDTO> payments)
        {
            var job = new OverPaymentUpdateJob { payments = payments };
            await Task.Run(() => job.ApplyOverPayments());
        }

        private static async Task UpdatePaymentsAsync(List<PaymentInsuranceDTO> payments)
        {
            var job = new PaymentUpdateJob { payments = payments };
            await Task.Run(() => job.UpdateAllPayments());
        }

        private async void LinkSelectedCases()
        {
            IEnumerable<int> ids = insurancePayments.GetRowIds();
            await CaseLinkHelpers.LinkTransactionCasesAsync(this, ids);
        }

        private async void PrintSelectedDocuments()
        {
            List<int> ids = insurancePayments.GetRowIds().ToList();
            await ExpressDocumentHelper.SelectTransactionDocuments(this, ids);
        }
    }
}
