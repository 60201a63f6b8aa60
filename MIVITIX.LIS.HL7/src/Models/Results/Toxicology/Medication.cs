/*
 * Pairs a medication code with its name.
 */
namespace MIVITIX.LIS.HL7.Models.Results.Toxicology
{
    public class Medication
    {
        public Medication()
        {
        }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
