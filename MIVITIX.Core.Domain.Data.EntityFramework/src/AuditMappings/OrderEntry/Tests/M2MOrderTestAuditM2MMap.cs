/*
 * Audits the tests attached to an order. It tracks the linked Test, shown as code and name, along
 * with Level and Cancelled. Each link row maps to an OrderAuditEntry for its OrderId, with LogType
 * OrderCreated and the property name "Tests". GetEntities reads only Id, OrderId, Order, TestId
 * and Test, then rebuilds M2MOrderTest objects in memory, so other columns are not filled from the
 * database.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    /// <summary>
    /// Configures how M2MOrderTest main audit will be tracked
    /// </summary>
    /// <seealso cref="MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.AuditM2MEntityMap{M2MOrderTest, MIVITIX.Core.Domain.Data.Entities.Audit.OrderAuditEntry}" />
    public class M2MOrderTestAuditM2MMap : AuditM2MEntityMap<M2MOrderTest, OrderAuditEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="M2MOrderTestAuditM2MMap"/> class.
        /// </summary>
        public M2MOrderTestAuditM2MMap()
        {
            // The Test navigation is shown as "code - name", and no foreign key selector is passed
            // here.
            IncludeForeignProperty(x => x.Test, test => $"{test.Code} - {test.Name}");
            // Level and Cancelled are tracked as plain values on the link row.
            Include(x => x.Level);
            Include(x => x.Cancelled);
        }

        /// <inheritdoc />
        protected override IEnumerable<M2MOrderTest> GetEntities(DbContext context, Expression<Func<M2MOrderTest, bool>> filterBy) =>
            context
                .Set<M2MOrderTest>()
                .Where(filterBy)
                .Select(x => new { x.Id, x.OrderId, x.Order, x.TestId, x.Test })
                .ToList()
                .Select(x => new M2MOrderTest { Id = x.Id, OrderId = x.OrderId, Order = x.Order, TestId = x.TestId, Test = x.Test });
        /// <inheritdoc />
        protected override OrderAuditEntry GetAuditEntry(int mainForeignKey) => new OrderAuditEntry { OrderId = mainForeignKey, LogType = LogType.OrderCreated};
        /// <inheritdoc />
        protected override Func<M2MOrderTest, int> GetMainForeignKeySelector(DbContext context) => x => x.OrderId;
        /// <inheritdoc />
        protected override string GetPropertyName() => "Tests";
        /// <inheritdoc />
        protected override string GetValue(DbContext context, M2MOrderTest entity)
        {
            // Prefers the loaded Test navigation and otherwise queries Test by TestId, for example
            // when only the key is set.
            var test = entity.Test ?? context.Set<Test>().FirstOrDefault(x => x.Id == entity.TestId);
            if (test == null)
            {
                // A missing Test is an error here, and the message names both OrderId and TestId
                // so that the failing link row can be found.
                throw new InvalidOperationException($"Unable to find Test for M2MOrderTest(OrderId = {entity.OrderId}, TestId = {entity.TestId})");
            }
            // For example, a Test with Code "A1" and Name "Glucose" gives "A1 - Glucose".
            return $"{test.Code} - {test.Name}";
        }
    }
}
