/*
 * Holds a medication's code and name as two settable strings.
 */
namespace MIVITIX.LIS.Billing.HL7.Model
{
    public class MedicationModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
