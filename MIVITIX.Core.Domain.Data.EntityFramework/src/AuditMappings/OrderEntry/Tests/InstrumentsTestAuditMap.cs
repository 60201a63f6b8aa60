using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    /// <summary>
    /// Configures how InstrumentsTest main audit will be tracked
    /// </summary>
    /// <seealso cref="MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.AuditM2MEntityMap{MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments.TestInstrument, MIVITIX.Core.Domain.Data.Entities.Audit.TestAuditEntry}" />
    public class InstrumentsTestAuditMap : AuditM2MEntityMap<TestInstrument, TestAuditEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentsTestAuditMap"/> class.
        /// </summary>
        public InstrumentsTestAuditMap()
        {
            // The linked instrument is recorded under its "code - name" label rather than its key,
            // so the history reads the same as the value written by GetValue below.
            IncludeForeignProperty(x => x.Instrument,
                instrument => $"{instrument.Code} - {instrument.Name}");
            // Each of these columns of the link row is tracked separately, so a change to any of
            // them lands in the parent test's history.
            Include(x => x.InstrumentTestCode);
            Include(x => x.Order);
            Include(x => x.Result);
            Include(x => x.Sort);
        }

        /// <inheritdoc />
        protected override TestAuditEntry GetAuditEntry(int mainForeignKey) => new TestAuditEntry { TestId = mainForeignKey, LogType = LogType.Update};
        /// <inheritdoc />
        protected override Func<TestInstrument, int> GetMainForeignKeySelector(DbContext context) => x => x.TestId;
        /// <inheritdoc />
        protected override string GetPropertyName() => "Instrument";
        /// <inheritdoc />
        protected override string GetValue(DbContext context, TestInstrument entity)
        {
            // Falls back to a query by InstrumentId when the navigation is not loaded, for example
            // on a link row that was removed.
            var instrument = entity.Instrument ?? context.Set<Instrument>().FirstOrDefault(x => x.Id == entity.InstrumentId);
            return $"{instrument.Code} - {instrument.Name}";
        }
    }
}
