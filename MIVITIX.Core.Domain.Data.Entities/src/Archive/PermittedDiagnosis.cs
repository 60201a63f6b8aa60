/*
 * Ties a required CptCode to an age window given by MinimumAge and MaximumAge, a gender text of up
 * to 10 characters and optional Client, BillType and Payer links. Its diagnoses are listed through
 * M2MDiagnosisPermittedDiagnosis join rows, each with its own Sort value.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class PermittedDiagnosis : LISEntity
    {
        /// <summary>
        /// The join collection starts empty rather than null, so rows can be added to it right
        /// away.
        /// </summary>
        public PermittedDiagnosis()
        {
            this.M2MDiagnosisPermitedDiagnosis = new List<M2MDiagnosisPermittedDiagnosis>();
        }
        public virtual Age MinimumAge { get; set; }
        public virtual Age MaximumAge { get; set; }

        [MaxLength(10)]
        public virtual string Gender { get; set; }

        public virtual int CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }
        public virtual int? ClientId { get; set; }
        public virtual Client Client { get; set; }
        public virtual int? BillTypeId { get; set; }
        public virtual BillType BillType { get; set; }
        public virtual int? PayerId { get; set; }
        public virtual Payer Payer { get; set; }
        public virtual string Comments { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        public virtual ICollection<M2MDiagnosisPermittedDiagnosis> M2MDiagnosisPermitedDiagnosis { get; set; }
    }
}
