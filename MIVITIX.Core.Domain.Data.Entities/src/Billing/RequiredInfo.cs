/*
 * Holds a set of yes/no flags for patient, insured, attorney, physician and order details, plus a
 * count of diagnoses. The class carries no logic, so what each flag controls is decided by the
 * code that reads it.
 */
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class RequiredInfo : LISEntity
    {
        /// <summary>
        /// A new instance starts with NumberOfDiagnoses at 1 rather than 0, while every flag starts
        /// false, the default for bool.
        /// </summary>
        public RequiredInfo()
        {
            NumberOfDiagnoses = 1;
        }
        public bool PatientBirthdate { get; set; }
        public bool PatientGender { get; set; }
        public bool PatientEmployer { get; set; }
        public bool PatientPhone { get; set; }
        public bool InsuredAddress { get; set; }
        public bool InsuranceId { get; set; }
        public bool InsuranceGroup { get; set; }
        public bool InsuredsGender { get; set; }
        public bool RelationshipInsured { get; set; }
        public bool InsurancePlan { get; set; }
        public bool Attorney { get; set; }
        public bool AttorneysAddress { get; set; }
        public bool DateOfInjury { get; set; }
        public bool OrderingPhysician { get; set; }
        public bool PhisiciansAddress { get; set; }
        public bool ProviderID { get; set; }
        public bool NPI { get; set; }
        public bool UPIN { get; set; }
        public bool OrderDate { get; set; }
        public int NumberOfDiagnoses { get; set; }
        public bool InsuredZipCodeExtra { get; set; }
    }
}
