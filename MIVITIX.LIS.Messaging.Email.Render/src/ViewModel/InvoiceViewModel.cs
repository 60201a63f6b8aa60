/*
 * One invoice listed in the invoices email, with date and price.
 */
using System;

namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class InvoiceViewModel
    {
        public string Code { get; set; }

        public DateTime Date { get; set; }

        public Decimal Price { get; set; }

        public string SecretCode { get; set; }
    }
}
