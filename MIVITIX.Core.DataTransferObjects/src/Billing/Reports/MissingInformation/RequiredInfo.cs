/*
 * Names one required field for one order, identified by order id.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class RequiredInfo
    {
        public int OrderId  { get; set; }

        public string RequiredField { get; set; }
    }
}
