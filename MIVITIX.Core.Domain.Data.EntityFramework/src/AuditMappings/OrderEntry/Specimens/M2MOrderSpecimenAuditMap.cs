/*
 * Records changes to the specimens linked to an order in that order's Collection audit log. The
 * constructor tracks the specimen type, Ammount and Automatic of each row. The overrides key rows
 * by OrderId and label the collection "Specimens". Each row is rendered as its specimen type's
 * code and name, and an error is raised if no specimen type can be found.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Specimens
{
    public class M2MOrderSpecimenAuditMap : AuditM2MEntityMap<Order_Specimen, OrderAuditEntry>
    {
        public M2MOrderSpecimenAuditMap()
        {
            // The specimen type is shown as "Code - Name", the same text that GetValue produces.
            IncludeForeignProperty(x => x.SpecimenType, test => test.Code + " - " + test.Name);
            Include(x => x.Ammount);
            Include(x => x.Automatic);
        }

        protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            // The key is stored as OrderId, which matches the value the selector below reads from
            // each row.
            return new OrderAuditEntry { OrderId = mainForeignKey, LogType = LogType.Collection };
        }

        protected override Func<Order_Specimen, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.OrderId;
        }

        protected override string GetPropertyName()
        {
            return "Specimens";
        }

        protected override string GetValue(DbContext context, Order_Specimen entity)
        {
            // The loaded navigation is used when present, otherwise the SpecimenType set is
            // queried by SpecimenTypeId.
            var specimentType = entity.SpecimenType ?? context.Set<SpecimenType>().FirstOrDefault(x => x.Id == entity.SpecimenTypeId);

            // If nothing is found, the error names both OrderId and SpecimenTypeId and no value is
            // returned.
            if (specimentType == null)
            {
                throw new InvalidOperationException($"Unable to find SpecimenType for Order_Specimen(OrderId = {entity.OrderId}, SpecimenTypeId = {entity.SpecimenTypeId})");
            }

            // For Code "S1" and Name "Serum" this gives "S1 - Serum".
            return $"{specimentType.Code} - {specimentType.Name}";
        }
    }
}
