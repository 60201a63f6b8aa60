/*
 * Holds the chosen document service provider, the folder paths for documents and reports, and a
 * key stored as raw bytes.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    public class DocumentSetting : LISEntity
    {
        public DocumentServiceProvider DocumentServiceProvider { get; set; }
        public string DocumentsPath { get; set; }
        public string ReportsPath { get; set; }
        public byte[] GoogleDriveKey { get; set; }
    }
}
