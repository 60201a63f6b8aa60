/*
 * Audits the links between billing CPT codes and tests. It registers the linked CPT code, shown as
 * code and name and keyed by BillingCptCodeId, and Quantity as tracked properties. The overrides
 * turn each link row into an Update-type TestAuditEntry for the link's TestId, labelled "Cpt
 * Code", with the CPT code text as its value.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    /// <summary>
    /// Configures how M2MBillingCptCodeTest main audit will be tracked
    /// </summary>
    /// <seealso cref="MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.AuditM2MEntityMap{MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes.M2MBillingCptCodeTest, MIVITIX.Core.Domain.Data.Entities.Audit.TestAuditEntry}" />
    public class M2MBillingCptCodeTestAuditMap : AuditM2MEntityMap<M2MBillingCptCodeTest, TestAuditEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="M2MBillingCptCodeTestAuditMap"/> class.
        /// </summary>
        public M2MBillingCptCodeTestAuditMap()
        {
            // The foreign key selector is passed explicitly and points at BillingCptCodeId.
            IncludeForeignProperty(x => x.CptCode, x => $"{x.Code} - {x.Name}",
                foreignKeySelector: x => x.BillingCptCodeId);
            Include(x => x.Quantity);
        }

        /// <inheritdoc />
        protected override TestAuditEntry GetAuditEntry(int mainForeignKey) => new TestAuditEntry { TestId = mainForeignKey, LogType = LogType.Update};
        /// <inheritdoc />
        protected override Func<M2MBillingCptCodeTest, int> GetMainForeignKeySelector(DbContext context) => x => x.TestId;
        /// <inheritdoc />
        protected override string GetPropertyName() => "Cpt Code";
        /// <inheritdoc />
        protected override string GetValue(DbContext context, M2MBillingCptCodeTest entity)
        {
            // Uses the loaded CptCode navigation when it is present, and otherwise queries
            // BillingCptCode by BillingCptCodeId.
            var cptCode = entity.CptCode ?? context.Set<BillingCptCode>().FirstOrDefault(x => x.Id == entity.BillingCptCodeId);
            // Null-conditional access means a CPT code that cannot be found gives " - " instead of
            // throwing, because null interpolates as an empty string.
            return $"{cptCode?.Code} - {cptCode?.Name}";
        }
    }
}
