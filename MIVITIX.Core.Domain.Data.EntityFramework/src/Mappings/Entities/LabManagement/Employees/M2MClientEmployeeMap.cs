/*
 * Maps an explicit join entity between clients and employees. Each row needs both keys, and
 * Client.Employees and Employee.Clients hold these rows rather than each other.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement.Employees;

internal class M2MClientEmployeeMap : LISEntityMap<M2MClientEmployee>
{
    public M2MClientEmployeeMap()
    {
        HasRequired(t => t.Client)
            .WithMany(m => m.Employees)
            .HasForeignKey(t => t.ClientId);

        HasRequired(t => t.Employee)
            .WithMany(m => m.Clients)
            .HasForeignKey(t => t.EmployeeId);
    }
}
