
/*
 * Carries a patient's code and first, middle and last names for autovalidation rules.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations
{
    public class PatientAutovalidationDTO : LISDTO
    {
        public string Code { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
    }
}
