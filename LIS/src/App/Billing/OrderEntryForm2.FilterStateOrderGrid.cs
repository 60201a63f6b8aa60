/*
 * Sets up the order search grid used by the order entry form: one call binds the grid to a row
 * source, turns on grid features, defines each order column and builds a toolbar menu tree. All
 * data and actions come from two places. Rows come from this state object's OrderQuery and a
 * search projection from the owning form's order service. Every click handler is a member of
 * Owner. The whole setup is one fluent chain, so later calls act on the builder returned by
 * BindRows, and nothing runs until ConfigureOrderGrid is called.
 */
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class OrderEntryForm2
    {
        private sealed partial class FilterState
        {
            /// <summary>
            /// Takes a grid typed over the vwOrders view and OrderViewDTO and configures it in
            /// place, returning nothing. It reads OrderQuery and Owner at call time, so both must
            /// already be set before it runs. ConfigureOrderGrid assigns no state of its own beyond
            /// what the grid calls record. Each ConfigureColumn call names one member through a
            /// lambda and a DelegateCache setup delegate. Only BillTo, Fasting and
            /// EligibilityCheckStatus pass a text converter as the fourth argument, and only Status
            /// supplies a delegate, GetCancellationReasons, in the eighth. The final flag is true
            /// only for Status, OrderBillingStatus and EligibilityCheckStatus.
            /// </summary>
            internal void ConfigureOrderGrid(EntityGrid<MIVITIX.Core.Domain.Data.Views.vwOrders, MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderViewDTO> grid)
            {
                // BindRows uses the FeedBack data source type and comes first because every later
                // call extends the builder it returns. Multi-select, the group panel and the
                // export formatter CreatePatientBirthDateFormatting are set next, then MarkClean,
                // then the columns and bar items in the order written. Click handlers are either
                // Owner method groups with the event signature or lambdas that drop the sender and
                // sometimes forward e. The Billing Info node nests Billing Codes, Amend, Review
                // and Release, and Export Reference Lab, and Audit Info sets BeginGroup. Only the
                // last two top-level items, whose names and captions come from ResourceStrings,
                // set DefaultEnabled.
                grid.BindRows(OrderQuery, Owner.orderService.ProjectionOrderViewSearch(), LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack).WithMultiSelect(true).WithGroupPanel(true).WithExportFormatter(CreatePatientBirthDateFormatting).MarkClean()
                    .ConfigureColumn<int>(order => order.Id, DelegateCache.Instance.ConfigureHiddenIdColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.Code, DelegateCache.Instance.ConfigureTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.Priority, DelegateCache.Instance.ConfigureHiddenTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.Nullable<System.DateTime>>(order => order.CollectionDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.PatientLastName, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.PatientFirstName, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.Nullable<System.DateTime>>(order => order.PatientBirthDate, DelegateCache.Instance.ConfigureFormattedDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.Client, DelegateCache.Instance.ConfigureStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.Unit, DelegateCache.Instance.ConfigureNoteColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.RoomBed, DelegateCache.Instance.ConfigureReadOnlyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.TestNames, DelegateCache.Instance.ConfigureEmptyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.CollectedBy, DelegateCache.Instance.ConfigureAmountColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.Nullable<System.DateTime>>(order => order.CreatedDate, DelegateCache.Instance.ConfigureHiddenDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.PatientGender, DelegateCache.Instance.ConfigureUnsortableColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.OrderPhysicians, DelegateCache.Instance.ConfigureFixedColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.Employees, DelegateCache.Instance.ConfigureLockedColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<MIVITIX.Core.Shared.Enums.BillingType>(order => order.BillTo, DelegateCache.Instance.ConfigureBillingTypeColumn, null, DelegateCache.Instance.BillingTypeToString, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.Nullable<MIVITIX.Core.Shared.Enums.ReferenceLab.ClinicalInfo>>(order => order.Fasting, DelegateCache.Instance.ConfigureClinicalInfoColumn, null, Owner.ClinicalInfoText, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(order => order.Tags, DelegateCache.Instance.ConfigureWrappedColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<MIVITIX.Core.Shared.Enums.OrderStatus>(order => order.Status, DelegateCache.Instance.ConfigureOrderStatusColumn, null, null, null, false, Priority2.None, DelegateCache.Instance.GetCancellationReasons, true)
                    .ConfigureColumn<MIVITIX.Core.Shared.Enums.BillingStatus>(order => order.OrderBillingStatus, DelegateCache.Instance.ConfigureBillingStatusColumn, null, null, null, false, Priority2.None, null, true)
                    .ConfigureColumn<System.Nullable<System.DateTime>>(order => order.CollectionTime, DelegateCache.Instance.ConfigureCreatedDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.Nullable<System.DateTime>>(order => order.ReceivedDate, DelegateCache.Instance.ConfigureDueDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.Nullable<MIVITIX.Core.Shared.Enums.EligibilityProcessingStatus>>(order => order.EligibilityCheckStatus, DelegateCache.Instance.ConfigureEligibilityColumn, null, Owner.EligibilityStatusText, null, false, Priority2.None, null, true)
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem() { Name = "expandPrintCBarLabel", Caption = "Print bar labels", Image = LIS.Properties.Resources.Barcode_img16, ClickEvent = Owner.PrintSelectedLabels })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem() { Name = "expandEdit", Caption = "Edit", Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = (s, e) => Owner.ReportEditOrder() })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem() { Name = "expandResubmit", Caption = "Resubmit", Image = LIS.Properties.Resources.resetJob, ClickEvent = Owner.OnRefreshClickedAsync })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem() { Name = "expandBilling", Caption = "Billing Info", Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                    {
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandBillingInformation", Caption = "Billing Information", Image = LIS.Properties.Resources.TransactionsImg, ClickEvent = Owner.OnShowTransactionsClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandInvoices", Caption = "Invoices", Image = LIS.Properties.Resources.AdditionalFee, ClickEvent = Owner.OnAdditionalFeesClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandBillingCodesPopUp", Caption = "Billing Codes", Image = LIS.Properties.Resources.CalculatorBilling, Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                        {
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAddCodes", Caption = "Add", Image = LIS.Properties.Resources.Add, ClickEvent = Owner.OnTravelFeeClick },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandEditCodes", Caption = "Edit", Image = LIS.Properties.Resources.edit_oclimg16 },
                        } },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandCheckEligibility", Caption = "Check Eligibility", Image = LIS.Properties.Resources.eligibility_check, ClickEvent = Owner.OnCheckEligibilityClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandCreateInvoice", Caption = "Create Invoice", Image = LIS.Properties.Resources.CreateInvoice, ClickEvent = (s, e) => Owner.ReportDeleteOrders() },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandBillToPatient", Caption = "Bill to Patient", Image = LIS.Properties.Resources.Account, ClickEvent = Owner.OnOpenClientHistoryClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandBillToClient", Caption = "Bill To Client", Image = LIS.Properties.Resources.Account, ClickEvent = Owner.OnOpenPatientHistoryClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandPriceTest", Caption = "Price Test", Image = LIS.Properties.Resources.Price_search_16, ClickEvent = (s, e) => Owner.EditOrder() },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandNoChargeAssign", Caption = "Bill to - No Charge", Image = LIS.Properties.Resources.no_charge, ClickEvent = (s, e) => Owner.CreateChargesAndWaive(e) },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandRemoveNoCharge", Caption = "Remove No Charge", Image = LIS.Properties.Resources.Cancel_No_charge, ClickEvent = (s, e) => Owner.RestoreWaivedChargesForSelection() },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandUpdateBillingInfo", Caption = "Update Billing Information", Image = LIS.Properties.Resources.Update_billing_info_by_order_16, ClickEvent = (s, e) => Owner.RecreateBillingTaskAll() },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandComments", Caption = "Comments", Image = LIS.Properties.Resources.Comments_img16, ClickEvent = (s, e) => Owner.CreateOrderDeleteTransferRequest() },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandShowResults", Caption = "Show Results", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = Owner.ShowOrderDocumentEditor },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandHl7Export", Caption = "Export HL7", Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.OnReportClickedAsync },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandManualHl7Export", Caption = "Export HL7 Manual", Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.OnRequestInstrumentsClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandCalEXport", Caption = "Calendar Export", Image = LIS.Properties.Resources.export_icon },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandCstmExport", Caption = "Custom Export", Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.OnBatchActionBAsync },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandPrintResult", Caption = "Print Results", Image = LIS.Properties.Resources.excel_16 },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandPatientProfiles", Caption = "Patient Profiles", Image = LIS.Properties.Resources.Patient_img16, ClickEvent = Owner.ShowPatientOrderSelection },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandCancelOrder", Caption = "Cancel Order", Image = LIS.Properties.Resources.Block },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAmend", Caption = "Amend", Image = LIS.Properties.Resources.Result_entry_16, Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                        {
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandUnreleasedRes", Caption = "Unreleased Result", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = Owner.OnResultEntryClick },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandReleasedRes", Caption = "Released Result", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = Owner.ToxicologyResults_Click },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAlphaUnrelRes", Caption = "Alpha Unreleased Result", Image = LIS.Properties.Resources.Alpha_Result_Entry_16, ClickEvent = Owner.OnMicrobiologyResultEntryClick },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAlphaUnreleasedSuClin", Caption = "Alpha-Unreleased-SuspClinCorr", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = (s, e) => Owner.OpenMicrobiologyResultsGrid(e) },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAlphaReleasedSuClin", Caption = "Alpha-Released-SuspClinCorr", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = (s, e) => Owner.OpenMicrobiologyResultForm(e) },
                        } },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandRevrel", Caption = "Review and Release", Image = LIS.Properties.Resources.Review_and_release_16, Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                        {
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandUnreleasedResu", Caption = "Unreleased Result", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = Owner.OnResultReleaseClick },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandReleasedResul", Caption = "Released Result", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = (s, e) => Owner.ShowOrders() },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAlphaUnrelResu", Caption = "Alpha Unreleased Result", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = Owner.ResultReview_Click },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAlphaUnreleasedSuCl", Caption = "Alpha-Unreleased-SuspClinCorr", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = (s, e) => Owner.OpenPathologyResultRelease(e) },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAlphaReleasedSuCl", Caption = "Alpha-Released-SuspClinCorr", Image = LIS.Properties.Resources.Review_and_release_16 }
                        } },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandResultInquiry", Caption = "Results Inquiry", Image = LIS.Properties.Resources.Result_inqyuiry_16, ClickEvent = Owner.OnExportOrdersClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandStandingOrders", Caption = "Standing Orders", Image = LIS.Properties.Resources.standing_orders, ClickEvent = Owner.OnOpenDocumentsClickedAsync },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandResultTransLog", Caption = "Result Transmission Log", Image = LIS.Properties.Resources.Result_transmission_log, ClickEvent = Owner.OnSendReportClickAsync },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = ResourceStrings.GetString2(276797), Caption = ResourceStrings.GetString2(402251), Image = LIS.Properties.Resources.Result_transmission_log, ClickEvent = Owner.OnSendReportClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandHl7ExportReferenceLab", Caption = "Export Reference Lab", Image = LIS.Properties.Resources.Reference_lab2_16, Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                        {
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandHl7ExportManual", Caption = "Export HL7 Manual", Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.Hl7ExportDataItem_ItemClick },
                            new LIS.Express.Core.BarItems.LISBarItem { Name = "expandCstmExportManual", Caption = "Custom Export Manual", Image = LIS.Properties.Resources.export_icon, ClickEvent = Owner.ExportDataItem_ItemClick }
                        } },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAuditInfo", Caption = "Audit Info", Image = LIS.Properties.Resources.Attachment, ClickEvent = Owner.OpenOrderDocuments, BeginGroup = true },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandWorkInProcessInfo", Caption = "Work in Process Info", Image = LIS.Properties.Resources.Cases, ClickEvent = Owner.OnExportClickedAsync },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandTechnicianComments", Caption = "Technician Comments", Image = LIS.Properties.Resources.Tags_16, ClickEvent = Owner.OnSelectOrdersClickedAsync },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandViewHistory", Caption = "View Order History", Image = LIS.Properties.Resources.Audit, ClickEvent = Owner.ShowOrderIdSelectionDialog },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandForceReset", Caption = "Force Reset", Image = LIS.Properties.Resources.force_reset, ClickEvent = Owner.OnRestartOrderJobsClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAssignTube", Caption = "Assign Tube Number", Image = LIS.Properties.Resources.test_tube_rack_16, ClickEvent = Owner.OnSpecimenStorageClick },
                        new LIS.Express.Core.BarItems.LISBarItem { Name = "expandAssignAOE", Caption = "Assign AOE", Image = LIS.Properties.Resources.AOEs_16, ClickEvent = Owner.OnAoeAnswersClick }
                    }, })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(162485), Caption = ResourceStrings.GetString2(393500), ClickEvent = Owner.OnLoadAddPanel, DefaultEnabled = true })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(162462), Caption = ResourceStrings.GetString2(382085), ClickEvent = Owner.OnOkClicked, DefaultEnabled = true });
            }
        }
    }
}
