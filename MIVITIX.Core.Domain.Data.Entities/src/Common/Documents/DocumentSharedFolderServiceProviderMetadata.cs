/*
 * Records a document kept in a shared folder: the constructor fixes Provider to SharedFolder, and
 * RootPath holds the folder root.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Documents
{
    public class DocumentSharedFolderServiceProviderMetadata : DocumentServiceProviderMetadata
    {
        public string RootPath { get; set; }

        public DocumentSharedFolderServiceProviderMetadata()
        {
            Provider = DocumentServiceProvider.SharedFolder;
        }
    }
}
