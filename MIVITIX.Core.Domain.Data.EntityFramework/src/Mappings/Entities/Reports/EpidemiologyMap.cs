/*
 * Links an Epidemiology record optionally to a Client through ClientId. Client gets no collection
 * pointing back, and a null ClientId means no client.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Reports;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Reports;

/// <summary>
/// EpidemiologyMap
/// </summary>
internal class EpidemiologyMap : LISEntityMap<Epidemiology>
{
    public EpidemiologyMap()
    {
        HasOptional<Client>(t => t.Client)
            .WithMany()
            .HasForeignKey(t => t.ClientId);
    }
}
