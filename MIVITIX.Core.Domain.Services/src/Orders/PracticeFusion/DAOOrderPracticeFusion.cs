using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Orders.PracticeFusion
{
    public class DAOOrderPracticeFusion : DAO<Order>, IDAOOrderPracticeFusion
    {
        public DAOOrderPracticeFusion(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<OrderPracticeFusionDTO> GetAllOrderPracticeFusion()
        {
            return Projection(GetAll(true));
        }

        public IQueryable<OrderPracticeFusionDTO> GetActiveOrderPracticeFusion()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Orders with their patient, location and level-0 tests; the last transmission to Practice Fusion gives its
        /// time and status.
        /// </summary>
        public static IQueryable<OrderPracticeFusionDTO> Projection(IQueryable<Order> data)
        {
            return data.Select(x => new OrderPracticeFusionDTO
            {
                Id = x.Id,
                Active = x.Active,
                RowVersion = x.RowVersion,
                Code = x.CodeValue,
                CollectionDate = x.CollectionDate,
                ReceivedDate = x.ReceivedDate,
                PatientId = x.PatientId,
                LastName = x.PatientLastName,
                FirstName = x.PatientFirstName,
                BirthDate = x.Patient.BirthDate,
                Client = x.PatientClient.Name,
                Unit = x.PatientUnit.Name,
                Room = x.PatientRoom.Name,
                Bed = x.PatientBed,
                Tests = x.Tests.Where(t => t.Level == 0).Select(t => new TestBasicDTO
                {
                    Id = t.TestId,
                    Name = t.Test.Name,
                    Code = t.Test.Code,
                    ShortName = t.Test.ShortName
                }),
                Status = x.Status,
                Documents = x.Documents.Select(d => d.Id).ToList(),
                Cases = x.Cases.Select(c => c.Id).ToList(),
                LastSentToPracticeFusion = x.Transmissions.OrderByDescending(t => t.EventDatetime).Select(t => (System.DateTime?)t.EventDatetime).FirstOrDefault(),
                TransmissionStatus = x.Transmissions.OrderByDescending(t => t.EventDatetime).Select(t => t.Status).FirstOrDefault()
            });
        }
    }
}
