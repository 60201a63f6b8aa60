/*
 * Records changes to the specimens linked to a requisition in that requisition's audit log. This
 * mirrors M2MOrderSpecimenAuditMap but is keyed by RequisitionId and creates entries of the
 * Requisition type. It tracks the specimen type, Ammount and Automatic of each row. Rows are
 * labelled "Specimens" and rendered as the specimen type's code and name.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Specimens
{
    public class M2MRequisitionSpecimenAuditMap : AuditM2MEntityMap<RequisitionSpecimen, RequisitionAuditEntry>
    {
        public M2MRequisitionSpecimenAuditMap()
        {
            // The specimen type is shown as "Code - Name", the same text that GetValue produces.
            IncludeForeignProperty(x => x.SpecimenType, test => test.Code + " - " + test.Name);
            Include(x => x.Ammount);
            Include(x => x.Automatic);
        }

        protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
        {
            // The key is stored as RequisitionId, which matches the value the selector below
            // reads.
            return new RequisitionAuditEntry { RequisitionId = mainForeignKey, LogType = LogType.Requisition };
        }

        protected override Func<RequisitionSpecimen, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.RequisitionId;
        }

        protected override string GetPropertyName()
        {
            return "Specimens";
        }

        protected override string GetValue(DbContext context, RequisitionSpecimen entity)
        {
            // The loaded navigation is used when present, otherwise the SpecimenType set is
            // queried by SpecimenTypeId.
            var specimentType = entity.SpecimenType ?? context.Set<SpecimenType>().FirstOrDefault(x => x.Id == entity.SpecimenTypeId);

            // If nothing is found, the error names both RequisitionId and SpecimenTypeId and no
            // value is returned.
            if (specimentType == null)
            {
                throw new InvalidOperationException($"Unable to find SpecimenType for RequisitionSpecimen(RequisitionId = {entity.RequisitionId}, SpecimenTypeId = {entity.SpecimenTypeId})");
            }
            
            // For Code "S1" and Name "Serum" this gives "S1 - Serum".
            return $"{specimentType.Code} - {specimentType.Name}";
        }
    }
}
