/*
 * Extends the requisition view row with bill type, payer and patient billing details as display
 * text.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    public class RequisitionViewExtendedDTO : RequisitionViewDTO
    {
        public string BillType { get; set; }

        public string Payer { get; set; }

        public string PatientBillingInfo { get; set; }
    }
}
