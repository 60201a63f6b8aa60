/*
 * Holds a physician's first name, last name and identifier as strings.
 */
namespace MIVITIX.LIS.Billing.HL7.Model
{
    public class PhysicianModel
    {
        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string Identifier { get; set; }
    }
}
