/*
 * Stores the archived BillableM2MOrderProcedure entity in the BillableM2MOrderProcedures table,
 * with a link to a procedure that every row must have and a link to a procedure test that a row
 * may leave empty.
 */
using System;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    class BillableM2MOrderProcedureMap : LISEntityMap<BillableM2MOrderProcedure>
    {


        public BillableM2MOrderProcedureMap()
        {
            Map(t =>
                {
                    t.Requires(m => m.BillableType).Equals((BillableType.Procedures));
                });
            ToTable("BillableM2MOrderProcedures");

            HasRequired(t => t.Procedure)
                .WithMany()
                .HasForeignKey(t => t.ProcedureId);

            // Because this link is optional, ProcedureTestId is a nullable key, and a row with no
            // procedure test still saves.
            HasOptional(t => t.ProcedureTest)
                .WithMany()
                .HasForeignKey(t => t.ProcedureTestId);
        }
    }
}
