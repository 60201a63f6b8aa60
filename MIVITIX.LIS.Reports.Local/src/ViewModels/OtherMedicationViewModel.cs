/*
 * Pairs a medication name with the order id it belongs to.
 */
namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    public class OtherMedicationViewModel
    {
        public int OrderId { get; set; }
        public string MedicationName { get; set; }
    }
}
