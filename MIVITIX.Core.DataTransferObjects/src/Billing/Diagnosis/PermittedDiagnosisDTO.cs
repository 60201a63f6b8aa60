/*
 * Permitted-diagnosis set: a date-ranged group of positioned diagnosis entries with a gender and
 * an optional CPT code. Its bill type, payer and client scopes are each given as an All flag plus
 * an id list. The entity constructor copies all of this from BillingPermittedDiagnosis, and the
 * empty constructor leaves every list null and every flag false.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Utils;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing.Diagnosis
{
    public class PermittedDiagnosisDTO : RangeDTO
    {
        public string Name { get; set; }
        public Gender Gender { get; set; }
        public string Comments { get; set; }
        public int? CptCodeId { get; set; }
        public string CptCodeName { get; set; }
        public List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> Diagnosis { get; set; }

        public bool AllBillTypes { get; set; }
        public IEnumerable<int> BillTypes { get; set; }

        public bool AllPayers { get; set; }
        public IEnumerable<int> Payers { get; set; }

        public bool AllClients { get; set; }
        public IEnumerable<int> Clients { get; set; }


        public PermittedDiagnosisDTO() { }
        /// <summary>
        /// Needs a non-null entity. Id, Active and the six range parts are inherited members,
        /// copied unchanged.
        /// </summary>
        public PermittedDiagnosisDTO(BillingPermittedDiagnosis permittedDiagnosis)
        {
            Id = permittedDiagnosis.Id;
            Active = permittedDiagnosis.Active;
            InitYear = permittedDiagnosis.InitYear;
            InitMonth = permittedDiagnosis.InitMonth;
            InitDay = permittedDiagnosis.InitDay;
            FinalYear = permittedDiagnosis.FinalYear;
            FinalMonth = permittedDiagnosis.FinalMonth;
            FinalDay = permittedDiagnosis.FinalDay;
            Name = permittedDiagnosis.Name;
            Gender = permittedDiagnosis.Gender;
            Comments = permittedDiagnosis.Comments;

            CptCodeId = permittedDiagnosis?.CptCodeId;
            CptCodeName = permittedDiagnosis?.Name;

            // ToList copies the entries at once, and each entry's BillingPermittedDiagnosisId
            // comes from this set. A null Diagnosis collection on the entity leaves the property
            // null.
            Diagnosis = permittedDiagnosis.Diagnosis?.Select(d => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO()
            {
                Id = d.Id,
                BillingDiagnosisId = d.BillingDiagnosisId,
                BillingPermittedDiagnosisId = permittedDiagnosis.Id,
                Position = d.Position
            }).ToList();

            // Each All flag and its id list are copied independently. The constructor does not
            // clear or check a list when its flag is true.
            AllBillTypes = permittedDiagnosis.AllBillTypes;
            // This list and the payer and client lists below are deferred projections over the
            // entity's collections, evaluated again on each enumeration. A null collection gives a
            // null list.
            BillTypes = permittedDiagnosis.BillTypes?.Select(d => d.Id);

            AllPayers = permittedDiagnosis.AllPayers;
            Payers = permittedDiagnosis.Payers?.Select(d => d.Id);

            AllClients = permittedDiagnosis.AllClients;
            Clients = permittedDiagnosis.Clients?.Select(d => d.Id);
        }
    }
}
