/*
 * Makes ImageSignature nullable so a signature image row can be saved without image data.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.SignatureImages
{
    /// <summary>
    /// Fully qualified because SignatureImages alone resolves to a namespace here.
    /// </summary>
    internal class SignatureImagesMap : LISEntityMap<Data.Entities.OrderEntry.SignatureImages.SignatureImages>
    {
        public SignatureImagesMap()
        {
            Property(c => c.ImageSignature).IsOptional();
        }
    }
}
