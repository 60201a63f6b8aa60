using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Results.Inquiry
{
    public class DAOInquiry : DAO<M2MOrderTest>, IDAOInquiry
    {
        public DAOInquiry(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IEnumerable<OrderDTO> GetOrders(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            return ProjectOrders(_context.GetRepository<Order>().GetAll(true).Where(x => ids.Contains(x.Id))).ToList();
        }

        public IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResult(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            return GetAll(true).Where(x => ids.Contains(x.OrderId) && x.Test.Type == TestType.Microbiology)
                .Select(x => new OrderMicrobiologyResultDTO
                {
                    Id = x.Id,
                    Active = x.Active,
                    OrderId = x.OrderId,
                    OrderCode = x.Order.CodeValue,
                    TestId = x.TestId,
                    TestCode = x.Test.Code,
                    TestName = x.Test.Name,
                    ResultType = x.Test.ResultType,
                    Status = x.Status,
                    Level = x.Level,
                    Flag = x.MicroFlag,
                    HaveSensitivity = x.MicrobiologyFinalResult.Organisms.Any(o => o.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Any()),
                    Reviewed = x.Reviewed,
                    Released = x.Released,
                    ReleasedDate = x.ReleasedDate,
                    MarkedForReRun = x.MarkedForRerun
                }).ToList();
        }

        public IEnumerable<OrderResultDTO> GetResults(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            return GetAll(true).Where(x => ids.Contains(x.OrderId) && x.Test.Type != TestType.Microbiology)
                .Select(x => new OrderResultDTO
                {
                    Id = x.Id,
                    Active = x.Active,
                    OrderId = x.OrderId,
                    OrderCode = x.Order.CodeValue,
                    ClientId = x.Order.PatientClientId,
                    TestCode = x.Test.Code,
                    TestName = x.Test.Name,
                    Unit = x.MeasuringUnit,
                    RefRange = x.ReferenceRange,
                    Comments = x.Comments,
                    Status = x.Status,
                    TestType = x.Test.Type,
                    ResultType = x.Test.ResultType,
                    ResultScale = x.Test.ResultScale,
                    Result = x.ValidRun.Result,
                    ReportAs = x.ValidRun.ReportAs,
                    SpecialResult = x.ValidRun.SpecialResult,
                    CutOff = x.ValidRun.Cutoff,
                    Flag = x.ValidRun.Flag,
                    RXVerification = x.ValidRun.ToxicologyVerificationValue,
                    TestGroupSort = x.Test.TestGroup.OrdinalNumber,
                    TestSort = x.Test.Sort,
                    Level = x.Level,
                    IsReleased = x.Released
                }).ToList();
        }

        /// <summary>
        /// Whether any test of the given orders is released.
        /// </summary>
        public bool HaveTestReleased(IEnumerable<int> ids)
        {
            var orderIds = ids.ToList();
            return GetAll(true).Any(x => orderIds.Contains(x.OrderId) && x.Released);
        }

        /// <summary>
        /// True when no test of the given orders, among the kinds included (standard, microbiology, toxicology,
        /// narrative = comment results), is released.
        /// </summary>
        public bool AllOrderPendingOrUnreleased(IEnumerable<int> ids, bool includeStandard, bool includeMicrobiology, bool includeToxicology, bool includeNarrative)
        {
            var orderIds = ids.ToList();
            var tests = GetAll(true).Where(x => orderIds.Contains(x.OrderId) && !x.Cancelled
                && ((includeStandard && x.Test.Type == TestType.Standard)
                    || (includeMicrobiology && x.Test.Type == TestType.Microbiology)
                    || (includeToxicology && (x.Test.Type == TestType.Toxicology || x.Test.Type == TestType.ToxicologyScreen || x.Test.Type == TestType.ToxicologyConfirmation))
                    || (includeNarrative && x.Test.ResultType == ResultType.Comment)));
            return !tests.Any(x => x.Released);
        }

        public IQueryable<OrderDTO> GetAllOrders()
        {
            return ProjectOrders(_context.GetRepository<Order>().GetAll(true));
        }

        /// <summary>
        /// Orders of the patient that hold the test, ordered within the time span before now.
        /// </summary>
        public Expression<Func<OrderDTO, bool>> GetOrderHistoryFilter(int patientId, int testId, TimeSpan timeSpan)
        {
            var from = DateTime.Now - timeSpan;
            var orderIds = GetAll(true).Where(x => x.TestId == testId && x.Order.PatientId == patientId).Select(x => x.OrderId);
            return x => x.PatientId == patientId && x.OrderDate >= from && orderIds.Contains(x.Id);
        }

        private static IQueryable<OrderDTO> ProjectOrders(IQueryable<Order> orders)
        {
            return orders.Select(x => new OrderDTO
            {
                Id = x.Id,
                Active = x.Active,
                RowVersion = x.RowVersion,
                Code = x.CodeValue,
                ClientId = x.PatientClientId,
                PatientId = x.PatientId,
                Client = x.PatientClient.Name,
                Unit = x.PatientUnit.Name,
                LastName = x.PatientLastName,
                FirstName = x.PatientFirstName,
                BirthDate = x.Patient.BirthDate,
                PatientCode = x.Patient.Code,
                OrderDate = x.OrderDate,
                Comments = x.ReportComment,
                Status = x.Status,
                CollectionDate = x.CollectionDate
            });
        }
    }
}
