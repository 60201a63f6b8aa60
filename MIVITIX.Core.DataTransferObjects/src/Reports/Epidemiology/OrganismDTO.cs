/*
 * Holds one organism's count and prevalence.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class OrganismDTO
    {
        public int OrganismId { get; set; }
        public string OrganimName { get; set; }
        public int Quantity { get; set; }
        public decimal Prevalence { get; set; }
        /// <summary>
        /// Returns the integer Quantity as a decimal.
        /// </summary>
        public decimal QuantityFormatted => Quantity;

        public string PrevalenceFormatted => string.Format("{0:0.00} %", Prevalence);
    }
}
