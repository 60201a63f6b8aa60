/*
 * Transmission items created from an additional copy, keeping a reference to that copy.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public class AdditionalCopyTransmissionItems : TransmissionItems
    {
        #region Properties

        public virtual AdditionalCopy Copy { get; set; }

        #endregion

        #region Constructors

        public AdditionalCopyTransmissionItems(AdditionalCopy copy)
        {
            Copy = copy;
            Type = TransmissionItemsType.AdditionalCopy;
            // Attention and Body are read from the copy only here, so reassigning them on the copy
            // later leaves these items unchanged. A null copy passes the assignment above and then
            // throws a NullReferenceException at this line.
            Attention = copy.Attention;
            AttentionComment = copy.Body;
        }

        protected AdditionalCopyTransmissionItems()
        {
        }

        #endregion
    }
}
