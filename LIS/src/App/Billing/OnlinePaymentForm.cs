using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Billing / Online payments: the payments made through the web portal (payer, invoices paid,
    /// amount and status), newest first, as OnlinePaymentService reads them. The pending-payment
    /// notification opens it too.
    /// </summary>
    internal class OnlinePaymentForm : ListViewForm<OnlinePaymentDTO>
    {
        public OnlinePaymentForm() : base("Online Payments")
        {
            AddColumn(nameof(OnlinePaymentDTO.Code), "Code");
            AddColumn(nameof(OnlinePaymentDTO.Date), "Date");
            AddColumn(nameof(OnlinePaymentDTO.Payer), "Payer");
            AddColumn(nameof(OnlinePaymentDTO.InvoicesDisplayText), "Invoices");
            AddColumn(nameof(OnlinePaymentDTO.Amount), "Amount", "c2");
            AddColumn(nameof(OnlinePaymentDTO.TotalBalanceInvoices), "Invoice Balance", "c2");
            AddColumn(nameof(OnlinePaymentDTO.ConfirmationEmail), "Confirmation E-mail");
            AddColumn(nameof(OnlinePaymentDTO.Status), "Status");
        }

        public static async Task<OnlinePaymentForm> CreateAsync()
        {
            OnlinePaymentForm form = new OnlinePaymentForm();
            await form.ReloadAsync();
            return form;
        }

        protected override Task<List<OnlinePaymentDTO>> LoadRowsAsync()
        {
            return Task.Run(() =>
            {
                using (OnlinePaymentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OnlinePaymentService>())
                {
                    return service.GetOnlinePayments().OrderByDescending(p => p.Date).ToList();
                }
            });
        }
    }
}
