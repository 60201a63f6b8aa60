/*
 * Groups diagnoses into a named, ordered set with an optional billing code. The set is scoped by
 * bill types, payers and clients, and each scope pairs an All flag with an explicit collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis
{
	public class BillingPermittedDiagnosis : BillingRange
	{
		public BillingPermittedDiagnosis()
		{
			// Only Diagnosis is initialized here, so BillTypes, Payers and Clients stay null on a
			// new instance.
			this.Diagnosis = new List<M2MBillingPermittedDiagnosisBillingDiagnosis>();
		}

		[Required]
		[MaxLength(100)]
		public string Name { get; set; }

		public Gender Gender { get; set; }
		public string Comments { get; set; }

		public int? CptCodeId { get; set; }
		public virtual BillingCptCode CptCode { get; set; }

		public virtual ICollection<M2MBillingPermittedDiagnosisBillingDiagnosis> Diagnosis { get; set; }

		/// <summary>
		/// The entity does not check that an All flag agrees with its collection, so a flag can be
		/// true while the matching collection also has entries.
		/// </summary>
		public bool AllBillTypes { get; set; }
		public virtual ICollection<BillingBillType> BillTypes { get; set; }

		public bool AllPayers { get; set; }
		public virtual ICollection<BillingPayer> Payers { get; set; }

		public bool AllClients { get; set; }
		public virtual ICollection<Client> Clients { get; set; }
	}
}
