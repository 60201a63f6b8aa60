/*
 * Lets a user pick documents for orders, requisitions, patients, clients, QC controls, QC lots,
 * standing orders and results in a modal picker, then writes the picked ids back through the
 * matching service. Each entry point sorts the ids and preloads the current documents when exactly
 * one entity is selected; patients preload the union for all selected ids. Several entities start
 * from an empty picker. SelectDocuments shows the dialog and returns null on cancel, and every
 * caller then returns without writing. Service reads and writes run through Task.Run.
 * ConcatTwoHtmlDocument separately joins two HTML documents with a page break through a
 * RichEditDocumentServer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.Domain;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using LIS.Express.Forms;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Helpers
{
    public static partial class ExpressDocumentHelper
    {
        /// <summary>
        /// Selects the Orders Documents.
        /// </summary>
        public static async void SelectOrdersDocuments(IEnumerable<int> orderIds, Form parentForm, IEnumerable<int> patientIds = null)
        {
            using DocumentService documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
            using OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();

            // Materialises the ids so they can be counted and sorted; sorting makes the lowest id
            // the one handed to the picker as firstOrder.
            var ids = orderIds.ToList();
            ids.Sort();

            // With one order the picker preloads its current documents and the result goes through
            // SetOrderDocuments; several orders take the else branch.
            if (ids.Count == 1)
            {
                var orderId = ids.First();
                // Loads the order's current documents off the UI thread so they appear already
                // picked in the dialog.
                var documents = await Task.Run(() => documentService.GetPickerByOrderId(orderId).ToList());

                var selectedDocuments = await SelectDocuments(parentForm, documents, documentService, false, orderId);
                // A null result means the dialog was cancelled, so nothing is written to the order
                // or to any patient.
                if (selectedDocuments == null) return;

                // Takes only the ids of the picked rows, since the services are keyed by document
                // id.
                IList<int> documentIds = selectedDocuments.Select(e => e.Id).ToList();
                await Task.Run(() => orderService.SetOrderDocuments(orderId, documentIds));

                // When patient ids are passed, the same picked documents are also attached to
                // those patients after the order has been updated.
                if (patientIds != null) await ProcessOrderDocumentsAsync(documentIds, patientIds);
            }
            else
            {
                // Several orders open an empty picker; FirstOrDefault on the sorted list gives the
                // lowest id, or 0 when the list is empty.
                var selectedDocuments = await SelectDocuments(parentForm, new List<DocumentPickerDTO>(), documentService, false, ids.FirstOrDefault());
                if (selectedDocuments == null) return;

                var documentIds = selectedDocuments.Select(e => e.Id).ToList();
                // The multi-order write goes through DocumentService.AddOrderDocuments rather than
                // the order service used in the single case.
                await Task.Run(() => documentService.AddOrderDocuments(ids, documentIds));

                if (patientIds != null) await ProcessOrderDocumentsAsync(documentIds, patientIds);
            }
        }

        /// <summary>
        /// Creates and disposes its own PatientService inside the background task, independent of
        /// the services owned by the caller.
        /// </summary>
        private static async Task ProcessOrderDocumentsAsync(IEnumerable<int> documentIds, IEnumerable<int> patientIds)
        {
            await Task.Run(() =>
            {
                using var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                // ToList materialises the document ids before they are passed to AddDocuments.
                patientService.AddDocuments(patientIds, documentIds.ToList());
            });
        }

        /// <summary>
        /// Shared flow for entity types with a single-entity setter: load the documents of a single
        /// entity (several start from an empty picker, as orders do), let the user pick, then hand
        /// all sorted ids and the picked document ids to the update delegate.
        /// </summary>
        private static async Task SelectDocumentsAsync(
            IEnumerable<int> entityIds,
            Form parentForm,
            Func<DocumentService, int, IEnumerable<DocumentPickerDTO>> getDocumentsFunc,
            Action<List<int>, List<int>> updateDocumentsFunc)
        {
            using DocumentService documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();

            // Sorting here gives the same firstOrder rule as the order flow: the lowest selected
            // id reaches the picker.
            var ids = entityIds.ToList();
            ids.Sort();

            // An empty entityIds opens an empty picker whose documents go to no entity. Only the
            // result and transaction entry points check for items before calling here.
            var documents = ids.Count == 1 ? await Task.Run(() => getDocumentsFunc(documentService, ids.First()).ToList()) : new List<DocumentPickerDTO>();

            // With an empty id list firstOrder becomes 0, the default for int.
            var selectedDocuments = await SelectDocuments(parentForm, documents, documentService, false, ids.FirstOrDefault());
            if (selectedDocuments == null) return;

            // The list of picked ids is passed unchanged to the update delegate together with the
            // full sorted id list.
            var documentIds = selectedDocuments.Select(e => e.Id).ToList();
            // The delegates below replace the documents of a single entity and add the picked
            // documents to each of several entities.
            await Task.Run(() => updateDocumentsFunc(ids, documentIds));
        }

        /// <summary>
        /// Follows the same one-versus-many split as the order flow, but builds the
        /// single-requisition picker from the requisition's attached document ids.
        /// </summary>
        public static async void SelectRequisitionDocuments(IEnumerable<int> entityIds, Form parentForm)
        {
            var ids = entityIds.ToList();
            ids.Sort();

            using (DocumentService documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
            using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                // One requisition preloads and replaces its documents; several requisitions start
                // empty and receive added documents.
                if (ids.Count == 1)
                {
                    var requisitionId = ids.First();
                    // Gathers the ids of documents attached to the requisition whose id is in the
                    // selection; with one id this is just that requisition's documents.
                    var documentIds = await Task.Run(() => requisitionService.GetAllEntities()
                        .Where(e => ids.Contains(e.Id))
                        .SelectMany(e => e.Documents)
                        .Select(e => e.Id)
                        .ToList());
                    // Turns the collected ids into picker rows in a second background call.
                    var documents = await Task.Run(() => documentService.GetPickerByIds(documentIds).ToList());

                    // Passing the single requisition id as firstOrder ties the picker to that
                    // requisition.
                    var selectedDocuments = await SelectDocuments(parentForm, documents, documentService, false, requisitionId);
                    if (selectedDocuments == null) return;

                    IList<int> selectedIds = selectedDocuments.Select(e => e.Id).ToList();
                    // The picked set is handed to SetRequisitionDocuments for the one requisition.
                    await Task.Run(() => requisitionService.SetRequisitionDocuments(requisitionId, selectedIds));
                }
                else
                {
                    // For several requisitions the dialog opens empty and the lowest id is passed
                    // as firstOrder.
                    var selectedDocuments = await SelectDocuments(parentForm, new List<DocumentPickerDTO>(), documentService, false, ids.FirstOrDefault());
                    if (selectedDocuments == null) return;

                    var documentIds = selectedDocuments.Select(e => e.Id).ToList();
                    // AddRequisitionDocuments receives every selected requisition id with the
                    // picked document ids.
                    await Task.Run(() => documentService.AddRequisitionDocuments(ids, documentIds));
                }
            }
        }

        /// <summary>
        /// Unlike the other entry points there is no one-versus-many branch: documents of all
        /// selected patients are preloaded, and the picked ones are added to every patient.
        /// </summary>
        public static async void SelectPatientDocuments(IEnumerable<int> entityIds, Form parentForm)
        {
            var ids = entityIds.ToList();
            ids.Sort();

            using (DocumentService documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
            using (PatientService patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                // Requires at least one id, since First throws InvalidOperationException on an
                // empty list; the lowest id becomes firstOrder.
                var patientId = ids.First();
                // With several patients the picker starts from the union of their documents; for
                // example, patients with documents {3} and {5} open with both 3 and 5.
                var documentIds = await Task.Run(() => patientService.GetAllEntities()
                    .Where(e => ids.Contains(e.Id))
                    .SelectMany(e => e.Documents)
                    .Select(e => e.Id)
                    .ToList());
                // Converts the collected document ids into picker rows for the dialog.
                var documents = await Task.Run(() => documentService.GetPickerByIds(documentIds).ToList());

                var selectedDocuments = await SelectDocuments(parentForm, documents, documentService, false, patientId);
                if (selectedDocuments == null) return;

                var selectedIds = selectedDocuments.Select(e => e.Id).ToList();
                // AddDocuments is used even for a single patient, so documents left unpicked in
                // the dialog are not passed to the service.
                await Task.Run(() => patientService.AddDocuments(ids, selectedIds));
            }
        }

        /// <summary>
        /// Selects the Clients Documents.
        /// </summary>
        public static async void SelectClientDocuments(IEnumerable<int> entityIds, Form parentForm)
        {
            // The loader reads a client's Documents collection; the updater opens its own
            // ClientService inside the background task.
            await SelectDocumentsAsync(
                entityIds,
                parentForm,
                (documentService, id) => documentService.GetPickerByEntityId<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(id, e => e.Documents),
                (ids, documentIds) =>
                {
                    using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
                    // One client goes through UpdateDocuments with the picked list; several
                    // clients go through AddDocuments.
                    if (ids.Count == 1) service.UpdateDocuments(ids.First(), documentIds);
                    else service.AddDocuments(ids, documentIds);
                }
            );
        }

        public static async void SelectQcControlDocuments(IEnumerable<int> entityIds, Form parentForm)
        {
            // Same pattern as clients, with QCControl entities and a QCControlService created
            // inside the update delegate.
            await SelectDocumentsAsync(
                entityIds,
                parentForm,
                (documentService, id) => documentService.GetPickerByEntityId<MIVITIX.Core.Domain.Data.Entities.QC.QCControl>(id, e => e.Documents),
                (ids, documentIds) =>
                {
                    using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlService>();
                    if (ids.Count == 1) service.UpdateDocuments(ids.First(), documentIds);
                    else service.AddDocuments(ids, documentIds);
                }
            );
        }

        public static async void SelectQcLotDocuments(IEnumerable<int> entityIds, Form parentForm)
        {
            // Same pattern for QC lots; the QCLotService lives only for the duration of the write.
            await SelectDocumentsAsync(
                entityIds,
                parentForm,
                (documentService, id) => documentService.GetPickerByEntityId<MIVITIX.Core.Domain.Data.Entities.QC.QCLot>(id, e => e.Documents),
                (ids, documentIds) =>
                {
                    using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCLotService>();
                    if (ids.Count == 1) service.UpdateDocuments(ids.First(), documentIds);
                    else service.AddDocuments(ids, documentIds);
                }
            );
        }

        /// <summary>
        /// Selects the StandingOrders Documents.
        /// </summary>
        public static async Task SelectStandingOrderDocuments(IEnumerable<int> standingOrderIds, Form parentForm)
        {
            // Returns a Task rather than void, so callers can await completion or observe
            // exceptions.
            await SelectDocumentsAsync(
                standingOrderIds,
                parentForm,
                (documentService, id) => documentService.GetPickerByEntityId<MIVITIX.Core.Domain.Data.Entities.OrderEntry.StandingOrder>(id, e => e.Documents),
                (ids, documentIds) =>
                {
                    using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>();
                    if (ids.Count == 1) service.UpdateDocuments(ids.First(), documentIds);
                    else service.AddDocuments(ids, documentIds);
                }
            );
        }

        /// <summary>
        /// Selects the Results Documents.
        /// </summary>
        public static async Task SelectResultDocuments(IEnumerable<int> resultIds, Form parentForm)
        {

            // Returns without showing a dialog when there are no ids, because SelectDocumentsAsync
            // would show a picker whose documents go to no result.
            if (!resultIds.HasItems()) return;

            // Results are M2MOrderTest entities, so the preload reads that entity's Documents
            // collection.
            await SelectDocumentsAsync(
                resultIds,
                parentForm,
                (documentService, id) => documentService.GetPickerByEntityId<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>(id, e => e.Documents),
                (ids, documentIds) =>
                {
                    using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultService>();
                    // A single result uses UpdateDocuments; several results use AddDocuments.
                    if (ids.Count == 1) service.UpdateDocuments(ids.First(), documentIds);
                    else service.AddDocuments(ids, documentIds);
                }
            );
        }

        /// <summary>
        /// Joins two HTML documents into one HTML string, with a page break between them, by
        /// loading both into a rich edit document and exporting it again.
        /// </summary>
        public static string ConcatTwoHtmlDocument(string firstDocument, string secondDocument)
        {
            // When the second document is null or empty, the first is returned as given, without a
            // round trip through the rich edit server.
            if (string.IsNullOrEmpty(secondDocument))
            {
                //the second document may be missing, in which case only the first one is returned
                return firstDocument;
            }

            // Both the stream and the document server are disposed when the method returns.
            using var outputStream = new MemoryStream();
            using var rtfServer = new RichEditDocumentServer();
            // Starts from a blank document so the appended HTML is the only content.
            rtfServer.CreateNewDocument();

            var content1 = rtfServer.Document.AppendHtmlText(firstDocument);
            // An empty div with page-break-after:always sits between the two contents, so the
            // second document starts on a new page when printed.
            var pageBreak = rtfServer.Document.AppendHtmlText("<DIV STYLE=\"page-break-after:always\"></DIV>");
            var content2 = rtfServer.Document.AppendHtmlText(secondDocument);

            //Save the formatted document to the stream
            rtfServer.SaveDocument(outputStream, DocumentFormat.Html);
            // Rewinds the stream after saving; without this ReadToEnd would start at the end and
            // return an empty string.
            outputStream.Position = 0;

            using var reader = new StreamReader(outputStream);
            // The returned HTML is the server's export of the combined document, not the two input
            // strings joined as text.
            return reader.ReadToEnd();
        }

        #region Helper Methods

        /// <summary>
        /// Builds and shows a modal form that hosts an ExpressDocumentPicker and returns the picked
        /// rows, or null when the dialog ends with Cancel.
        /// </summary>
        private static async Task<List<DocumentPickerDTO>> SelectDocuments(Form parentForm, List<DocumentPickerDTO> documents, DocumentService documentService, bool skipSelection, int firstOrder)
        {
            return parentForm.Do(
                () =>
                {
                    // The form is created in code for each call and disposed after the dialog
                    // closes.
                    using (XtraForm optionForm = new XtraForm())
                    {
                        using var documentPicker = new LIS.Express.Forms.Pickers.ExpressDocumentPicker(documents, documentService, firstOrder) { TabIndex = 0, Dock = DockStyle.Fill };
                        optionForm.Text = GlobalStringDictionary.GetGlobalString(640);
                        // ClientSize is taken from the picker's own size, so the dialog opens just
                        // large enough for the picker before docking fills it.
                        optionForm.ClientSize = documentPicker.Size;
                        optionForm.Controls.Add(documentPicker);
                        optionForm.ShowIcon = false;
                        optionForm.ShowInTaskbar = false;
                        optionForm.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
                        optionForm.AutoScaleMode = AutoScaleMode.Font;
                        optionForm.StartPosition = FormStartPosition.CenterParent;
                        // Enter and Escape are routed to the picker's OK and Cancel buttons
                        // through AcceptButton and CancelButton.
                        optionForm.AcceptButton = documentPicker.OkButton;
                        optionForm.CancelButton = documentPicker.CancelButton;
                        optionForm.SizeGripStyle = SizeGripStyle.Show;
                        optionForm.MaximizeBox = false;
                        optionForm.MinimizeBox = false;
                        optionForm.BackColor = System.Drawing.Color.WhiteSmoke;
                        // When skipSelection is true, OK is clicked as soon as the form loads, so
                        // the dialog closes with the preloaded documents; every caller here passes
                        // false.
                        optionForm.Load += (_, __) =>
                        {
                            if (skipSelection)
                            {
                                documentPicker.OkButton.PerformClick();
                            }
                        };
                        optionForm.HelpButton = true;
                        // Shows the dialog modally with parentForm as owner, centred over it
                        // because of FormStartPosition.CenterParent.
                        var result = optionForm.ShowDialog(parentForm);
                        // Closing the dialog from the title bar also yields Cancel, so it is
                        // treated the same as pressing Cancel.
                        if (result == DialogResult.Cancel)
                        {
                            return null;
                        }

                        // SelectedDocuments is read before the using blocks dispose the picker and
                        // the form.
                        return documentPicker.SelectedDocuments;
                    }
                },
                true
            );
        }

        #endregion
    }
}
