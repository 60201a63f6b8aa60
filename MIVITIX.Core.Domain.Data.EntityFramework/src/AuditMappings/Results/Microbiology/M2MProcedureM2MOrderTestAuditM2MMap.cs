/*
 * Maps procedures linked to an order test onto MicrobiologyResultAuditEntry records under the name
 * "Procedures". The link row's M2MOrderTestId serves as the main key, GetAuditEntry stores it as
 * the entry's M2MOrderTestId, and GetValue labels the procedure by code and name.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class M2MProcedureM2MOrderTestAuditM2MMap : AuditM2MEntityMap<M2MProcedureM2MOrderTest, MicrobiologyResultAuditEntry>
    {
        public M2MProcedureM2MOrderTestAuditM2MMap()
        {
        }

        protected override MicrobiologyResultAuditEntry GetAuditEntry(int mainForeignKey)
        {
            var entry = new MicrobiologyResultAuditEntry
            {
                M2MOrderTestId = mainForeignKey
            };

            return entry;
        }

        protected override Func<M2MProcedureM2MOrderTest, int> GetMainForeignKeySelector([System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedParameter.Local")] DbContext context)
        {
            return x => x.M2MOrderTestId;
        }

        protected override string GetPropertyName()
        {
            return "Procedures";
        }

        /// <summary>
        /// Uses the loaded Procedure, or else loads it by ProcedureId. If both are null, it throws
        /// InvalidOperationException carrying M2MOrderTestId and ProcedureId. Code P1 and Name Q
        /// give "P1 - Q".
        /// </summary>
        protected override string GetValue(DbContext context, M2MProcedureM2MOrderTest entity)
        {
            var procedure = entity.Procedure ?? context.Set<Procedure>().FirstOrDefault(x => x.Id == entity.ProcedureId);
            if (procedure is null)
            {
                throw new InvalidOperationException($"Unable to find Procedure for M2MProcedureM2MOrderTest(M2MOrderTestId = {entity.M2MOrderTestId}, ProcedureId = {entity.ProcedureId})");
            }

            return $"{procedure.Code} - {procedure.Name}";
        }
    }
}
