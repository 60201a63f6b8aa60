// Stand-in for DevExpress.Pdf (DevExpress not served): the PDF processor loads a document and saves it again;
// saving with encryption options hands on to PDFsharp, which writes the document encrypted with the passwords,
// algorithm and permissions given.
using System;
using System.IO;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    public enum PdfEncryptionAlgorithm { ARC4, AES128, AES256 }
    public enum PdfDocumentPrintingPermissions { NotAllowed, LowQuality, Allowed }
    public enum PdfDocumentDataExtractionPermissions { NotAllowed, Accessibility, Allowed }
    public enum PdfDocumentModificationPermissions { NotAllowed, DocumentAssembling, Allowed }
    public enum PdfDocumentInteractivityPermissions { NotAllowed, FormFilling, Allowed }

    public class PdfEncryptionOptions
    {
        public PdfEncryptionAlgorithm Algorithm { get; set; } = PdfEncryptionAlgorithm.AES128;
        public PdfDocumentPrintingPermissions PrintingPermissions { get; set; } = PdfDocumentPrintingPermissions.Allowed;
        public PdfDocumentDataExtractionPermissions DataExtractionPermissions { get; set; } = PdfDocumentDataExtractionPermissions.Allowed;
        public PdfDocumentModificationPermissions ModificationPermissions { get; set; } = PdfDocumentModificationPermissions.Allowed;
        public PdfDocumentInteractivityPermissions InteractivityPermissions { get; set; } = PdfDocumentInteractivityPermissions.Allowed;
        public string OwnerPasswordString { get; set; }
        public string UserPasswordString { get; set; }
    }

    public class PdfSaveOptions
    {
        public PdfEncryptionOptions EncryptionOptions { get; set; }
    }

    public class PdfDocumentProcessor : IDisposable
    {
        private byte[] document;

        public void LoadDocument(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            document = copy.ToArray();
        }

        public void LoadDocument(string path) => document = File.ReadAllBytes(path);

        public void SaveDocument(Stream stream) => SaveDocument(stream, null);

        public void SaveDocument(Stream stream, PdfSaveOptions options)
        {
            if (document == null) throw new InvalidOperationException("No document is loaded.");
            var encryption = options?.EncryptionOptions;
            if (encryption == null) { stream.Write(document, 0, document.Length); return; }
            using (var pdf = PdfReader.Open(new MemoryStream(document), PdfDocumentOpenMode.Modify))
            {
                switch (encryption.Algorithm)
                {
                    case PdfEncryptionAlgorithm.AES256: pdf.SecurityHandler.SetEncryptionToV5(); break;
                    case PdfEncryptionAlgorithm.AES128: pdf.SecurityHandler.SetEncryptionToV4UsingAES(); break;
                    default: pdf.SecurityHandler.SetEncryptionToV2With128Bits(); break;
                }
                var settings = pdf.SecuritySettings;
                settings.UserPassword = encryption.UserPasswordString;
                settings.OwnerPassword = encryption.OwnerPasswordString;
                settings.PermitPrint = encryption.PrintingPermissions != PdfDocumentPrintingPermissions.NotAllowed;
                settings.PermitFullQualityPrint = encryption.PrintingPermissions == PdfDocumentPrintingPermissions.Allowed;
                settings.PermitExtractContent = encryption.DataExtractionPermissions == PdfDocumentDataExtractionPermissions.Allowed;
                settings.PermitModifyDocument = encryption.ModificationPermissions == PdfDocumentModificationPermissions.Allowed;
                settings.PermitAssembleDocument = encryption.ModificationPermissions != PdfDocumentModificationPermissions.NotAllowed;
                settings.PermitAnnotations = encryption.InteractivityPermissions == PdfDocumentInteractivityPermissions.Allowed;
                settings.PermitFormsFill = encryption.InteractivityPermissions != PdfDocumentInteractivityPermissions.NotAllowed;
                pdf.Save(stream, false);
            }
        }

        public void SaveDocument(string path) { using (var fs = File.Create(path)) SaveDocument(fs); }
        public void SaveDocument(string path, PdfSaveOptions options) { using (var fs = File.Create(path)) SaveDocument(fs, options); }

        public void Dispose() => document = null;
    }
}
