/*
 * Plain carrier of a billing position, bill type, payer name and insurance ID, read through by the
 * export row's Billing* properties.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelBillingDTO : LISDTO
    {
        public int Position { get; set; }

        public string BillingBillType { get; set; }

        public string BillingPayerName { get; set; }

        public string BillingInsuranceId { get; set; }
    }
}
