/*
 * Diagnosis record that adds an inherited date range to its code, naming, gender and ICD version
 * fields, along with linked life stages, permitted-diagnosis entries and patients. The entity
 * constructor fills these from BillingDiagnosis. It leaves OrderIds and RequisitionsIds null, so
 * the caller must set them.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Utils;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing.Diagnosis
{
    public class DiagnosisDTO : RangeDTO
    {
        public string Code { get; set; }
        public Gender Gender { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public BillingIcdVersion IcdVersion { get; set; }
        public string AlternateNames { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public IEnumerable<int> OrderIds { get; set; }
        public IEnumerable<int> RequisitionsIds { get; set; }
        public IEnumerable<int> LifeStages { get; set; } 
        public List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> PermittedDiagnosis { get; set; }
        public IEnumerable<int> Patients { get; set; }

        public DiagnosisDTO() { }
        /// <summary>
        /// Expects a non-null entity. Any related collection that is null on the entity leaves the
        /// matching property null.
        /// </summary>
        public DiagnosisDTO(BillingDiagnosis billingDiagnosis)
        {
            Id = billingDiagnosis.Id;
            Code = billingDiagnosis.Code;
            Gender = billingDiagnosis.Gender;
            Name = billingDiagnosis.Name;
            ShortName = billingDiagnosis.ShortName;
            IcdVersion = billingDiagnosis.IcdVersion;
            AlternateNames = billingDiagnosis.AlternateNames;
            Description = billingDiagnosis.Description;
            Comments = billingDiagnosis.Comments;
            // The six Init and Final parts are inherited members, copied exactly as stored with no
            // validation.
            InitYear = billingDiagnosis.InitYear;
            InitMonth = billingDiagnosis.InitMonth;
            InitDay = billingDiagnosis.InitDay;
            FinalYear = billingDiagnosis.FinalYear;
            FinalMonth = billingDiagnosis.FinalMonth;
            FinalDay = billingDiagnosis.FinalDay;
            Active = billingDiagnosis.Active;
            // Select is deferred, so LifeStages and Patients read the entity's collections each
            // time they are enumerated, not at construction. Later changes to those collections
            // therefore show through.
            LifeStages = billingDiagnosis.LifeStages?.Select(x => x.LifeStageId);
            // ToList copies the links at once. Each entry takes BillingDiagnosisId from this
            // diagnosis rather than from the link.
            PermittedDiagnosis = billingDiagnosis.PermittedDiagnosis?.Select(d => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO()
            {
                Id = d.Id,
                BillingDiagnosisId = billingDiagnosis.Id,
                BillingPermittedDiagnosisId = d.BillingPermittedDiagnosisId,
                Position = d.Position
            }).ToList();
            Patients = billingDiagnosis.Patients?.Select(d => d.PatientId);
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int DiagnosisId { get; set; }
    }
}
