/*
 * Configures two grids on this form: one listing invoice client-patient rows and one listing
 * charge client-patient rows. Each method takes a typed grid view and sets it up through one
 * fluent chain: binding an empty list, attaching column or filter setup, toolbar and menu items,
 * row styling and a default sort. The bar items only link captions, images and click handlers to
 * methods of this partial class, so the work behind each item happens in those handlers. Neither
 * method reads anything the other sets up.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

using DevExpress.XtraGrid.Views.Grid;

using LIS;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;

using LIS.Properties;

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// Prepares the invoice grid so it starts empty and builds its filters through the delegate
        /// held by DelegateCache.Instance. It registers RefreshIfIdle as the data-changed callback.
        /// The row style and row indicator callbacks let HighlightMissingCells and DrawRowIndicator
        /// decide how each row looks. The final SortBy on Id descending puts the highest ids first:
        /// rows with Id 3, 7 and 5 show as 7, 5, 3.
        /// </summary>
        private void ConfigureInvoiceGrid(IGridView<InvoiceClientPatientDTO> client)
        {
            // Binding a new empty List of the row type, with the List source type, gives the grid
            // a typed, empty source before any rows exist. Each call in the chain returns the
            // view, so the next call can follow. The group panel is shown, but the automatic
            // filter row is turned off. The first three bar items stand on their own, while the
            // fourth has no image or handler of its own and only holds the nested items listed
            // under it.
            client.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
                                 .ConfigureGrid(DelegateCache.Instance.BuildInvoiceFilters)
                                 .OnDataChanged(RefreshIfIdle)
                                 .SetShowGroupPanel(true)
                                 .SetAutoFilter(false)
                                 .AddBarItem(new LISBarItem() { Name = "btDelete", Caption = LIS.Properties.Resources.Delete, Image = Resources.Minus, ClickEvent = ResetInvoiceSelection })
                                 .AddBarItem(new LISBarItem() { Name = "btEdit", Caption = LIS.Properties.Resources.Edit, Image = Resources.edit_oclimg16, ClickEvent = OnCommentsItemClick })
                                 .AddBarItem(new LISBarItem() { Name = "btCasePatient", Caption = ResourceStrings.GetString2(215595), Image = Resources.Patient_img16, ClickEvent = BtnEditPatients_ItemClick })
                                 .AddBarItem(new LISBarItem()
                                 {
                                     Name = ResourceStrings.GetString2(339891),
                                     Caption = ResourceStrings.GetString2(186313),
                                     Children = new List<LISBarItem>()
                                     {
                                         new LISBarItem()
                                         {
                                             // Child items keep the order they are listed in. One
                                             // of them, whose Name is the literal
                                             // Rutines__LegacyMenu, carries its own Children list
                                             // and so nests one level deeper. Handlers written as
                                             // (sender, e) => ... discard both arguments and call
                                             // parameterless methods such as ReconcileAllInvoices,
                                             // WaiveSelectedOrders or ApplyCharges; the others
                                             // pass an event handler method directly. Captions
                                             // built with + append text to the looked-up string:
                                             // adding 3 turns a caption "X" into "X3", and adding
                                             // " ..." turns it into "X ...".
                                             Name = ResourceStrings.GetString2(210307),
                                             Caption = ResourceStrings.GetString2(15981),
                                             Image = Resources.Cases,
                                             ClickEvent = BtnLinkCases_ItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "OpenWorkFlow",
                                             Caption = ResourceStrings.GetString2(16329),
                                             Image = Resources.Attachment,
                                             ClickEvent = BtnPrintDocuments_ItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "OpenRequisitionEdition",
                                             Caption = ResourceStrings.GetString2(339946),
                                             Image = Resources.Physician_icon_16,
                                             ClickEvent = (sender, e) => ReconcileAllInvoices()
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "GoToRequisition",
                                             Caption = ResourceStrings.GetString2(149997),
                                             Image = Resources.Locations_16,
                                             ClickEvent = OnCommentsItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "CaptureNoCharge",
                                             Caption = ResourceStrings.GetString2(327474) + " ...",
                                             Image = Resources.no_charge,
                                             ClickEvent = (sender, e) => WaiveSelectedOrders()
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "btnCaptureAdditionalCharges",
                                             Caption = ResourceStrings.GetString2(19044),
                                             Image = Resources.AdditionalFee,
                                             ClickEvent = OnSaveItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "btnCalculateBilling",
                                             Caption = ResourceStrings.GetString2(121997),
                                             Image = Resources.CalculatorBilling,
                                             ClickEvent = (sender, e) => ApplyCharges()
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "Rutines__LegacyMenu",
                                             Caption = ResourceStrings.GetString2(340022),
                                             Children = new List<LISBarItem>()
                                             {
                                                 new LISBarItem() { Name = "tsmiProfiles", Caption = ResourceStrings.GetString2(18281), Image = Resources.Test_img16, ClickEvent = (sender, e) => EditOrderTests()},
                                                 new LISBarItem()
                                                 {
                                                     Name = "btnCalculateBilling",
                                                     Caption = ResourceStrings.GetString2(19044),
                                                     Image = Resources.AdditionalFee,
                                                     ClickEvent = BtnAdditionalFees_ItemClick
                                                 },
                                                 new LISBarItem() { Name = "tsmiProcedures", Caption = ResourceStrings.GetString2(17398), Image = Resources.Procedure_img16, ClickEvent = (sender, e) => EditProcedures()},
                                                 new LISBarItem()
                                                 {
                                                     Name = "tsmiOpenResultEntry",
                                                     Caption = ResourceStrings.GetString2(17379),
                                                     Image = Resources.ResultEntry_img128,
                                                     ClickEvent = (sender, e) => EditOrganisms()
                                                 },
                                                 new LISBarItem()
                                                 {
                                                     Name = "tsmiAntibiotics",
                                                     Caption = ResourceStrings.GetString2(62490),
                                                     Image = Resources.Antibiotic_img16,
                                                     ClickEvent = (sender, e) => EditSensitivities()
                                                 }
                                             }
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "btUpdateInvoicingDateTime",
                                             Caption = ResourceStrings.GetString2(272641) + " ...",
                                             Image = Resources.Update_billing_info_by_order_16,
                                             ClickEvent = OnRefreshItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "ResultCaptureDiagnosisCode",
                                             Caption = ResourceStrings.GetString2(340047) + "..",
                                             Image = Resources.Diagnosis_Codes_16,
                                             ClickEvent = OnAssignDiagnosesItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "btnResultCaptureDiagnosisCodeNumber",
                                             Caption = ResourceStrings.GetString2(340082) + 3,
                                             Image = Resources.Diagnosis_Codes_16,
                                             ClickEvent = OnPrintItemClick
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "btClientComment",
                                             Caption = ResourceStrings.GetString2(310034),
                                             Image = Resources.Comments_16,
                                             ClickEvent = OpenInternalComments
                                         },
                                         new LISBarItem()
                                         {
                                             Name = "OpenInvoceClientPatient",
                                             Caption = ResourceStrings.GetString2(340470),
                                             Image = Resources.Service_manager,
                                             ClickEvent = OnRefreshClicked
                                         }
                                     }
                                 })
                                 .SetRowStyle(HighlightMissingCells)
                                 .SetRowIndicatorDraw(DrawRowIndicator)
                                 .SortBy(d => d.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }
        /// <summary>
        /// Sets up the charge grid in the same fluent style as the invoice grid, but with columns
        /// from ConfigureColumns, no data-changed callback, no auto-filter setting and no row
        /// indicator drawing. HighlightZeroCharge decides the row style. Sorting by position
        /// ascending lists rows by their position value, so rows at positions 2, 0 and 1 show as 0,
        /// 1, 2.
        /// </summary>
        private void ConfigureChargeGrid(IGridView<ChargeClientPatientDTO> client)
        {
            // Like the invoice grid, this grid starts from an empty list typed to
            // ChargeClientPatientDTO. The Delete and Edit items sit at the top level. The four
            // remaining charge actions are grouped as children under the item named opMenu, which
            // has no image or click handler of its own. Each child passes its handler method
            // directly rather than through a lambda, so the handler receives the original sender
            // and event arguments.
            client.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
                                 .ConfigureGrid(ConfigureColumns)
                                 .SetShowGroupPanel(true)
                                 .AddBarItem(new LISBarItem() { Name = "btDeleteCharges", Caption = LIS.Properties.Resources.Delete, Image = Resources.Minus, ClickEvent = RemoveUnmatchedCharges })
                                 .AddBarItem(new LISBarItem() { Name = "btEditCharge", Caption = LIS.Properties.Resources.Edit, Image = Resources.edit_oclimg16, ClickEvent = OpenChargeDetail })
                                 .AddBarItem(new LISBarItem()
                                 {
                                     Name = "opMenu",
                                     Caption = ResourceStrings.GetString2(186313),
                                     Children = new List<LISBarItem>()
                                     {
                                         new LISBarItem() { Name = "btCancelCharges", Caption = ResourceStrings.GetString2(340146),  Image = Resources.no_charge, ClickEvent = OnBillingItemClick},
                                         new LISBarItem() { Name = "btCancelNoCharges", Caption = ResourceStrings.GetString2(340493),  Image = Resources.Cancel_No_charge, ClickEvent = OnDeleteItemClick},
                                         new LISBarItem() { Name = "btUpdateTestsSpecimenPricesInChargeSelected", Caption = ResourceStrings.GetString2(323712),  Image = Resources.PriceLists, ClickEvent = OpenChargeBilling},
                                         new LISBarItem() { Name = "btnCalculateBillingChargesSelected", Caption = ResourceStrings.GetString2(340173),  Image = Resources.Billing_Rules_16, ClickEvent = EditSelectedCharge}
                                     }
                                 })
                                 .SetRowStyle(HighlightZeroCharge)
                                 .SortBy(d => d.position, DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }
}
