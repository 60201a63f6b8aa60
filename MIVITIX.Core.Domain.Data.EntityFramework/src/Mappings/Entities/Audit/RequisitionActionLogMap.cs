/*
 * Configures RequisitionActionLog storage in the RequisitionActionLogs table and binds each log to
 * a single Requisition.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
       class RequisitionActionLogMap : LISEntityMap<RequisitionActionLog>
    {
        public RequisitionActionLogMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.RequisitionsTable));
            ToTable("RequisitionActionLogs");

            // RequisitionId is the non-nullable foreign key and Requisition.ActionLogs is the
            // inverse collection, so adding a log to that collection sets this key when changes
            // are saved.
            this.HasRequired(t => t.Requisition).WithMany(m => m.ActionLogs).HasForeignKey(t => t.RequisitionId);
        }
    }
}
