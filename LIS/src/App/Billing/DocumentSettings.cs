/*
 * Carries document storage settings as a data transfer object: the service provider, two paths and
 * a key held as raw bytes.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class DocumentSettings : LISDTO
    {
        private DocumentServiceProvider documentServiceProvider;
        private string documentPath;
        private string reportPath;
        /// <summary>
        /// The constructor leaves this null, unlike the two paths, so readers must handle a missing
        /// key.
        /// </summary>
        private byte[] googleKey;

        public DocumentSettings()
        {
            DocumentServiceProvider = DocumentServiceProvider.OnPremiseServer;
            DocumentPath = string.Empty;
            ReportPath = string.Empty;
        }

        public DocumentServiceProvider DocumentServiceProvider
        {
            get { return documentServiceProvider; }
            set { documentServiceProvider = value; }
        }

        public string DocumentPath
        {
            get { return documentPath; }
            set { documentPath = value; }
        }
        
        public string ReportPath
        {
            get { return reportPath; }
            set { reportPath = value; }
        }

        /// <summary>
        /// Returns and stores the array reference itself, so changes made through it alter this
        /// object's key.
        /// </summary>
        public byte[] GoogleKey
        {
            get { return googleKey; }
            set { googleKey = value; }
        }
    }
}
