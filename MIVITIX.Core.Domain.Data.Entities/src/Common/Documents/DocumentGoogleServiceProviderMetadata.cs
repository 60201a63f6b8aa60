/*
 * Records a document kept in Google Drive: the constructor fixes Provider to GoogleDrive, and
 * FileId holds the Drive file identifier.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Documents
{
    public class DocumentGoogleServiceProviderMetadata : DocumentServiceProviderMetadata
    {
        public string FileId { get; set; }

        public DocumentGoogleServiceProviderMetadata()
        {
            Provider = DocumentServiceProvider.GoogleDrive;
        }
    }
}
