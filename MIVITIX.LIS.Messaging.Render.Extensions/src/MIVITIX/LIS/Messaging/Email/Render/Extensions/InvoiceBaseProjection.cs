/*
 * Copies an invoice's code, date and secret code into an email view model.
 */
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions
{
    public static class InvoiceBaseProjection
    {
        public static InvoiceViewModel InvoiceBase2ReportRuleViewModelProjection(this InvoiceBase x)
        {
            return new InvoiceViewModel
            {
                Code = x.Code,
                Date = x.Date,
                Price = InvoiceManager.Price(x),
                SecretCode = x.SecretCode,
            };
        }
    }
}
