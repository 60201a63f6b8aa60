/*
 * Audits links between QC controls and tests as changes to a "QCControls" property of the test.
 * Entries have LogType QC and are keyed by the test's Id, and each linked control is displayed as
 * its code and name.
 */
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.QC
{
    public class M2MQCControlTestAuditMap : AuditM2MEntityMap<M2MQCControlTest, TestAuditEntry>
    {
        public M2MQCControlTestAuditMap()
        {
            IncludeForeignProperty(x=>x.QCControl, control => $"{control.Code} - {control.Name}");
        }

        protected override TestAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var lAuditEntry = new TestAuditEntry { TestId = mainForeignKey, LogType = LogType.QC };
            return lAuditEntry;
        }

        protected override System.Func<M2MQCControlTest, int> GetMainForeignKeySelector(DbContext context)
        {
            // The test side of the link is the main key, so entries are keyed to the test rather
            // than to the control.
            return x => x.TestId;
        }

        protected override string GetPropertyName()
        {
            return "QCControls";
        }

        /// <summary>
        /// Falls back to a lookup by QCControlId when the navigation is not loaded.
        /// </summary>
        protected override string GetValue(DbContext context, M2MQCControlTest entity)
        {
            var control = entity.QCControl ?? context.Set<QCControl>().FirstOrDefault(x => x.Id == entity.QCControlId);
            // Produces the same code-and-name text whether the control came from the navigation or
            // from the lookup.
            return $"{control.Code} - {control.Name}";
        }
    }
}
