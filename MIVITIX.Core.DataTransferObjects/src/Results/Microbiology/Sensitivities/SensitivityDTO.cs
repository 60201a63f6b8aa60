/*
 * Sensitivity record built either empty or from a BillingSensitivity entity. The entity's Id,
 * Code, Name, Description, CptCodeId (as BillingCptCodeId) and Active are copied across.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities
{
    public class SensitivityDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? BillingCptCodeId { get; set; }

        public SensitivityDTO()
        {

        }

        /// <summary>
        /// C# concatenation treats null as empty, so Name null with Code "A1" gives " (A1)".
        /// </summary>
        public string NameFormatted => Name + " (" + Code + ")";

        public SensitivityDTO(BillingSensitivity billingSensitivity)
        {
            Id = billingSensitivity.Id;
            Code = billingSensitivity.Code;
            Name = billingSensitivity.Name;
            Description = billingSensitivity.Description;
            BillingCptCodeId = billingSensitivity.CptCodeId;
            Active = billingSensitivity.Active;
        }
    }
}
