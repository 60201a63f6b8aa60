/*
 * File metadata for a transmission that stores a file id and sets Provider to Googlestream when
 * constructed.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    public class TransmissionFileGooglestreamMetadata : TransmissionFileMetadata
    {
        public string FileId { get; set; }
        public TransmissionFileGooglestreamMetadata()
        {
            Provider = DocumentServiceProvider.Googlestream;
        }
    }
}
