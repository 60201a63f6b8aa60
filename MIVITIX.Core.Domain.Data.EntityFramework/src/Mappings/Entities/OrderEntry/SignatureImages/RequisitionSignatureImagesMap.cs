/*
 * Maps RequisitionSignatureImage as a link row pairing one requisition with one signature image,
 * with both foreign keys required and each side listing its link rows.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.SignatureImages
{
    internal class RequisitionSignatureImagesMap : LISEntityMap<RequisitionSignatureImage>
    {
        public RequisitionSignatureImagesMap()
        {
            // The image's Requisitions collection holds these link rows, not Requisition entities.
            HasRequired(o => o.SignatureImage)
                .WithMany(o => o.Requisitions)
                .HasForeignKey(o => o.SignatureImageId);

            HasRequired(o => o.Requisition)
                .WithMany(o => o.SignatureImages)
                .HasForeignKey(o => o.RequisitionId);
        }
    }
}
