/*
 * Configures two-way AutoMapper maps between toxicology result DTOs and ToxicologyResult2,
 * building on the base result maps.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;

namespace App.Billing
{
    /// <summary>
    /// Configuration for the Results Toxicology Profile
    /// </summary>
    internal class ToxicologyResultProfile : Profile
    {
        /// <summary>
        /// Default constructor for the Results Toxicology Profile
        /// </summary>
        public ToxicologyResultProfile()
        {
            #region ResultToxicologyDTO

            // AfterMap follows ReverseMap, so it acts on the ToxicologyResult2 to DTO direction
            // once the other members are mapped.
            CreateMap<ResultToxicologyDTO, ToxicologyResult2>()
                .IncludeBase<ResultDTO, EditableResult>()
                .ReverseMap()
                .AfterMap((source, destination) =>
                {
                    // The valid run is appended to the DTO's Runs only when present, so no null
                    // entry is added.
                    if (source.ValidRun is not null)
                        destination.Runs.Add(source.ValidRun);
                });

            #endregion

            #region ResultToxicologyEditableDTO

            CreateMap<ResultToxicologyEditableDTO, ToxicologyResult2>()
                .IncludeBase<ResultEditableDTO, EditableResult>()
                .ReverseMap();

            // A same-type map lets one editable DTO be copied onto another.
            CreateMap<ResultToxicologyEditableDTO, ResultToxicologyEditableDTO>();

            #endregion
        }
    }
}
