/*
 * Carries one per-diem charge line: units, SinglePrice, Price and descriptive text. Price is a
 * stored value, and nothing here multiplies Units by SinglePrice.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class PatientPerDiemChargeViewModel
    {
        public int PatientPerDiemId { get; set; }
        public int Units { get; set; }
        public decimal SinglePrice { get; set; }
        public decimal Price { get; set; }
        public string PerDiemType { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
    }
}
