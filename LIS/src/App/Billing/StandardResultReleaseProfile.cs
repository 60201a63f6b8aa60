using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Standard;

namespace App.Billing
{
    /// <summary>
    /// Configuration for the Results Standard Profile
    /// </summary>
    internal class StandardResultReleaseProfile : Profile
    {
        /// <summary>
        /// Default constructor for the Results Standard Profile
        /// </summary>
        public StandardResultReleaseProfile()
        {
            // Shared release fields come from the ResultReleaseDTO to ResultReleaseModel map, and
            // the map works in both directions.
            CreateMap<ResultReleaseStandardDTO, ResultReleaseStandardModel>().IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultReleaseDTO, ResultReleaseModel>().ReverseMap();
        }
    }
}
