using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    /// <summary>
    /// Provides the mapping profile for mapping microbiology result data
    /// to <see cref="MicrobiologyResultSelection"/> instances.
    /// </summary>
    internal class MicrobiologyResultProfile2 : Profile
    {
        /// <summary>
        /// Constructs an instance of mapping profile for mapping microbiology result data
        /// to <see cref="MicrobiologyResultSelection"/> instances.
        /// </summary>
        public MicrobiologyResultProfile2()
        {
            // Each map relies on AutoMapper's name-based convention, so only members whose names
            // match on the source and MicrobiologyResultSelection are copied; renaming a property
            // silently stops it being filled.
            this.CreateMap<MicrobiologyResultModel, MicrobiologyResultSelection>();

            // Test details map into the same selection type, letting either source populate a
            // selection.
            this.CreateMap<MicrobiologyResultTestDetailsDTO, MicrobiologyResultSelection>();

            this.CreateMap<MicrobiologyResultRelease, MicrobiologyResultSelection>();
        }
    }
}
