/*
 * Ties a file id from a document service provider to a transmission id.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Transmissions
{
    public class TransmissionFileGooglestreamMetadataDTO : LISDTO
    {
        public DocumentServiceProvider Provider { get; set; }

        public int Transmission { get; set; }

        public string FileId { get; set; }
    }
}
