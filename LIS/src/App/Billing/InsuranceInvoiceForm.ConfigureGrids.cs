/*
 * Builds the two grids on the insurance invoice form: one for invoice insurance rows and one for
 * charge insurance rows. Each method gives its grid an empty typed list as the data source,
 * applies column setup, and turns on the group panel with auto filter off. It then registers
 * context bar items whose clicks call handlers elsewhere in the form. Nested Children lists turn
 * an item into a submenu. Each method ends by attaching per-cell row styling and a default sort,
 * and the invoice grid also gets a custom row indicator and a data-changed refresh hook.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        #region TAB ORDER DETAILS

        /// <summary>
        /// Only registers setup and handlers on the given view and loads no rows. The handlers run
        /// later, when the user clicks an item or the grid's data changes.
        /// </summary>
        private void ConfigureInvoiceInsuranceGrid(IGridView<InvoiceInsuranceDTO> gridView)
        {
            // The empty List gives the grid a typed source before any rows exist. Columns come
            // from the shared DelegateCache.Instance delegate rather than a method of this form.
            // OnDataChanged hooks RefreshAsync so that a data change refreshes the form.
            IGridView<InvoiceInsuranceDTO> gridViewDetails = gridView.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceInsuranceDTO>())
                .ConfigureGrid(DelegateCache.Instance.ConfigureInsuranceColumns)
                .OnDataChanged(new Action(RefreshAsync))
                .SetShowGroupPanel(true)
                .SetAutoFilter(false);
            // AddBarItem returns the grid view, and the result is assigned back so each later call
            // builds on the previous one. Name identifies the item and Caption is the text the
            // user sees. The handler is passed as a method group, so it receives the sender and
            // click arguments.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "Remove Claim",
                Caption = "Remove",
                Image = global::LIS.Properties.Resources.Minus,
                ClickEvent = new ItemClickEventHandler(OnPrintClickAsync)
            });
            // The lambda drops sender and event arguments and calls a parameterless method. Any
            // row that EditSelectedOrder acts on therefore has to come from form state rather than
            // from the click.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "AssignClaimNumber",
                Caption = "Assign Claim Number",
                Image = global::LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = (sender, e) => EditSelectedOrder()
            });
            // Like the item above, this one ignores the click arguments and calls
            // EditPatientsAndRefresh with nothing passed in.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "PatientOpen",
                Caption = "Open Patient",
                Image = global::LIS.Properties.Resources.Patient_img16,
                ClickEvent = (sender, e) => EditPatientsAndRefresh()
            });
            // This item has no image and no ClickEvent, only Children, so it serves as a submenu
            // header. Its children appear in list order, and one of them nests a further submenu.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "MoveTo",
                Caption = "Move To",
                Children = new List<LISBarItem>
                {
                    new LISBarItem{
                        // The children mix lambda handlers, which ignore the click arguments, with
                        // ItemClickEventHandler method groups, which receive them. Changing a
                        // handler's signature means switching between these two forms.
                        Name = "CaseOpen",
                        Caption = "Case",
                        Image = global::LIS.Properties.Resources.Cases,
                        ClickEvent = (sender, e) => LinkCasesAndRefresh()
                    },

                     new LISBarItem{
                        Name = "DocumentsOpen",
                        Caption = "Documents",
                        Image = global::LIS.Properties.Resources.Attachment,
                        ClickEvent = (sender, e) => SelectOrderDocumentsAndRefresh()
                    },

                    new LISBarItem{
                        Name = "DoctorOpen",
                        Caption = "Doctor",
                        Image = global::LIS.Properties.Resources.Physician_icon_16,
                        ClickEvent = new ItemClickEventHandler(OnPhysicianItemClick)
                    },

                    new LISBarItem{
                        Name = "FacilityOpen",
                        Caption = "Facility",
                        Image = global::LIS.Properties.Resources.Locations_16,
                        ClickEvent = new ItemClickEventHandler(OnAddCommentItemClick)
                    },

                    new LISBarItem{
                        Name = "ExceptionOpen",
                        Caption = "Exceptions",
                        Image = global::LIS.Properties.Resources.no_charge,
                        ClickEvent = (sender, e) => Menu_BindingChargesByMRN()
                    },

                    new LISBarItem{
                        Name = "ClaimOpen",
                        Caption = "Claim",
                        Image = global::LIS.Properties.Resources.AdditionalFee,
                        ClickEvent = (sender, e) => AddAdditionalFee()
                    },

                    new LISBarItem{
                        Name = "BillingOpen",
                        Caption = "Billing",
                        Image = global::LIS.Properties.Resources.CalculatorBilling,
                        ClickEvent = new ItemClickEventHandler(RecalculateInsuranceItemClick)
                    },

                    new LISBarItem{
                        Name = "ResultOpen",
                        Caption = "Results",
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem{
                                // These items sit two levels down: Move To, then Results, then
                                // each entry. The Results parent has no image or handler, so it
                                // only groups these five items.
                                Name = "TestOrderOpen",
                                Caption = "Test Order",
                                Image = global::LIS.Properties.Resources.Test_img16,
                                ClickEvent = new ItemClickEventHandler(EditOrderTestsItem_ItemClick)
                            },

                            new LISBarItem{
                                Name = "ExtraChargeOpen",
                                Caption = "Test Order Extra Charge",
                                Image = global::LIS.Properties.Resources.AdditionalFee,
                                ClickEvent = new ItemClickEventHandler(OnAdditionalFeesItemClick)
                            },

                            new LISBarItem{
                                Name = "ProcedureOpen",
                                Caption = "Procedures",
                                Image = global::LIS.Properties.Resources.Procedure_img16,
                                ClickEvent = new ItemClickEventHandler(EditProceduresItem_ItemClick)
                            },

                            new LISBarItem{
                                Name = "OrganismOpen",
                                Caption = "Organisms",
                                Image = global::LIS.Properties.Resources.ResultEntry_img128,
                                ClickEvent = new ItemClickEventHandler(OnOrganismItemClick)
                            },

                            new LISBarItem{
                                Name = "AntimicrobialOpen",
                                Caption = "Antimicrobial",
                                Image = global::LIS.Properties.Resources.Antibiotic_img16,
                                ClickEvent = new ItemClickEventHandler(OnSensitivityItemClick)
                            }
                        }
                    },

                    new LISBarItem
                    {
                        Name = "MarkNew",
                        Caption = "Mark As New",
                        Image = global::LIS.Properties.Resources.Update_billing_info_by_order_16,
                        ClickEvent = new ItemClickEventHandler(ConfirmInvoiceUpdateItemClick)
                    },

                    new LISBarItem
                    {
                        Name = "MarkPaper",
                        Caption = "Mark For Paper",
                        Image = global::LIS.Properties.Resources.Diagnosis_Codes_16,
                        ClickEvent = (sender, e) => Menu_BindingDiagnosisByMRN()
                    },

                    new LISBarItem
                    {
                        Name = "MarkElectronic",
                        Caption = "Mark For Electronic",
                        Image = global::LIS.Properties.Resources.Diagnosis_Codes_16,
                        ClickEvent = (sender, e) => Menu_CopyDiagnosisToOrders()
                    },

                    new LISBarItem
                    {
                        Name = "MarkTest",
                        Caption = "Mark As Test",
                        Image = global::LIS.Properties.Resources.Diagnosis_Codes_16,
                        ClickEvent = (sender, e) => Menu_BindingDiagnosisByPatient()
                    },

                    new LISBarItem
                    {
                        Name = "ReBill",
                        Caption = "Rebill",

                        ClickEvent = new ItemClickEventHandler(OnBillingStatusItemClick)
                    },

                    new LISBarItem
                    {
                        Name = "ReportAdditionalData",
                        Caption = "Report Additional Data",
                        Image = global::LIS.Properties.Resources.Reports_16,
                        ClickEvent = new ItemClickEventHandler(RequiredResultsReport_ItemClick)
                    },

                    new LISBarItem
                    {
                        Name = "ClaimDeivceSettings",
                        Caption = "Claim Device Settings",
                        Image = global::LIS.Properties.Resources.General_Settings,
                        ClickEvent = new ItemClickEventHandler(OnBillingStatusItemClick)
                    },

                    new LISBarItem
                    {
                        Name = "ClaimValidation",
                        Caption = "Claim Validation",
                        Image = global::LIS.Properties.Resources.Auto_validation_16,
                        ClickEvent = new ItemClickEventHandler(OnSendToBillingPreviewItemClick)
                    }
                }
            });
            // HighlightMissingFields is attached as the row cell style handler, so it is called
            // per cell as the grid paints. DrawRowIndicator custom-draws the row indicator. The
            // chained result is again assigned back.
            gridViewDetails = gridViewDetails.SetRowStyle(new RowCellStyleEventHandler(HighlightMissingFields))
                .SetRowIndicatorDraw(new RowIndicatorCustomDrawEventHandler(DrawRowIndicator));
            // A descending sort on Id puts the highest Id first; rows with Ids 3, 7 and 5 show as
            // 7, 5, 3. Its return value is not kept because no call follows.
            gridViewDetails.SortBy<int>(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Configures the charge-line grid the same way, but no OnDataChanged handler is attached
        /// here. Changes in this grid's data do not reach RefreshAsync through this setup.
        /// </summary>
        private void ConfigureChargeInsuranceGrid(IGridView<ChargeInsuranceDTO> gridView)
        {
            // Columns come from this form's own ConfigureColumns method instead of the shared
            // delegate cache used by the invoice grid.
            IGridView<ChargeInsuranceDTO> gridViewDetails = gridView.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeInsuranceDTO>())
                .ConfigureGrid(ConfigureColumns)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false);

            // Attaches the Remove item and routes its click to RemoveChargesItem_ItemClick with
            // the sender and click arguments passed through.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "Remove Line",
                Caption = "Remove",
                Image = global::LIS.Properties.Resources.Minus,
                ClickEvent = new ItemClickEventHandler(RemoveChargesItem_ItemClick)
            });
            // Adds the Edit Charge item. The handler is a method group, so it receives the click
            // arguments the grid supplies.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "EditPrice",
                Caption = "Edit Charge",
                Image = global::LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = new ItemClickEventHandler(EditChargeItem_ItemClick)
            });
            // The name MoveTo repeats the one used in the invoice grid, but the item is added to a
            // separate grid view. SetRowStyle chains directly on this AddBarItem result, so
            // HighlightChargeCells is registered before the sort below.
            gridViewDetails = gridViewDetails.AddBarItem(new LISBarItem
            {
                Name = "MoveTo",
                Caption = "Move To",
                Children = new List<LISBarItem>
                {
                    new LISBarItem{
                        // Only the first child uses a lambda; the rest pass method groups. The
                        // SystemID entry has no image, and the trailing comma after it is allowed
                        // in a C# collection initializer.
                        Name = "OpenException",
                        Caption = "Exception",
                        Image = global::LIS.Properties.Resources.no_charge,
                        ClickEvent = (sender, e) => Menu_BindingChargesByMRN()
                    },

                    new LISBarItem{
                        Name = "BillingFee",
                        Caption = "Billing Fee",
                        Image = global::LIS.Properties.Resources.PriceLists,
                        ClickEvent = new ItemClickEventHandler(OpenSelectedCharge)
                    },

                     new LISBarItem{
                        Name = "BillingRule",
                        Caption = "Rule",
                        Image = global::LIS.Properties.Resources.Billing_Rules_16,
                        ClickEvent = new ItemClickEventHandler(EditSelectedCharge)
                    },

                    new LISBarItem{
                        Name = "DuplicateKey",
                        Caption = "Duplicate Primary Key",
                        Image = global::LIS.Properties.Resources.DX_rule_copier_16,
                        ClickEvent = new ItemClickEventHandler(EditCptCode)
                    },

                    new LISBarItem{
                        Name = "SystemID",
                        Caption = "System ID",
                        ClickEvent = new ItemClickEventHandler(OnBillingStatusItemClick)
                    },
                    
                }
            }).SetRowStyle(new RowCellStyleEventHandler(HighlightChargeCells));
            // An ascending sort on position shows rows in stored order; positions 2, 0 and 1 show
            // as 0, 1, 2. The lowercase position name matches the DTO property as the code
            // declares it.
            gridViewDetails.SortBy<int>(x => x.position, ColumnSortOrder.Ascending);
        }
        #endregion
    }
}
