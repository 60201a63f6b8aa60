/*
 * File metadata for a transmission that stores a file path and sets Provider to SharedFolder when
 * constructed.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    public class TransmissionFileSharedFolderMetadata : TransmissionFileMetadata
    {
        public string FilePath { get; set; }

        public TransmissionFileSharedFolderMetadata()
        {
            Provider = DocumentServiceProvider.SharedFolder;
        }
    }
}
