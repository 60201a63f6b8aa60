using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Reports.Volume
{
    public class DAOVolume : DAO<M2MOrderTest>, IDAOVolume
    {
        public DAOVolume(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// How many times each test was ordered per client (of the given clients) within the dates, with the
        /// client's total.
        /// </summary>
        public IEnumerable<TestVolumeClientDTO> GetTestVolume(IEnumerable<int> clientIds, DateTime? startDate, DateTime? endDate)
        {
            var ids = clientIds.ToList();
            var counts = GetValidPivotTests(startDate, endDate).Where(x => ids.Contains(x.Order.PatientClientId))
                .GroupBy(x => new { x.Order.PatientClientId, x.TestId, x.Test.Name })
                .Select(g => new { g.Key.PatientClientId, g.Key.TestId, g.Key.Name, Total = g.Count() })
                .ToList();
            var clients = _context.GetRepository<Data.Entities.OrderEntry.Clients.Client>().GetById(ids)
                .Select(c => new ClientDTO { Id = c.Id, Name = c.Name, Code = c.Code, Address = c.Address, Phone = c.Phone, Fax = c.Fax })
                .ToList();

            return counts.Select(x => new TestVolumeClientDTO
            {
                TestId = x.TestId,
                TestName = x.Name,
                Total = x.Total,
                Client = clients.FirstOrDefault(c => c.Id == x.PatientClientId),
                TotalByClient = counts.Where(c => c.PatientClientId == x.PatientClientId).Sum(c => c.Total)
            }).ToList();
        }

        public IQueryable<TestVolumePivotDTO> getPivotTestVolume(DateTime? startDate, DateTime? endDate)
        {
            return GridProjection()(GetValidPivotTests(startDate, endDate));
        }

        /// <summary>
        /// One pivot row per order test, counted as one, with its order date split into month, year, quarter and
        /// week of the year.
        /// </summary>
        public Func<IQueryable<M2MOrderTest>, IQueryable<TestVolumePivotDTO>> GridProjection()
        {
            return data => data.Select(x => new TestVolumePivotDTO
            {
                Id = x.Id,
                Active = x.Active,
                TestId = x.TestId,
                TestName = x.Test.Name,
                Total = 1,
                ClientName = x.Order.PatientClient.Name,
                PatientName = x.Order.PatientLastName + ", " + x.Order.PatientFirstName,
                UnitName = x.Order.PatientUnit.Name,
                OrderDate = x.Order.OrderDate,
                Amount = 1,
                Month = x.Order.OrderDate.Month,
                Year = x.Order.OrderDate.Year,
                testStatus = x.Status,
                testType = x.Test.Type,
                Quarter = (x.Order.OrderDate.Month + 2) / 3,
                WeekOfYear = DbFunctions.DiffDays(DbFunctions.CreateDateTime(x.Order.OrderDate.Year, 1, 1, 0, 0, 0), x.Order.OrderDate) / 7 + 1
            });
        }

        /// <summary>
        /// Active, not cancelled order tests of active orders not entered in error.
        /// </summary>
        public IQueryable<M2MOrderTest> GetValidPivotTests()
        {
            return GetAll(true).Where(x => x.Active && !x.Cancelled && x.Order.Active && x.Order.Status != OrderStatus.EnteredInError);
        }

        private IQueryable<M2MOrderTest> GetValidPivotTests(DateTime? startDate, DateTime? endDate)
        {
            var tests = GetValidPivotTests();
            if (startDate.HasValue)
                tests = tests.Where(x => x.Order.OrderDate >= startDate.Value);
            if (endDate.HasValue)
                tests = tests.Where(x => x.Order.OrderDate <= endDate.Value);
            return tests;
        }

        /// <summary>
        /// Every active clinical range of every kind, each with its test; an active test without any range gives
        /// one empty row.
        /// </summary>
        public IList<IClinicalRangeResult> GetClinicalRange()
        {
            var tests = _context.GetRepository<Test>().GetActives();
            var result = new List<IClinicalRangeResult>();

            result.AddRange(tests.SelectMany(t => t.ClinicalRangesNumeric.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeNumericDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.r.ResultType, ResultScale = x.t.ResultScale,
                    NormalFrom = x.r.NormalFrom, NormalTo = x.r.NormalTo, CriticalFrom = x.r.CriticalFrom, CriticalTo = x.r.CriticalTo,
                    Gender = x.r.Gender, EffectiveDate = x.r.EffectiveDate, MinAge = ToAge(x.r.MinAge), MaxAge = ToAge(x.r.MaxAge),
                    UnitOfMeasure = x.r.MeasuringUnit != null ? x.r.MeasuringUnit.ShortName : null
                }));
            result.AddRange(tests.SelectMany(t => t.ClinicalRangesTiter.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeTiterDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.t.ResultType, ResultScale = x.t.ResultScale,
                    NormalSign = x.r.NormalSign, Normal = x.r.Normal, CriticalSign = x.r.CriticalSign, Critical = x.r.Critical,
                    Gender = x.r.Gender, EffectiveDate = x.r.EffectiveDate, MinAge = ToAge(x.r.MinAge), MaxAge = ToAge(x.r.MaxAge),
                    UnitOfMeasure = x.r.MeasuringUnit != null ? x.r.MeasuringUnit.ShortName : null
                }));
            result.AddRange(tests.SelectMany(t => t.ClinicalRangesAlpha.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeAlphaDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.t.ResultType, ResultScale = x.t.ResultScale,
                    Result = x.r.Result, Flag = x.r.Flag, EffectiveDate = x.r.EffectiveDate, ReferenceRange = x.r.ReferenceRange
                }));
            result.AddRange(tests.SelectMany(t => t.ClinicalRangesAlphaMicro.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeAlphaMicroDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.t.ResultType, ResultScale = x.t.ResultScale,
                    Result = x.r.Result, Flag = x.r.Flag, EffectiveDate = x.r.EffectiveDate, ReferenceRange = x.r.ReferenceRange, ExcludeFromReports = x.r.ExcludeFromReports
                }));
            result.AddRange(tests.SelectMany(t => t.ClinicalRangesMicro.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeMicroDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.t.ResultType, ResultScale = x.t.ResultScale,
                    MoreThanOrganisms = x.r.MoreThanOrganisms, Flag = x.r.Flag
                }));
            result.AddRange(tests.SelectMany(t => t.ClinicalRangesOpen.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeOpenDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.t.ResultType, ResultScale = x.t.ResultScale,
                    EffectiveDate = x.r.EffectiveDate, ReportComment = x.r.ReportComment,
                    UnitOfMeasure = x.r.MeasuringUnit != null ? x.r.MeasuringUnit.ShortName : null
                }));
            result.AddRange(tests.SelectMany(t => t.ClinicalRangesSpecicificCuts.Where(r => r.Active), (t, r) => new { t, r }).ToList()
                .Select(x => new ClinicalRangeSpecificCutOffDTO
                {
                    Id = x.r.Id, TestId = x.t.Id, TestName = x.t.Name, Code = x.t.Code, TestType = x.t.Type, ResultType = x.t.ResultType, ResultScale = x.t.ResultScale,
                    Result = x.r.Result, Flag = x.r.Flag ?? default(SpecificCutOffFlag), ReportAs = x.r.ReportAs, CutOff = x.r.Cutoff,
                    InternalComment = x.r.InternalComment, ResultComparer = x.r.ResultComparer, Sign = x.r.Sign, UseInterfaceResult = x.r.UseInterfaceResult,
                    MeasuringUnit = x.r.MeasuringUnit != null ? x.r.MeasuringUnit.ShortName : null
                }));

            var withRanges = new HashSet<int>(result.OfType<TestVolumeAllDTO>().Select(x => x.TestId));
            result.AddRange(tests.Select(t => new { t.Id, t.Name, t.Code, t.Type, t.ResultType, t.ResultScale }).ToList()
                .Where(t => !withRanges.Contains(t.Id))
                .Select(t => new ClinicalRangeEmptyDTO { TestId = t.Id, TestName = t.Name, Code = t.Code, TestType = t.Type, ResultType = t.ResultType, ResultScale = t.ResultScale }));

            return result;
        }

        private static AgeDTO ToAge(Data.ComplexTypes.Age age)
        {
            return age == null ? null : new AgeDTO { Years = age.Years ?? 0, Months = age.Months ?? 0, Days = age.Days ?? 0 };
        }
    }
}
