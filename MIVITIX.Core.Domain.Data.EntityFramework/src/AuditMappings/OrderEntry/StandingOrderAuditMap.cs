/*
 * Builds audit records for standing orders. The constructor passes StandingOrder properties to the
 * base map, with lambdas that turn related entities into display text. The
 * CreateAssociationChanges overload that takes AssociationEntry items checks the entity types in
 * the first entry's two records. It then forwards every entry, as typed tuples, to the overload
 * for collection sites, physicians or billing life stages. Each typed overload folds its whole
 * batch into one OrderAuditEntry for the first tuple's order, with one ChangeEntry per tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Shared.Enums;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry
{
	public class StandingOrderAuditMap : AuditEntityMap<StandingOrder, StandingOrderAuditEntry>
	{
		public StandingOrderAuditMap()
		{
			// Related entities are formatted as text for the audit; a test with Code "GLU" and
			// Name "Glucose" becomes "GLU - Glucose".
			IncludeForeignProperty(x => x.Patient, x => $"{x.LastName}, {x.FirstName}");
			IncludeForeignProperty(x => x.Test, x => $"{x.Code} - {x.Name}");
			// The ?. yields null instead of throwing when the schedule has no Recurrence.
			Include(x => x.Schedule, x => x.Recurrence?.Description);
			IncludeForeignProperty(x => x.Physician, p => $"{p.LastName}, {p.FirstName}");

			// Patient details held on the standing order itself are passed as plain values, with
			// no formatting lambda.
			Include(x => x.PatientFirstName);
			Include(x => x.PatientLastName);
			Include(x => x.PatientMiddleName);
			Include(x => x.PatientGender);
			Include(x => x.PatientCivilStatus);
			Include(x => x.PatientMedicalRecordId);
			IncludeForeignProperty(x => x.PatientClient, x => $"{x.Code} - {x.Name}");
			// The ?? substitutes an empty string when the related record has no name.
			IncludeForeignProperty(x => x.PatientRoom, x => x.Name ?? "");
			IncludeForeignProperty(x => x.PatientUnit, x => x.Name ?? "");
			IncludeForeignProperty(x => x.PatientCountry, x => $"{x.ISOCode} - {x.Name}");
			IncludeForeignProperty(x => x.PatientState, x => $"{x.USPCode} - {x.Name}");
			IncludeForeignProperty(x => x.PatientCity, x => x.Name ?? "");
			IncludeForeignProperty(x => x.PatientZipCode, x => x.Code ?? "");
			Include(x => x.PatientZipCodeExtra);
			Include(x => x.PatientAddress);
			Include(x => x.PatientBed);
			IncludeForeignProperty(x => x.PatientPrimaryPhysician, p => $"{p.LastName}, {p.FirstName}");

			Include(x => x.LastStatus);
			Include(x => x.Status);

			Include(x => x.RequisitionComments);
			Include(x => x.SpecimenComments);

			Include(x => x.SendNotification);
			Include(x => x.DoNotPool);

		}
		/// <summary>
		/// Two inserted life stages for one order yield a single entry holding two "Life Stages"
		/// changes.
		/// </summary>
		public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Order order, BillingLifeStage billingLifeStage, string action)> associations)
		{
			// Materialising once lets the first element and the loop share one enumeration of a
			// possibly lazy Select.
			var list = associations.ToList();
			var order = list.FirstOrDefault().order;
			var res = new OrderAuditEntry()
			{
				OrderId = order.Id
			};
			res.Changes = new List<ChangeEntry>();
			res.LogType = LogType.Order;
			res.Type = ActionType.Update;
			res.Active = true;

			// Only the exact string "Insert" maps to an insert; any other action, including null,
			// is recorded as a delete.
			foreach ((Order _, BillingLifeStage billingLifeStage, string action) in list)
				res.Changes.Add(new ChangeEntry()
				{
					Active = true,
					ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
					PropertyName = "Life Stages",
					Value = $"{billingLifeStage.Code} - {billingLifeStage.Name}",
					LastModifiedDate = DateTime.UtcNow,
					CreatedDate = DateTime.UtcNow
				});

			// The whole batch is returned as one entry in a one-element array.
			return new[] { res };

		}
		/// <summary>
		/// Only the first entry's record types choose the target overload, and every entry is then
		/// projected with that same pair of types.
		/// </summary>
		public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
		{
			var list = associations.ToList();
			// Returning early keeps the First() call and the record indexing below from running on
			// an empty batch.
			if (!list.Any()) return Enumerable.Empty<AuditEntry>();

			var records = list.First().Records;
			// The Order is expected at index 0 and the associated entity at index 1.
			var newEntity = records[0];
			var existingEntity = records[1];

			if (newEntity.Entity is Order && existingEntity.Entity is CollectionSite)
				return CreateAssociationChanges(list.Select(x =>
					(x.Records[0].Entity as Order,
						x.Records[1].Entity as CollectionSite,
						x.Action)));
			if (newEntity.Entity is Order && existingEntity.Entity is Physician)
				return CreateAssociationChanges(list.Select(x =>
					(x.Records[0].Entity as Order,
						x.Records[1].Entity as Physician,
						x.Action)));
			if (newEntity.Entity is Order && existingEntity.Entity is BillingLifeStage)
				return CreateAssociationChanges(list.Select(x =>
					(x.Records[0].Entity as Order,
						x.Records[1].Entity as BillingLifeStage,
						x.Action)));

			// Any other type pairing produces no audit entries.
			return Enumerable.Empty<AuditEntry>();
		}
		/// <summary>
		/// Collection sites are recorded as "Code - Name" under "Collection Sites".
		/// </summary>
		public IEnumerable<AuditEntry> CreateAssociationChanges(
			IEnumerable<(Order order, CollectionSite collectionSite, string action)> associations)
		{
			var list = associations.ToList();
			var order = list.FirstOrDefault().order;
			var res = new OrderAuditEntry()
			{
				OrderId = order.Id
			};
			res.Changes = new List<ChangeEntry>();
			res.LogType = LogType.Order;
			res.Type = ActionType.Update;
			res.Active = true;

			foreach ((Order _, CollectionSite collectionSite, string action) in list)
				res.Changes.Add(new ChangeEntry()
				{
					Active = true,
					ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
					PropertyName = "Collection Sites",
					Value = $"{collectionSite.Code} - {collectionSite.Name}",
					LastModifiedDate = DateTime.UtcNow,
					CreatedDate = DateTime.UtcNow
				});

			return new[] { res };

		}
		/// <summary>
		/// Physicians are recorded as "LastName, FirstName" under "Physicians".
		/// </summary>
		public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Order order, Physician physician, string action)> associations)
		{
			var list = associations.ToList();
			var order = list.FirstOrDefault().order;
			var res = new OrderAuditEntry()
			{
				OrderId = order.Id
			};
			res.Changes = new List<ChangeEntry>();
			res.LogType = LogType.Order;
			res.Type = ActionType.Update;
			res.Active = true;

			foreach ((Order _, Physician physician, string action) in list)
				res.Changes.Add(new ChangeEntry()
				{
					Active = true,
					ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
					PropertyName = "Physicians",
					Value = $"{physician.LastName}, {physician.FirstName}",
					LastModifiedDate = DateTime.UtcNow,
					CreatedDate = DateTime.UtcNow
				});

			return new[] { res };

		}

		/// <summary>
		/// A null entity leaves the audit entry unchanged; otherwise the entry is tied to the
		/// standing order's Id.
		/// </summary>
		protected override void UpdateAuditEntry(StandingOrder entity, ref StandingOrderAuditEntry auditEntry)
		{
			if (entity == null)
			{
				return;
			}

			auditEntry.StandingOrderId = entity.Id;
		}
	}
}
