/*
 * Maps the client–salesman link entity: each row pairs one Client with one Salesman and must hold
 * a Commission.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement.Salesmen
{
    internal class M2MClientSalesRepresentativeMap : LISEntityMap<M2MClientSalesman>
    {
        public M2MClientSalesRepresentativeMap()
        {
            Property(p => p.Commission).IsRequired();

            // Both keys are non-nullable, so a link row cannot exist without its client and its
            // salesman.
            HasRequired(t => t.Client)
                .WithMany(m => m.Salesmen)
                .HasForeignKey(t => t.ClientId);

            HasRequired(t => t.Salesman)
                .WithMany(m => m.Clients)
                .HasForeignKey(t => t.SalesmanId);
        }
    }
}
