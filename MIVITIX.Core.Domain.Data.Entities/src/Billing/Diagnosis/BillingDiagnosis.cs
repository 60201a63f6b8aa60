/*
 * Describes a billable diagnosis code with validated code and name fields, an ICD version and a
 * Gender. It joins to orders, requisitions, standing orders, patients, life stages and permitted
 * diagnosis groups through a separate link entity for each.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis
{
	public class BillingDiagnosis : BillingRange, ICoded
	{
		/// <summary>
		/// Every collection starts empty, so callers can add links to a new diagnosis without null
		/// checks.
		/// </summary>
		public BillingDiagnosis()
		{
			Requisitions = new List<M2MBillingDiagnosisRequisition>();
			Orders = new List<M2MBillingDiagnosisOrder>();
			StandingOrders = new List<M2MBillingDiagnosisStandingOrder>();
			Patients = new List<M2MBillingDiagnosisPatient>();
			LifeStages = new List<M2MBillingDiagnosisLifeStage>();
			PermittedDiagnosis = new List<M2MBillingPermittedDiagnosisBillingDiagnosis>();
		}

		[Required]
		[MaxLength(20)]
		[RegularExpression("^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
		public string Code { get; set; }

		/// <summary>
		/// Gender is not nullable, so a diagnosis saved without setting it holds the enum's zero
		/// value.
		/// </summary>
		public Gender Gender { get; set; }

		[Required]
		[MaxLength(150)]
		public string Name { get; set; }

		[Required]
		[MaxLength(150)]
		public string ShortName { get; set; }

		public BillingIcdVersion IcdVersion { get; set; }

		[MaxLength(2000)]
		public string AlternateNames { get; set; }

		public string Description { get; set; }

		public string Comments { get; set; }

		public virtual ICollection<M2MBillingDiagnosisOrder> Orders { get; set; }
		public virtual ICollection<M2MBillingDiagnosisRequisition> Requisitions { get; set; }
		public virtual ICollection<M2MBillingDiagnosisStandingOrder> StandingOrders { get; set; }
		public virtual ICollection<M2MBillingDiagnosisLifeStage> LifeStages { get; set; }
		public virtual ICollection<M2MBillingDiagnosisPatient> Patients { get; set; }
		public virtual ICollection<M2MBillingPermittedDiagnosisBillingDiagnosis> PermittedDiagnosis { get; set; }
	}
}
