using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Sets up the invoice list grid. The chained calls each return the grid, so the order here
        /// is the order the settings are applied. The grid is bound to a list of
        /// InvoiceInsuranceDTO rows. Rows are painted by HighlightMissingFields and their
        /// indicators by OnRowIndicatorCustomDraw. The grid's default sort is by Id, highest first.
        /// </summary>
        private void BuildInvoiceInsuranceGrid(IGridView<InvoiceInsuranceDTO> gridExpress)
        {
            // Binding an empty list first gives the grid its row type and columns before any
            // invoices are loaded. ReloadAsync is hooked to data changes, so this grid's contents
            // come from that handler, not from this method. The group panel is shown so users can
            // drag columns to group by them. Auto filter is turned off for this grid only; the
            // charge grid below leaves that setting as it is.
            gridExpress.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceInsuranceDTO>())
                .ConfigureGrid(BuildColumnFilters)
                .OnDataChanged(ReloadAsync)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.BI_RemoveGridItem,
                    Caption = Locale.BI_RemoveGridItemCaption,
                    Image = Resources.Minus,
                    ClickEvent = OnApplyInsuranceClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.BI_EditGridItem,
                    Caption = Locale.BI_EditGridItemCaption,
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnPostChargesClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.BI_Dem,
                    Caption = Locale.BI_DemBarItemCaption,
                    Image = Resources.Patient_img16,
                    ClickEvent = OnSplitChargesClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.BI_OpenRelatedData,
                    Caption = Locale.BI_OpenRelatedDataCaption,
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem()
                        {
                            // The entries under the related-data item appear in the order listed
                            // here. Each entry pairs a localized name and caption with an icon and
                            // a click handler. The handler, not the caption, decides what runs, so
                            // keep each pair together when reordering. BI_View has no image and
                            // BI_General has no handler of its own; they show as a plain entry and
                            // a submenu.
                            Name = Locale.BI_Case,
                            Caption = Locale.BI_CaseCaption,
                            Image = Resources.Cases,
                            ClickEvent = OnCreateInvoiceClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_Attachments,
                            Caption = Locale.BI_AttachmentsOnClickCaption,
                            Image = Resources.Attachment,
                            ClickEvent = OnAssignChargesClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_PhycisianRule,
                            Caption = Locale.BI_PhycisianRuleCaption,
                            Image = Resources.Physician_icon_16,
                            ClickEvent = HandleSaveClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_LocationRule,
                            Caption = Locale.BI_LocationRuleCaption,
                            Image = Resources.Locations_16,
                            ClickEvent = OnReleaseClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_NoCharge,
                            Caption = Locale.BI_NoCharge,
                            Image = Resources.no_charge,
                            ClickEvent = OnExportChargesClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_AdditionalFee,
                            Image = Resources.AdditionalFee,
                            Caption = Locale.BI_AdditionalFee,
                            ClickEvent = HandleValidateClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_ReCalculate,
                            Image = Resources.CalculatorBilling,
                            Caption = Locale.BI_ReCalculateCaption,
                            ClickEvent = HandlePrintClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_General,
                            Caption = Locale.BI_GeneralCaption,
                            Children = new List<LISBarItem>()
                            {
                                new LISBarItem()
                                {
                                    // This list is a third menu level under BI_General. It follows
                                    // the same rule: the order of the list is the order shown, and
                                    // each entry runs only its own ClickEvent.
                                    Name = Locale.DI_AddTest,
                                    Caption = Locale.DI_AddTestCaption,
                                    Image = Resources.Test_img16,
                                    ClickEvent = OnPrintInvoiceClick
                                },
                                new LISBarItem()
                                {
                                    Name = Locale.DI_AddAdditionalFees,
                                    Caption = Locale.DI_AddAdditionalFeesCaption,
                                    Image = Resources.AdditionalFee,
                                    ClickEvent = OnReviewChargesClick
                                },
                                new LISBarItem()
                                {
                                    Name = Locale.SP_Procedures,
                                    Caption = Locale.SP_Procedures,
                                    Image = Resources.Procedure_img16,
                                    ClickEvent = OnVoidInvoiceClick
                                },
                                new LISBarItem()
                                {
                                    Name = Locale.BI_Results,
                                    Caption = Locale.BI_Result,
                                    Image = Resources.ResultEntry_img128,
                                    ClickEvent = OnRefreshClick
                                },
                                new LISBarItem()
                                {
                                    Name = Locale.ABSciex_OpenAntibiotics,
                                    Caption = Locale.ABSciex_OpenAntibiotics,
                                    Image = Resources.Antibiotic_img16,
                                    ClickEvent = OnSubmitClaimClick
                                }
                            }
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_RecalculateInvoice,
                            Caption = Locale.BI_RecalculateInvoiceCaption,
                            Image = Resources.Update_billing_info_by_order_16,
                            ClickEvent = OnCloseClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_EditICD10Cd,
                            Caption = Locale.BI_EditICD10Cd,
                            Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = OnRecalculateClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_EditICD9Cd,
                            Caption = Locale.BI_EditICD9Cd,
                            Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = HandleRefreshClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_View,
                            Caption = Locale.BI_View,
                            ClickEvent = OnCancelClick
                        }
                    }
                })
                .SetRowStyle(new RowCellStyleEventHandler(HighlightMissingFields))
                .SetRowIndicatorDraw(new RowIndicatorCustomDrawEventHandler(OnRowIndicatorCustomDraw))
                .SortBy<int>(x => x.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Sets up the charge grid that shows the charges of the selected invoice. Unlike the
        /// invoice grid, it has no OnDataChanged hook and keeps its default auto filter. Rows are
        /// painted by HighlightUnpricedCharges. Charges are sorted by position, lowest first, so
        /// they keep their line order instead of their Id order.
        /// </summary>
        private void BuildChargeInsuranceGrid(IGridView<ChargeInsuranceDTO> detailGridExpress)
        {
            // An empty list is bound first, as in the invoice grid. Its columns come from
            // ConfigureChargeInsuranceColumns. The remove and edit items use the same localized
            // names, captions and icons as the invoice grid, but here they call the charge
            // handlers.
            detailGridExpress.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeInsuranceDTO>())
                .ConfigureGrid(ConfigureChargeInsuranceColumns)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.BI_RemoveGridItem,
                    Caption = Locale.BI_RemoveGridItemCaption,
                    Image = Resources.Minus,
                    ClickEvent = OnDetachSelectedCharges
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.BI_EditGridItem,
                    Caption = Locale.BI_EditGridItemCaption,
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnEditChargeClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = Locale.DI_Options,
                    Caption = Locale.DI_Options,
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem()
                        {
                            // The entries under DI_Options appear in the order listed. Each one
                            // calls only the handler given in its ClickEvent, whatever its caption
                            // says. The last entry reuses BI_Options for both its name and
                            // caption.
                            Name = Locale.DI_ToggleNoChargeFlag,
                            Caption = Locale.DI_ToggleNoChargeFlag,
                            Image = Resources.no_charge,
                            ClickEvent = OnLoadDetailsClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.DI_ToggleFinancialHelpFlag,
                            Caption = Locale.DI_ToggleFinancialHelpFlag,
                            Image = Resources.Cancel_No_charge,
                            ClickEvent = MarkAllChargesStatus
                        },
                        new LISBarItem()
                        {
                            Name = Locale.DI_DiscountFinalPrice,
                            Caption = Locale.DI_DiscountFinalPrice,
                            Image = Resources.PriceLists,
                            ClickEvent = OnVoidChargeClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.DI_ApplyBillingRule,
                            Caption = Locale.DI_ApplyBillingRuleCaption,
                            Image = Resources.Billing_Rules_16,
                            ClickEvent = OnViewChargeClick
                        },
                        new LISBarItem()
                        {
                            Name = Locale.DI_CopyBillingRule,
                            Caption = Locale.DI_CopyBillingRuleCaption,
                            Image = Resources.DX_rule_copier_16,
                            ClickEvent = ShowCptCodeDetail
                        },
                        new LISBarItem()
                        {
                            Name = Locale.DI_GetICDCodes,
                            Caption = Locale.DI_GetICDCodesCaption,
                            Image = Resources.Diagnosis_img32,
                            ClickEvent = AssignDiagnosisPointers
                        },
                        new LISBarItem()
                        {
                            Name = Locale.BI_Options,
                            Caption = Locale.BI_Options,
                            Image = Resources.General_Settings,
                            ClickEvent = CopyModifierCodes
                        }
                    }
                })
                .SetRowStyle(new RowCellStyleEventHandler(HighlightUnpricedCharges))
                .SortBy<int>(x => x.position, DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }
}
