/*
 * Holds one organism's count and prevalence within a culture test.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class OrganismCultureTypeDTO
    {
        public int TestId { get; set; }
        public string TestName { get; set; }
        public int OrganismId { get; set; }
        public string OrganimName { get; set; }
        public int Quantity { get; set; }
        public decimal Prevalence { get; set; }

        /// <summary>
        /// The value is shown as already a percentage: 3.456 gives "3.46 %".
        /// </summary>
        public string PrevalenceFormatted => string.Format("{0:0.00} %", Prevalence);
    }
}
