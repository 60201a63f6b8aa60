/*
 * Configures audit logging for billing rules. The constructor registers the tracked scalar
 * properties and the related entities that are written by their Code, and UpdateAuditEntry stamps
 * each entry with the rule's Id. Links added or removed between rules and tests become one update
 * entry with one change per test under "Tests". The untyped overload checks the entity types of
 * the first association, then hands typed tuples to the typed overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.BillingRules
{
	public class BillingRuleAuditMap : AuditEntityMap<BBillingRule, BillingRuleAuditEntry>,
		IAuditAssociation<BBillingRule, Test>
	{
		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BillingRuleAuditMap"/> class.
		/// </summary>
		public BillingRuleAuditMap()
		{
			Include(x => x.Name);
			Include(x => x.BillTo);
			Include(x => x.Type);
			Include(x => x.From);
			Include(x => x.To);
			Include(x => x.BillOnly);
			Include(x => x.Microbiology);
			Include(x => x.Normal);
			Include(x => x.NormalRatio);
			Include(x => x.Pathology);
			Include(x => x.Toxicology);
			Include(x => x.ToxicologyRatio);
			Include(x => x.RemainingType);
			Include(x => x.AllTests);

			// Related entities are written by their Code in the audit log, not by their key.
			IncludeForeignProperty(x => x.BillType, x => x.Code);
			IncludeForeignProperty(x => x.Payer, x => x.Code);
			IncludeForeignProperty(x => x.Client, x => x.Code);
			IncludeForeignProperty(x => x.Patient, x => x.Code);
		}

		#endregion

		#region IAuditAssociation<BBillingRule,Test> Methods

		/// <summary>
		/// Creates the association changes.
		/// </summary>
		/// <param name="associations">The associations.</param>
		/// <returns></returns>
		public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
		{
			var associationsList = associations.ToList();

			if (!associationsList.Any())
			{
				return Enumerable.Empty<AuditEntry>();
			}

			// The type check looks only at the first association's records, so every association
			// in the batch is expected to hold the rule at index 0 and the test at index 1.
			var records = associationsList.First().Records;
			var leftEntity = records[0].Entity;
			var rightEntity = records[1].Entity;

			if (leftEntity is BBillingRule && rightEntity is Test)
			{
				return CreateAssociationChanges(associationsList
					.Select(x => (x.Records[0].Entity as BBillingRule, x.Records[1].Entity as Test, x.Action)));
			}

			return Enumerable.Empty<AuditEntry>();
		}

		/// <summary>
		/// Creates the association changes.
		/// </summary>
		/// <param name="associations">The associations.</param>
		/// <returns></returns>
		public IEnumerable<AuditEntry> CreateAssociationChanges(
			IEnumerable<(BBillingRule entity, Test association, string action)> associations)
		{
			var associationsList = associations.ToList();
			// The rule comes from the first tuple, so all tuples are expected to share one rule.
			// The untyped overload calls this only after checking that the list is not empty.
			var billingRule = associationsList.FirstOrDefault().entity;
			// One update entry per call collects every test change.
			var auditEntry = new BillingRuleAuditEntry
			{
				BillingRuleId = billingRule.Id,
				Changes = new List<ChangeEntry>(),
				LogType = LogType.BillingRule,
				Type = ActionType.Update,
				Active = true,
			};

			foreach (var (_, association, action) in associationsList)
			{
				// Any action other than "Insert" is recorded as Delete. For example, "Insert"
				// gives ChangeType.Insert and "Delete" gives ChangeType.Delete.
				var change = new ChangeEntry
				{
					Active = true,
					ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
					PropertyName = "Tests",
					Value = $"{association.Code} - {association.Name}",
					LastModifiedDate = DateTime.UtcNow,
					CreatedDate = DateTime.UtcNow
				};

				auditEntry.Changes.Add(change);
			}

			return new[] { auditEntry };
		}

		#endregion

		/// <summary>
		/// Updates the audit entry.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <param name="auditEntry">The audit entry.</param>
		protected override void UpdateAuditEntry(BBillingRule entity, ref BillingRuleAuditEntry auditEntry)
		{
			// A null entity leaves the entry unchanged.
			if (entity is null)
			{
				return;
			}

			auditEntry.BillingRuleId = entity.Id;
		}
	}
}
