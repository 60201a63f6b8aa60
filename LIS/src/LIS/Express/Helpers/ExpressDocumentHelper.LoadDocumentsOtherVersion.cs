/*
 * Connects a DocumentGrid to the documents of a chosen owner: orders, clients, standing orders,
 * results, patients, QC controls or QC lots. Each method creates its services and captures the
 * owner or document ids. It then assigns the grid's delegates: GetData loads rows, DataChanged
 * writes an edited id set back, and CanAdd attaches documents to the owners. For clients, patients
 * and QC records, the owner lookup runs immediately through GetAllEntities; every other service
 * call waits until the grid invokes a delegate. Edits go to the first owner id, while additions go
 * to every id passed in.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.Helpers
{
    public static partial class ExpressDocumentHelper
    {
        /// <summary>
        /// The target value chooses the owner kind and decides how currentDocumentIds is read. A
        /// value outside 1 to 6 matches no case, so the grid is left unchanged.
        /// </summary>
        public static void LoadTargetDocuments(DocumentGrid grid, int target, List<int> currentDocumentIds)
        {
            var docService = new DocumentService();
         
            switch (target)
            {
                // Here currentDocumentIds already holds document ids. Only GetData is set, so
                // DataChanged and CanAdd keep whatever the grid had before.
                case 1: //Orders
                    {
                        LoadTargetDocuments(grid, docService, currentDocumentIds);
                        break;
                    }
                case 2: //Client
                    {
                        var clientService = new ClientService();

                        // The client document ids are collected once, at this point. GetData
                        // therefore reloads this fixed set, even after CanAdd attaches more
                        // documents. A document shared by two selected clients appears twice in
                        // the list.
                        var clientDocumentIds = clientService.GetAllEntities()
                            .Where(x => currentDocumentIds.Contains(x.Id))
                            .SelectMany(x => x.Documents)
                            .Select(x => x.Id)
                            .ToList();

                        // On an empty list, FirstOrDefault gives 0, and DataChanged then updates
                        // client id 0.
                        var clientId = currentDocumentIds.FirstOrDefault();
                        grid.GetData = () => docService.GetPickerByIds(clientDocumentIds).ToList();
                        grid.DataChanged = documentIds =>
                        {
                            clientService.UpdateDocuments(clientId, documentIds);
                        };
                        grid.CanAdd = documentIds =>
                        {
                            clientService.AddDocuments(currentDocumentIds, documentIds);
                        };

                        break;
                    }
                case 3: //StangingOrders
                    {
                        var stangingOrderService = new StandingOrderService();
                        // For standing orders, currentDocumentIds holds standing order ids.
                        var standingOrderIds = new List<int>(currentDocumentIds);
                        // The lambdas capture a copy of the list, so later changes to the caller's
                        // list have no effect here. First() throws on an empty list, but only when
                        // a delegate runs, not when it is assigned.
                        grid.GetData = () => stangingOrderService.GetDocuments(standingOrderIds.First()).ToList();
                        grid.DataChanged = documentIds =>
                        {
                            stangingOrderService.UpdateDocuments(standingOrderIds.First(), documentIds.ToList());
                        };
                        grid.CanAdd = documentIds =>
                        {
                            stangingOrderService.AddDocuments(standingOrderIds.ToList(), documentIds.ToList());
                        };
                        break;
                    }
                // Case 4 falls through to case 5, so both behave like orders and set only GetData.
                case 4:
                case 5: //RefPlanTests
                        {
                            LoadTargetDocuments(grid, docService, currentDocumentIds);
                            break;
                        }
                case 6: //Results
                    {
                        var resultService = new ResultService();
                        // For results, currentDocumentIds holds result ids.
                        var resultIds = new List<int>(currentDocumentIds);
                        // This follows the standing-order pattern: reads and edits use the first
                        // result id, and additions go to every result id in the copy.
                        grid.GetData = () => resultService.GetDocuments(resultIds.First()).ToList();
                        grid.DataChanged = documentIds =>
                        {
                            resultService.UpdateDocuments(resultIds.First(), documentIds.ToList());
                        };
                        grid.CanAdd = documentIds =>
                        {
                            resultService.AddDocuments(resultIds.ToList(), documentIds.ToList());
                        };
                        break;
                    }
            }
        }

        /// <summary>
        /// This follows the same pattern as the client case. Patient document ids are fixed when
        /// the method is called, and edits target the first patient id, or 0 when patientIds is
        /// empty.
        /// </summary>
        public static void LoadPatientDocuments(DocumentGrid grid, List<int> patientIds)
        {
            var docService = new DocumentService();
            var patientService = new PatientService();

            var patientDocumentIds = patientService.GetAllEntities()
                .Where(x => patientIds.Contains(x.Id))
                .SelectMany(x => x.Documents)
                .Select(x => x.Id)
                .ToList();

            var patientId = patientIds.FirstOrDefault();
            grid.GetData = () => docService.GetPickerByIds(patientDocumentIds).ToList();
            grid.DataChanged = documentIds =>
            {
                patientService.UpdateDocuments(patientId, documentIds);
            };
            grid.CanAdd = documentIds =>
            {
                patientService.AddDocuments(patientIds, documentIds);
            };
        }

        /// <summary>
        /// This is the same pattern applied to QC controls. A document linked to several selected
        /// controls is listed once per control.
        /// </summary>
        public static void LoadQCControlDocuments(DocumentGrid grid, List<int> qcControlIds)
        {
            var docService = new DocumentService();
            var qcControlService = new QCControlService();

            var controlDocumentIds = qcControlService.GetAllEntities()
                .Where(x => qcControlIds.Contains(x.Id))
                .SelectMany(x => x.Documents)
                .Select(x => x.Id)
                .ToList();

            var qcControlId = qcControlIds.FirstOrDefault();
            grid.GetData = () => docService.GetPickerByIds(controlDocumentIds).ToList();
            grid.DataChanged = documentIds =>
            {
                qcControlService.UpdateDocuments(qcControlId, documentIds);
            };
            grid.CanAdd = documentIds =>
            {
                qcControlService.AddDocuments(qcControlIds, documentIds);
            };
        }

        /// <summary>
        /// This is the same pattern applied to QC lots. With lot ids [3, 5], edits update lot 3
        /// only, while added documents go to both lots.
        /// </summary>
        public static void LoadQCLotDocuments(DocumentGrid grid, List<int> qcLotIds)
        {
            var docService = new DocumentService();
            var qcLotService = new QCLotService();

            var lotDocumentIds = qcLotService.GetAllEntities()
                .Where(x => qcLotIds.Contains(x.Id))
                .SelectMany(x => x.Documents)
                .Select(x => x.Id)
                .ToList();

            var qcLotId = qcLotIds.FirstOrDefault();
            grid.GetData = () => docService.GetPickerByIds(lotDocumentIds).ToList();
            grid.DataChanged = documentIds =>
            {
                qcLotService.UpdateDocuments(qcLotId, documentIds);
            };
            grid.CanAdd = documentIds =>
            {
                qcLotService.AddDocuments(qcLotIds, documentIds);
            };
        }

        /// <summary>
        /// Because GetData captures the caller's list itself rather than a copy, it picks up any
        /// later changes the caller makes to that list.
        /// </summary>
        private static void LoadTargetDocuments(DocumentGrid grid, DocumentService docService, List<int> currentDocumentIds)
        {
            grid.GetData = () => docService.GetPickerByIds(currentDocumentIds).ToList();
        }
    }
}
