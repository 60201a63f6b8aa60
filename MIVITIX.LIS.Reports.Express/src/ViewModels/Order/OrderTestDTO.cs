/*
 * Carries one test line of an order, with identifiers, test and specimen names, comments,
 * frequency and clinical significance. It has no logic.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Order
{
    public class OrderTestDTO
    {
        public int Id { get; set; } 
        public int TestId { get; set; }
        public string TestName { get; set; } 
        public string SpecimenTypeName { get; set; } 
        public string SpecimentRequerimentComment { get; set; }
        public string Frecuency { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// Nullable, so a test may have no position value at all.
        /// </summary>
        public int? PhyPosition { get; set; }
        public string StandindOrderRequisitionComment { get; set; }
        public string TestSpecimentComment { get; set; }
        public string ClinicalSignificance { get; set; }
    }

}
