/*
 * Maps the order-to-signature-image link as a join row with two required foreign keys, so each row
 * ties one Order to one signature image and both sides list these rows.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.SignatureImages
{
    internal class M2MOrderSignatureImagesMap : LISEntityMap<M2MOrderSignatureImages>
    {
        public M2MOrderSignatureImagesMap()
        {
            HasRequired(o => o.SignatureImage)
                .WithMany(o => o.M2MOrderSignatureImages)
                .HasForeignKey(o => o.SignatureImageId);

            HasRequired(o => o.Order)
                .WithMany(o => o.M2MOrderSignatureImages)
                .HasForeignKey(o => o.OrderId);
        }
    }
}
