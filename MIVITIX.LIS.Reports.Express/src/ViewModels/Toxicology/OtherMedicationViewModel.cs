/*
 * Holds one medication name against an order id for toxicology report rows.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Toxicology
{
    public class OtherMedicationViewModel
    {
        public OtherMedicationViewModel()
        {
        }

        public int OrderId { get; set; }
        public string MedicationName { get; set; }
    }
}
