/*
 * Opens, downloads and links archived documents, and fills in missing document sizes in the
 * background. OpenDocument and SaveDocumentToFolder load a Document row, read its bytes through
 * the drive service, and either show the file through a temporary copy or write it to a chosen
 * folder. Where the bytes are read from depends on the configured DocumentServiceProvider. The
 * AssignDocumentsTo* methods attach documents to orders, requisitions or any IDocumentable entity,
 * then link each document to the patients and clients of those entities. They make changes through
 * the caller's unit of work and never commit it. StartDocumentSizeUpdates launches two independent
 * background workers that fill in sizes for documents whose Size is 0.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Holds no state of its own: services come from GlobalConfiguration and the storage settings
    /// come from SettingsStore on every call.
    /// </summary>
    internal static class DocumentArchiveSync
    {
        /// <summary>
        /// Runs in its own unit of work. Each failure after the lookup either shows a dialog and
        /// returns, or throws when the drive service is missing.
        /// </summary>
        internal static void OpenDocument(Form displayer, int documentId)
        {
            using (IUnitOfWork uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // An id with no matching row ends the call silently, with no dialog.
                Document document = uow.GetRepository<Document>().GetAll().FirstOrDefault(d => d.Id == documentId);
                if (document == null) { return; }
                var driveService = GlobalConfiguration.Current.Services.Get<IDriveService>();
                if (driveService == null) throw new InvalidOperationException();
                DocumentSettings config = SettingsStore.GetDocumentSetting();
                DocumentServiceProvider documentServiceProvider = config.DocumentServiceProvider;
                byte[] documet=null;
                // With file storage the bytes are read by folder plus stored name. With database
                // storage they are read by stored name plus FormatedName().
                if (documentServiceProvider == DocumentServiceProvider.File)
                {
                    string pathFileLocation = config.DocumentPath;
                    // The configured folder is checked before any read, so a missing folder gives
                    // its own message instead of "file not found".
                    if (!Directory.Exists(pathFileLocation)){ MessageDialogs.ShowMessage(() => LIS.Properties.Resources.PathDocumentNotExist, ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer);return; }
                    documet = driveService.GetDocumetBytes(pathFileLocation, document.Name);
                    if (documet == null) { MessageDialogs.ShowMessage(() => LIS.Properties.Resources.DocumentFileNotFound, ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer); return;}
                }
                else if(documentServiceProvider == DocumentServiceProvider.DataBase)
                {
                    documet = driveService.GetDocumetBytes(document.Name, document.FormatedName());
                    if (documet == null) { MessageDialogs.ShowMessage(() => LIS.Properties.Resources.DocumentFileNotFound, ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer); return; }
                }
                // The byte array is handed over while the unit of work is still open; the viewer
                // does not use the context.
                ViewDocumentFile(document, documet);
            }
        }
        /// <summary>
        /// Shows the bytes by writing them to a temp file that carries the document's extension,
        /// then asking the OS to open that file.
        /// </summary>
        private static void ViewDocumentFile(Document doc, byte[] fileContent)
        {
            // Takes everything from the last '.' on, dot included, e.g. "report.pdf" gives ".pdf".
            // A name with no dot gives an empty extension.
            int posExt = doc.Name.LastIndexOf('.');
            string file_ext = posExt >= 0 ? doc.Name.Substring(posExt) : string.Empty;
            string tempFile = Path.GetTempFileName();
            // Guards against an empty temp path before it is cut up below.
            if (string.IsNullOrEmpty(tempFile))
            {
                return;
            }
            int posExtTempFile = tempFile.LastIndexOf('.');
            // Swaps the temp file's own extension for the document's. For example,
            // "C:\Temp\tmpA1.tmp" with ".pdf" becomes "C:\Temp\tmpA1.pdf", created or overwritten
            // by FileMode.Create.
            FileStream fileStream = new FileStream($"{tempFile.Substring(0, posExtTempFile)}{file_ext}", FileMode.Create);
            try
            {
                fileStream.Write(fileContent, 0, fileContent.Length);
                // The path is started as a process, so the program registered for the extension
                // opens it. The returned Process is not used.
                Process proc = Process.Start(fileStream.Name);
                fileStream.Close();
            }
            catch (Exception ex)
            {
                // Any failure while writing or launching is only logged; the user sees no dialog
                // here.
                LISLogger.WriteErrorLog(ex, null);
                fileStream.Close();              
            }
        }
        /// <summary>
        /// Same lookup and read steps as OpenDocument, but the bytes go to a user-chosen folder
        /// under the document's stored name.
        /// </summary>
        internal static void SaveDocumentToFolder(Form displayer, int documentId, string downloadDirectory)
        {
            using (IUnitOfWork uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                Document document = uow.GetRepository<Document>().GetAll().FirstOrDefault(d => d.Id == documentId);
                if (document == null) { return; }
                // The target folder is checked before the drive service is fetched, so a bad
                // selection never triggers a read.
                if (!Directory.Exists(downloadDirectory))
                {
                    MessageDialogs.ShowMessage(() => "No se ha seleccionado una carpeta válida", ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer);
                    return;
                }
                var driveService = GlobalConfiguration.Current.Services.Get<IDriveService>();
                if (driveService == null) throw new InvalidOperationException("Drive Service has not benn initialized");                
                DocumentSettings config = SettingsStore.GetDocumentSetting();
                DocumentServiceProvider documentServiceProvider = config.DocumentServiceProvider;
                byte[] documet = null;
                if (documentServiceProvider == DocumentServiceProvider.File)
                {
                    string pathFileLocation = config.DocumentPath;
                    if (!Directory.Exists(pathFileLocation)){ MessageDialogs.ShowMessage(() => LIS.Properties.Resources.PathDocumentNotExist, ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer);return; }
                    documet = driveService.GetDocumetBytes(pathFileLocation, document.Name);
                }
                else if (documentServiceProvider == DocumentServiceProvider.DataBase)
                {
                    documet = driveService.GetDocumetBytes(document.Name, document.FormatedName());
                }
                // One null check after both branches also covers a provider value that matches
                // neither branch, where the bytes stay null.
                if (documet == null) { MessageDialogs.ShowMessage(() => LIS.Properties.Resources.DocumentFileNotFound, ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer); return; }
                // File.WriteAllBytes replaces an existing file of the same name in the target
                // folder.
                File.WriteAllBytes(Path.Combine(downloadDirectory, document.Name), documet);
            }
        }

        /// <summary>
        /// Returns false after showing a "not found" dialog, so callers can stop on false without
        /// showing a message themselves.
        /// </summary>
        internal static bool ValidateDocumentPath(Form displayer, Document document)
        {
            string pathFileLocation = SettingsStore.GetDocumentSetting().DocumentPath;
            if (!DocumentHelper.ExistPath(document, pathFileLocation))
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.DocumentFileNotFound, ReviewStage.Submitted, MessageBoxButtons.OK, "", displayer);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the requested documents once, then picks a path by how many order ids were given.
        /// Ids that match no document are dropped.
        /// </summary>
        internal static void AssignDocumentsToOrders(this IUnitOfWork uow, IEnumerable<int> allDocumentIds, ICollection<int> documentableIds)
        {
            var documentContainerList = uow.GetRepository<Document>().GetAll()
                .Where(d => allDocumentIds.Contains(d.Id))
                .ToList();
            // One id replaces that order's document list. Any other count, zero included, goes
            // through the per-order helper.
            if(documentableIds.Count == 1)
            {
                uow.AssignDocumentsToOrders(documentContainerList, documentableIds.First());
            }
            else
            {
                uow.AssignDocumentsToOrders(documentContainerList, documentableIds);
            }
        }

        /// <summary>
        /// Orders are loaded with their documents, patient and patient client, so the helper and
        /// the projections below can use them.
        /// </summary>
        private static void AssignDocumentsToOrders(this IUnitOfWork uow, List<Document> documentToLoad, IEnumerable<int> documentableIds)
        {          
            var documentables = uow.GetRepository<Order>().GetAll()
                .Where(d => documentableIds.Contains(d.Id))
                .Include(d => d.Documents)
                .Include(d => d.Patient)
                .Include(d => d.PatientClient);            
            foreach (var documentable in documentables)
            {                
                OrderHelper.SetOrderDocuments(documentable, documentToLoad);
            }
            // autoasignado de los pacientes y clientes relacionados con los documentos cargados
            var patients = documentables.Select(d => d.Patient).Distinct().ToList();
            var clients = documentables.Select(d => d.PatientClient).Distinct().ToList();
            // Every document gets the same combined, de-duplicated patient and client lists of all
            // the matched orders.
            documentToLoad.AddPatientsAndClients(patients, clients);
        }
        /// <summary>
        /// Single-order path: it replaces the order's whole Documents collection with the loaded
        /// list instead of merging.
        /// </summary>
        private static void AssignDocumentsToOrders(this IUnitOfWork uow, List<Document> documentToLoad, int documentableId)
        {
            var documentable = uow.GetRepository<Order>().GetAll()
                .Where(d => d.Id == documentableId)
                .Include(d => d.Documents)
                .FirstOrDefault();
            // Does nothing when the order is missing or its Documents collection is null.
            if (documentable?.Documents == null) return;
            documentable.Documents = documentToLoad;
            documentToLoad.AddPatientsAndClients(documentable.Patient, documentable.PatientClient);
        }

        /// <summary>
        /// Same dispatch as AssignDocumentsToOrders, applied to requisitions.
        /// </summary>
        internal static void AssignDocumentsToRequisitions(this IUnitOfWork uow, IEnumerable<int> allDocumentIds, ICollection<int> requisitionIds)
        {
            var documentContainerList = uow.GetRepository<Document>().GetAll()
                .Where(d => allDocumentIds.Contains(d.Id))
                .ToList();
            if (requisitionIds.Count == 1)
            {
                uow.AssignDocumentsToRequisitions(documentContainerList, requisitionIds.First());
            }
            else
            {
                uow.AssignDocumentsToRequisitions(documentContainerList, requisitionIds);
            }
        }

        /// <summary>
        /// Per-requisition path, matching the multi-order version: the helper sets documents on
        /// each requisition, then the documents get the combined patients and clients.
        /// </summary>
        private static void AssignDocumentsToRequisitions(this IUnitOfWork uow, List<Document> documentToLoad, IEnumerable<int> requisitionIds)
        {
            var requisitions = uow.GetRepository<Requisition>().GetAll()
                .Where(r => requisitionIds.Contains(r.Id))
                .Include(r => r.Documents)
                .Include(r => r.Patient)
                .Include(r => r.PatientClient);
            foreach (var requisition in requisitions)
            {
                RequisitionHelper.SetRequisitionDocuments(requisition, documentToLoad);
            }
            var patients = requisitions.Select(r => r.Patient).Distinct().ToList();
            var clients = requisitions.Select(r => r.PatientClient).Distinct().ToList();
            documentToLoad.AddPatientsAndClients(patients, clients);
        }
        /// <summary>
        /// Single-requisition path: the loaded list replaces the requisition's Documents, then the
        /// documents are linked to its patient and client.
        /// </summary>
        private static void AssignDocumentsToRequisitions(this IUnitOfWork uow, List<Document> documentToLoad, int requisitionId)
        {
            var requisition = uow.GetRepository<Requisition>().GetAll()
                .Where(r => r.Id == requisitionId)
                .Include(r => r.Documents)
                .FirstOrDefault();
            if (requisition?.Documents == null) return;
            requisition.Documents = documentToLoad;
            documentToLoad.AddPatientsAndClients(requisition.Patient, requisition.PatientClient);
        }

        /// <summary>
        /// Generic form for any LISEntity that is IDocumentable. One id goes through SetDocuments;
        /// any other count, zero included, goes through AddDocuments on each entity.
        /// </summary>
        internal static void AssignDocumentsToEntities<TEntity>(this IList<int> documentIds, int[] entityIds, IUnitOfWork uow) where TEntity : LISEntity, IDocumentable
        {
            var documentContainerList = uow.GetRepository<Document>().GetAll()
                .Where(d => documentIds.Contains(d.Id))
                .ToList();
            if (entityIds.Length == 1)
            {
                AssignDocumentsToEntities<TEntity>(documentContainerList, entityIds[0], uow);
            }
            else
            {
                AssignDocumentsToEntities<TEntity>(documentContainerList, entityIds, uow);
            }
        }
        private static void AssignDocumentsToEntities<TEntity>(List<Document> documentContainerList, int[] ids, IUnitOfWork uow) where TEntity : LISEntity, IDocumentable
        {
            var documentables = uow.GetRepository<TEntity>().GetAll()
                .Where(d => ids.Contains(d.Id))
                .ToArray();
            // One server timestamp is read once and shared by every entity in the batch, so they
            // all get the same LastModifiedDate.
            var ua = uow.GetServerTime();
            foreach (var documentable in documentables)
            {
                documentable.LastModifiedDate = ua;
                documentable.AddDocuments(documentContainerList);
            }
            // Each entity supplies its patients and clients as DocumentData, and these are merged
            // and de-duplicated in the list overload below.
            var data = documentables.Select(d => d.GetDocumentData()).ToList();
            documentContainerList.AddPatientsAndClients(data);
        }
        private static void AssignDocumentsToEntities<TEntity>(List<Document> documentContainerList, int id, IUnitOfWork uow) where TEntity : LISEntity, IDocumentable
        {
            // A missing id returns before the timestamp is read or any document is touched.
            var documentable = uow.GetRepository<TEntity>().GetAll().FirstOrDefault(d => d.Id == id);
            if (documentable == null) return;
            documentable.LastModifiedDate = uow.GetServerTime();
            documentable.SetDocuments(documentContainerList);
            documentContainerList.AddPatientsAndClients(new List<DocumentData>() { documentable.GetDocumentData() });
        }
        /// <summary>
        /// Links every document to the same patient and client lists.
        /// </summary>
        private static void AddPatientsAndClients(this IEnumerable<Document> container, List<Patient> patients, List<Client> clients)
        {
            foreach (var document in container)
            {
                DocumentHelper.SetPatients(document, patients);
                DocumentHelper.SetClients(document, clients);
            }
        }
        
        /// <summary>
        /// Single-entity variant: links every document to one patient and one client.
        /// </summary>
        private static void AddPatientsAndClients(this IEnumerable<Document> container, Patient patients, Client clients)
        {
            foreach (var document in container)
            {
                DocumentHelper.SetPatients(document, patients);
                DocumentHelper.SetClients(document, clients);
            }
        }

        /// <summary>
        /// Merges the patients and clients of all given DocumentData with Distinct, then links them
        /// to every document.
        /// </summary>
        private static void AddPatientsAndClients(this IList<Document> container, IList<DocumentData> docs)
        {
            // Skips the projections when there are no documents to update.
            if (container.Count == 0) return;
            List<Patient> patients = docs.SelectMany(d => d.Patients).Distinct().ToList();
            List<Client> clients = docs.SelectMany(d => d.Clients).Distinct().ToList();
            // When no entity has any patient or client, the documents are left unchanged instead
            // of being given empty lists.
            if (patients.Count == 0 && clients.Count == 0) { return; }
            foreach (var document in container)
            {
                DocumentHelper.SetPatients(document, patients);
                DocumentHelper.SetClients(document, clients);
            }
        }
        /// <summary>
        /// Returns at once: both workers are started without being awaited and then run at the same
        /// time, each with its own unit of work.
        /// </summary>
        internal static void StartDocumentSizeUpdates()
        {
            StartSizeUpdate();
            StartSizeUpdateWithCommit();
        }
        private static void StartSizeUpdate()
        {
            // The task Task.Run returns is discarded; errors are caught and logged inside the
            // worker.
            Task.Run(() => UpdateDocumentSizesAsync());
        }
        private static void StartSizeUpdateWithCommit()
        {
            Task.Run(() => UpdateDocumentSizesWithCommitAsync());
        }
        /// <summary>
        /// Fills in sizes for up to 100 of the newest active documents whose Size is 0, reading
        /// files from the configured DocumentPath.
        /// </summary>
        private static async Task UpdateDocumentSizesAsync()
        {
            try
            {
                using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    string path = SettingsStore.GetDocumentSetting().DocumentPath;
                    // Newest first, capped at 100, then split by GetPages(10). Rows whose size
                    // stays 0 are picked again on the next run.
                    var pages = uow.GetRepository<Document>().GetActives()
                        .Where(d => d.Size == 0)
                        .OrderByDescending(d => d.Id)
                        .Take(100)
                        .GetPages(10);
                    foreach (var page in pages)
                    {
                        foreach (var d in page) {
                            DocumentHelper.UpdateSize(d, path);
                        }
                        // Commits after each page, so earlier pages stay saved if a later page
                        // throws.
                        uow.Commit();
                        // One-second pause between pages to spread the load.
                        await Task.Delay(TimeSpan.FromSeconds(1));
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
            }
        }
        /// <summary>
        /// Second worker over the same kind of rows, with a cap of 50 and a five-second pause
        /// between pages.
        /// </summary>
        private static async Task UpdateDocumentSizesWithCommitAsync()
        {
            try
            {
                using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    string path = SettingsStore.GetDocumentSetting().DocumentPath;
                    var pages = uow.GetRepository<Document>().GetActives()
                        .Where(d => d.Size == 0)
                        .OrderByDescending(d => d.Id)
                        .Take(50)
                        .GetPages(10);
                    foreach (var page in pages)
                    {
                        foreach (var d in page)
                        {
                            DocumentHelper.UpdateSize(d, path);
                        }
                        // Commits each page on its own, as in the first worker.
                        uow.Commit();
                        await Task.Delay(TimeSpan.FromSeconds(5));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends this worker after being logged; pages committed before it stay
                // saved.
                LISLogger.WriteErrorLog(ex, null);
            }
        }
    }
}
