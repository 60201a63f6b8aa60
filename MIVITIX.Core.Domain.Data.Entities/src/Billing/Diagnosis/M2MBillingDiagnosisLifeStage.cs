/*
 * Holds six link entities that join diagnoses to life stages, orders, patients, requisitions,
 * standing orders and permitted diagnosis groups. Each pairs an integer key with its navigation
 * property. Five of them carry only their two keys, and the permitted-diagnosis link also stores a
 * Position.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis
{
	public class M2MBillingDiagnosisLifeStage : LISEntity
	{
		/// <summary>
		/// Both keys are plain int, so neither side of a link can be null; a default instance holds
		/// zero in each.
		/// </summary>
		public int DiagnosisId { get; set; }
		public virtual BillingDiagnosis Diagnosis { get; set; }

		public int LifeStageId { get; set; }
		public virtual BillingLifeStage LifeStage { get; set; }
	}

	public class M2MBillingDiagnosisOrder : LISEntity
	{
		public int DiagnosisId { get; set; }
		public virtual BillingDiagnosis Diagnosis { get; set; }

		public int OrderId { get; set; }
		public virtual Order Order { get; set; }
	}

	public class M2MBillingDiagnosisPatient : LISEntity
	{
		public int DiagnosisId { get; set; }
		public virtual BillingDiagnosis Diagnosis { get; set; }

		public int PatientId { get; set; }
		public virtual Patient Patient { get; set; }
	}

	public class M2MBillingDiagnosisRequisition : LISEntity
	{
		public int DiagnosisId { get; set; }
		public virtual BillingDiagnosis Diagnosis { get; set; }

		public int RequisitionId { get; set; }
		public virtual Requisition Requisition { get; set; }
	}

	public class M2MBillingDiagnosisStandingOrder : LISEntity
	{
		public int DiagnosisId { get; set; }
		public virtual BillingDiagnosis Diagnosis { get; set; }

		public int StandingOrderId { get; set; }
		public virtual StandingOrder StandingOrder { get; set; }
	}

	public class M2MBillingPermittedDiagnosisBillingDiagnosis : LISEntity
	{
		public int BillingPermittedDiagnosisId { get; set; }
		public virtual BillingPermittedDiagnosis BillingPermittedDiagnosis { get; set; }

		public int BillingDiagnosisId { get; set; }
		public virtual BillingDiagnosis BillingDiagnosis { get; set; }

		/// <summary>
		/// Position is the only payload among these links and holds one integer per pairing of
		/// group and diagnosis. Nothing here keeps the values unique or gapless within a group.
		/// </summary>
		public int Position { get; set; }
	}
}
