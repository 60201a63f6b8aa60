using AutoMapper;
using LIS.Express.ViewModels.Results.History;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;

namespace LIS.Express.ViewModels.Results.Toxicology
{
    /// <summary>
    /// A toxicology result history row: the base columns plus the result, its cut-off and
    /// reference range, and the verification value.
    /// </summary>
    public class ResultHistoryToxicologyGrid : ResultHistoryGrid
    {
        public string Result { get; set; }
        public string ReportAs { get; set; }
        public string CutOff { get; set; }
        public string Flag { get; set; }
        public string Units { get; set; }
        public string ReferenceRange { get; set; }
        public string ToxicologyVerificationValue { get; set; }

        public string ResultFormatted => GetFormattedResults(Result ?? string.Empty);
    }

    public class ResultHistoryToxicologyDetails : ResultHistoryDetails
    {
    }
}

namespace App.Billing
{
    internal class ResultHistoryToxicologyMapProfile : Profile
    {
        public ResultHistoryToxicologyMapProfile()
        {
            CreateMap<ResultHistoryToxicologyDTO, LIS.Express.ViewModels.Results.Toxicology.ResultHistoryToxicologyGrid>()
                .IncludeBase<ResultHistoryDTO, ResultHistoryGrid>();
            CreateMap<ResultHistoryToxicologyDTO, LIS.Express.ViewModels.Results.Toxicology.ResultHistoryToxicologyDetails>()
                .IncludeBase<ResultHistoryDTO, ResultHistoryDetails>();
        }
    }
}
