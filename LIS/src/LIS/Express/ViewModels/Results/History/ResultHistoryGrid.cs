using System;
using System.Globalization;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Results.History
{
    /// <summary>
    /// The details of a result history row (order, patient and test), which the history filters
    /// (date, patient, test) apply to.
    /// </summary>
    public class ResultHistoryDetails : LISDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime? OrderDate { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public TestStatus Status { get; set; }
    }

    /// <summary>
    /// A result history grid row: the details plus how the result is formatted. The per-kind rows
    /// (standard, microbiology, pathology, toxicology) add the result columns.
    /// </summary>
    public class ResultHistoryGrid : ResultHistoryDetails
    {
        public ResultType ResultType { get; set; }
        public int ResultScale { get; set; }

        /// <summary>
        /// A numeric result is shown with the test's number of decimals; any other result as
        /// stored.
        /// </summary>
        protected string GetFormattedResults(string result)
        {
            if (ResultType.HasFlag(ResultType.NUMERIC) && ResultScale >= 0
                && decimal.TryParse(result, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal value))
            {
                return value.ToString("F" + ResultScale, CultureInfo.CurrentCulture);
            }
            return result;
        }
    }
}

namespace App.Billing
{
    /// <summary>
    /// The base maps the per-kind history maps include (IncludeBase).
    /// </summary>
    internal class ResultHistoryMapProfile : Profile
    {
        public ResultHistoryMapProfile()
        {
            CreateMap<ResultHistoryDTO, LIS.Express.ViewModels.Results.History.ResultHistoryGrid>();
            CreateMap<ResultHistoryDTO, LIS.Express.ViewModels.Results.History.ResultHistoryDetails>();
        }
    }
}
