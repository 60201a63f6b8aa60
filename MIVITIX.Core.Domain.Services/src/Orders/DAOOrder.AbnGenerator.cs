/*
 * Builds a deferred projection of the given order query into ABN summary DTOs; nothing runs until
 * the caller enumerates the result.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.Data.SqlClient;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        /// <summary>
        /// Adds no filtering, so each order in source yields one DTO, and any where-clauses,
        /// ordering or paging are left to the caller.
        /// </summary>
        IQueryable<OrderAbnDTO> DAOOrderAbnGenerator(IQueryable<Order> source) // prepare Orders query to be masked in DTO
        {
            // Tests keeps only the short names of tests with frequency limitations or marked
            // research-only, so an order with neither gets an empty sequence.
            return source
           .Select(w => new OrderAbnDTO
           {
               Id = w.Id,
               Code = w.CodeValue,
               FirstName = w.PatientFirstName,
               LastName = w.PatientLastName,
               ClientName = w.PatientClient.Name,
               Tests = w.Tests.Where(z => z.Test.FrequencyLimitations || z.Test.ResearchOnly).Select(t=> t.Test.ShortName),
               Status = w.Status,
               BillingStatus = w.BillingStatus,
               AbnStatus = w.ABNStatus,
               Active = w.Active
           });
        }
    }
}
