namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    /// <summary>
    /// Links an order to its case code.
    /// </summary>
    public class CaseOrderDTO : LISDTO
    {
        public int OrderId { get; set; }

        public string CaseCode { get; set; }
    }
}
