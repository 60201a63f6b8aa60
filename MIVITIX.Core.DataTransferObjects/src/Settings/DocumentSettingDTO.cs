/*
 * Selects the document service provider and the paths for documents and reports, with a Google
 * Drive key kept as raw bytes.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Settings
{
    public class DocumentSettingDTO : LISDTO
    {
        public DocumentServiceProvider DocumentServiceProvider { get; set; }

        public string DocumentsPath { get; set; }

        public string ReportsPath { get; set; }

        public byte[] GoogleDriveKey { get; set; }
    }
}
