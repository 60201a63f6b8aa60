/*
 * Modifier entry with code and name; its display text is the name.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class ModifierInsuranceDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }
}
