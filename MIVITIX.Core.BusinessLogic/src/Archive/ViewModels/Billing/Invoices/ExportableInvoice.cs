/*
 * Holds one flat invoice line for export: order, service date, patient identity and birth date,
 * CPT code and description, quantity, price and amount. Nothing here computes Amount from Quantity
 * and Price, so callers set each value.
 */
using System;
 
namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices
{
    [Obsolete("This wont be used anymore.")]
    public class ExportableInvoice
    {
        public string Order { get; set; }
        public DateTime? DateOfService { get; set; }

        public string PatientId { get; set; }
        public string PatientName { get; set; }
        public string PatientMRI { get; set; }
        public DateTime? PatientDOB { get; set; }
        public string CPTCode { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
    }
} 
