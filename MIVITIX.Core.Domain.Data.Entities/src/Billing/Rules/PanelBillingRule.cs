/*
 * Defines a named panel billing rule made of an optional Panel test, a collection of tests,
 * bill-to flags and an effective date. It also has scope collections for bill types, payers,
 * clients and patients, each with an All flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules
{
	public class PanelBillingRule : LISEntity
	{
		[Required]
		[MaxLength(100)]
		public string Name { get; set; }

		public bool BillToInsurance { get; set; }
		public bool BillToClient { get; set; }
		public bool BillToPatient { get; set; }

		public DateTime? EffectiveDate { get; set; }

		public bool AllBillTypes { get; set; }
		public bool AllPayers { get; set; }
		public bool AllClients { get; set; }
		public bool AllPatients { get; set; }
		public bool AllTest { get; set; }

		public string Comments { get; set; }

		/// <summary>
		/// Panel and the Test collection both point at Test, so the same test can appear in either
		/// or both; AllTest is the flag that sits beside the collection.
		/// </summary>
		public int? PanelId { get; set; }
		public virtual Test Panel { get; set; }

		public virtual ICollection<Test> Test { get; set; }
		public virtual ICollection<BillingBillType> BillTypes { get; set; }
		public virtual ICollection<BillingPayer> Payers { get; set; }
		public virtual ICollection<Client> Clients { get; set; }
		public virtual ICollection<Patient> Patients { get; set; }
	}
}
