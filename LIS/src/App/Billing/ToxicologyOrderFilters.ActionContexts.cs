/*
 * Groups the small holder classes behind the toxicology order grid's toolbar actions: most pair a
 * service with the selected order, patient or tag ids and make one service call, such as inserting
 * HL7 export logs, updating tags or primary physicians, blocking patients, cancelling exports,
 * restoring waived orders or gathering Excel export rows. Callers fill the public fields first and
 * then invoke the method, since each method reads those fields directly and none checks them for
 * null. The results toolbar handler opens the first listed order in the requisition form and
 * reloads the grid when that form is accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.HL7ExportLogs;
using MIVITIX.Core.BusinessLogic.Services.Billing.ExcelExport;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class IdFilter
        {
            /// <summary>
            /// True when the order's Id is among ToxicologyIds; a null order throws before the
            /// lookup.
            /// </summary>
            internal bool MatchesToxicologyId(ToxicologyOrderDTO order)
            {
                return ToxicologyIds.Contains(order.Id);
            }
        }

        private sealed class HL7LogInsertContext
        {
            public List<HL7ExportLogDTO> ExportLogs;
            public IdFilter Filter;

            /// <summary>
            /// Saves the whole ExportLogs batch in one Insert call through the service held by the
            /// linked IdFilter, so Filter must be set as well as the list.
            /// </summary>
            internal void InsertExportLogs()
            {
                Filter.hl7ExportLogService.Insert(ExportLogs);
            }
        }

        private sealed class OrderLoadContext
        {
            public OrderService OrderService;

            /// <summary>
            /// Keeps only entities whose Id appears in orderIds; ToList runs the filter at call
            /// time, so the caller gets a fixed list rather than a deferred query.
            /// </summary>
            internal IEnumerable<Order> GetOrdersByIds(IEnumerable<int> orderIds)
            {
                return OrderService.GetAllEntities().Where(o => orderIds.Contains(o.Id)).ToList();
            }
        }

        private sealed class ClientIdFilter
        {
            public List<int> TagIds;
        }

        private sealed class HL7ExportContext
        {
            public IHL7ExportLogService ExportLogService;
            public List<HL7ExportLogDTO> PendingExportLogs;

            /// <summary>
            /// Same single-batch insert as HL7LogInsertContext, but through a directly assigned
            /// service instead of one reached via a filter.
            /// </summary>
            internal void SaveExportLogs()
            {
                ExportLogService.Insert(PendingExportLogs);
            }
        }

        private sealed class PrimaryPhysicianContext
        {
            public List<int> SelectedOrderIds;
            public OrderService OrderService;

            /// <summary>
            /// Passes the whole selection to the service in one call rather than one order at a
            /// time.
            /// </summary>
            internal void UpdatePrimaryPhysician()
            {
                OrderService.UpdatePrimaryPhysicianToOrder(SelectedOrderIds);
            }
        }

        private sealed class SyncContext
        {
            public OrderService OrderService;
            public List<int> SelectedOrderIds;
            public IRelationEngine TagSelection;

            /// <summary>
            /// Reads tags from the first selected order only; First throws
            /// InvalidOperationException when SelectedOrderIds is empty.
            /// </summary>
            internal List<int> GetOrderTags()
            {
                return OrderService.GetTags(SelectedOrderIds.First()).ToList();
            }

            /// <summary>
            /// Applies the ids currently chosen in TagSelection to every selected order in one
            /// call.
            /// </summary>
            internal void UpdateOrderTags()
            {
                OrderService.UpdateTags(SelectedOrderIds, TagSelection.GetIds());
            }
        }

        private sealed class BlockPatientsContext
        {
            public List<int> PatientIds;
            public string CommentText;
            public PatientService PatientService;

            /// <summary>
            /// Every patient in PatientIds is blocked with one shared internal comment stamped with
            /// the current local time, the signed-in user and the toxicology orders origin.
            /// </summary>
            internal void BlockSelectedPatients()
            {
                PatientService.BlockPatients(PatientIds, new PatientInternalCommentDTO
                {
                    Origin = LocationType.ToxicologyOrders,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = CommentText
                });
            }
        }

        private sealed class BlockIdsHolder
        {
            public IEnumerable<int> PatientIds;
        }

        private sealed class FolderPrintContext
        {
            public List<int> SelectedOrderIds;
            public FolderBrowserDialog FolderDialog;

            internal OrderReportExporter CreatePrintReport(Order order)
            {
                // Wraps the single order in an array so this exporter handles just that order,
                // writing into the folder picked in FolderDialog.
                return new OrderReportExporter(new[] { order }, FolderDialog.SelectedPath, false);
            }
        }

        private sealed class OrderExportContext
        {
            public OrderService OrderService;
            public FolderPrintContext PrintContext;

            /// <summary>
            /// Matches against PrintContext's selection, so PrintContext must be assigned and hold
            /// the chosen ids before this runs.
            /// </summary>
            internal List<Order> GetOrdersMatchingSelection()
            {
                return OrderService.GetAllEntities().Where(o => PrintContext.SelectedOrderIds.Contains(o.Id)).ToList();
            }
        }

        private sealed class CancelExportsContext
        {
            public List<int> SelectedOrderIds;
            public BillingOrderService BillingService;

            internal void CancelExported()
            {
                // Hands the whole selection to the billing service in one call.
                BillingService.CancelExportedOrders(SelectedOrderIds);
            }
        }

        private sealed class RestoreWaivedOrdersContext
        {
            public List<int> OrderIds;
            public BillingOrderService Service;

            internal void Run()
            {
                // Hands all OrderIds to the billing service in one call.
                Service.RestoreWaivedOrders(OrderIds);
            }
        }

        private sealed class ExcelExportContext
        {
            public ExcelExportService ExcelExportService;
            public List<int> SelectedOrderIds;
            public ExportSettingsDTO ExportSettings;

            internal IEnumerable<ExcelExportDataDTO> GetExportRows()
            {
                // The service's result is returned as is, without ToList, for the selection under
                // ExportSettings.
                return ExcelExportService.GetOrderExportData(SelectedOrderIds, ExportSettings);
            }
        }

        private async void resultsToolBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var toxicologyOrderDTO = toxicologyOrders.GetItems().FirstOrDefault();
            // An empty list means there is nothing to open, so the click is ignored.
            if (toxicologyOrderDTO == null)
                return;

            // The splash locks the parent form while the requisition form is constructed.
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The using block disposes the form once ShowOrder has completed and its result has
            // been checked.
            using (var form = new OrderRequisitionForm2())
            {
                // Closed before ShowOrder, so the splash is gone before the requisition dialog
                // appears.
                SplashHelper.CloseSplash(true);
                await form.ShowOrder(gridEditor.ParentForm, OrderEditSource.Default, toxicologyOrderDTO.Id, true);

                // Only an accepted dialog triggers a reload, and the splash again locks the parent
                // form while RefreshOrders runs.
                if (form.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    RefreshOrders();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
