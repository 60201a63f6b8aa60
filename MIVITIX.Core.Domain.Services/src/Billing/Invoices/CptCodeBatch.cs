/*
 * Holds a CPT code with the units and price it was charged at.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    internal class CptCodeBatch
    {

        public int Id { get; set; }
        public decimal Price { get; set; }
        public int NumberOfUnits { get; set; }
    }
}
