/*
 * Attaches each PathologyImagePart to exactly one PathologyPart through the required
 * PathologyPartId, and the part lists its images in Images.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Pathology
{
    class PathologyImagePartMap : LISEntityMap<PathologyImagePart>
    {
        public PathologyImagePartMap()
        {
            this.HasRequired(t => t.PathologyPart).WithMany(m => m.Images).HasForeignKey(t => t.PathologyPartId);
        }
    }
}
