/*
 * Diagnosis entry, a code and a name, used on insurance charges; its text form is the name.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class DiagnosisInsuranceDTO : LISDTO
    {
        public DiagnosisInsuranceDTO() { }

        /// <summary>
        /// Copies only Id, Code and Name, and no other inherited members; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public DiagnosisInsuranceDTO(DiagnosisInsuranceDTO dxDTO)
        {
            Id = dxDTO.Id;
            Code = dxDTO.Code;
            Name = dxDTO.Name;
        }

        public string Code { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            // Display text is the name alone, so a null Name shows as null.
            return Name;
        }
    }
}
