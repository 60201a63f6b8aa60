/*
 * Joins one client to one employee as its own row and stores an integer Sort value for that
 * pairing.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees
{
    public class M2MClientEmployee : LISEntity
    {
        public int ClientId { get; set; }
        public virtual Client Client { get; set; }
        public int EmployeeId { get; set; }
        public virtual Employee Employee { get; set; }
        public int Sort { get; set; }
    }
}
