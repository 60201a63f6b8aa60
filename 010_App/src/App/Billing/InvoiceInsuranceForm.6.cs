using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.Interfaces;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.ExpressBasicForm;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Save the invoice insurance grid layout
        /// </summary>
        private void RefreshGrid()
        {
            // Only the invoice insurance grid's layout is persisted here, and no data is reloaded.
            // The charge insurance grid's layout is not saved by this method.
            invoiceInsurances.SaveLayout();
        }

        /// <summary>
        /// Configure the invoice insurance grid
        /// </summary>
        /// <param name="grid">grid</param>
        private void BuildInvoiceInsuranceGrid(IGridView<InvoiceInsuranceDTO> grid)
        {
            // Binding an empty typed list first gives the grid a data source of the right element
            // type before any rows arrive. Every step in this chain is applied to that same grid,
            // ending with the default sort on Id descending, so rows with the highest Id appear at
            // the top until the user re-sorts. OnDataChanged runs RefreshInvoicesAsync whenever
            // the grid's data changes, so work in that handler repeats on every reload. The group
            // panel is shown and the auto filter row is turned off. Row colouring comes from
            // ColorInvoiceInsuranceCells, and EnsureIndicatorRowLoaded draws the row indicator.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceInsuranceDTO>())
                .ConfigureGrid(ConfigureColumns)
                .OnDataChanged(RefreshInvoicesAsync)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsuranceDelete", Caption = FormResourceLPH.DeleteStandardCaption,
                    Image = Resources.Minus, ClickEvent = OnAddClickAsync
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsuranceEdit", Caption = FormResourceLPH.EditStandardCaption,
                    Image = Resources.edit_oclimg16, ClickEvent = OnEditClickAsync
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsurancePatient", Caption = ___InvoicingResource.ChargeInsurancePatient,
                    Image = Resources.Patient_img16, ClickEvent = OnSaveClickAsync
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsuranceNoChargeReason",
                    Caption = ___InvoicingResource.ChargeInsuranceNoChargeReason,
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // These are the children of the no-charge reason item. That parent has
                            // no image and no ClickEvent of its own, so it only opens this
                            // submenu. Each child's Name is set separately from its Caption, so
                            // changing a resource caption leaves the Name as it is.
                            Name = "ChargeInsuranceCase", Caption = InvoicingResource.Case,
                            Image = Resources.Cases, ClickEvent = OnCancelClickAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceAttachment", Caption = ___MainFormResource.CaseAttachment,
                            Image = Resources.Attachment,
                            ClickEvent = OnPrintClickAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePhysician",
                            Caption = ___InvoicingResource.ChargeInsurancePhysician,
                            Image = Resources.Physician_icon_16, ClickEvent = LoadInvoicesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceLocation", Caption = ___LocationResource.Location,
                            Image = Resources.Locations_16, ClickEvent = SaveInvoicesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceNoChargeReasonMain",
                            Caption = ___InvoicingResource.ChargeInsuranceNoChargeReasonMain,
                            Image = Resources.no_charge, ClickEvent = PrintInvoicesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceAdditionalFee",
                            Caption = ___InvoicingResource.ChargeInsuranceAdditionalFee,
                            Image = Resources.AdditionalFee, ClickEvent = ExportInvoicesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceCalculateCoveredFee",
                            Caption = ___InvoicingResource.ChargeInsuranceCalculateCoveredFee,
                            Image = Resources.CalculatorBilling, ClickEvent = RefreshChargesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceFormChargeInsurance",
                            Caption = ___InvoicingResource.ChargeInsuranceFormChargeInsurance,
                            Children = new List<LISBarItem>
                            {
                                new LISBarItem
                                {
                                    // This is a third level of nesting, under the charge insurance
                                    // form item. That parent, like the no-charge reason item, has
                                    // only Children and no ClickEvent. Two items in this toolbar
                                    // share the AdditionalFee caption and image, one at each
                                    // level, and their Names differ only by the "Test" suffix.
                                    Name = "ChargeInsuranceTest", Caption = TestResource.Test, Image = Resources.Test_img16,
                                    ClickEvent = VerifyChargesAsync
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceAdditionalFeeTest",
                                    Caption = ___InvoicingResource.ChargeInsuranceAdditionalFee,
                                    Image = Resources.AdditionalFee, ClickEvent = SubmitChargesAsync
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceProcedure", Caption = ProcedureResource.Procedure,
                                    Image = Resources.Procedure_img16, ClickEvent = CancelChargesAsync
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceResultEntry", Caption = ResultEntryResource.ResultEntry,
                                    Image = Resources.ResultEntry_img128,
                                    ClickEvent = ApproveInvoicesAsync
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceAntibioticOrderSusceptibility",
                                    Caption = ___ChargeInsuranceFormResource.ChargeInsuranceAntibioticOrderSusceptibility,
                                    Image = Resources.Antibiotic_img16,
                                    ClickEvent = RejectInvoicesAsync
                                }
                            }
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceUpdateBillingInfo",
                            Caption = ___InvoicingResource.ChargeInsuranceUpdateBillingInfo,
                            Image = Resources.Update_billing_info_by_order_16, ClickEvent = ArchiveChargesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ShowChargeDiagnosis", Caption = ResourceStrings.GetString2(340047),
                            Image = Resources.Diagnosis_Codes_16, ClickEvent = SplitChargesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceShowDiagnosisMultipleOption",
                            Caption = InvoicingResource.ShowDiagnosisMultipleOption, Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = ReconcileInvoicesAsync
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(345808),
                            Caption = ResourceStrings.GetString2(346282), Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = AuditChargesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceDiagnosisCodeList",
                            Caption = InvoicingResource.ChargeInsuranceDiagnosisCodeList,
                            Image = Resources.Diagnosis_img32, ClickEvent = MergeInvoicesAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceShowChargeDiagnosisOrder",
                            Caption = InvoicingResource.ShowChargeDiagnosisOrder, Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = NotifyInsurerAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceComment", Caption = CommentResource.Comment,
                            Image = Resources.Comments_16, ClickEvent = OpenInternalCommentsDialog
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceChargeInfo", Caption = ___InvoicingResource.ChargeInfo,
                            Image = Resources.Reports_16, ClickEvent = SendClaimAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceFormSetting", Caption = FormResourceLPH.Caption_Settings_menu,
                            Image = Resources.General_Settings, ClickEvent = ValidateClaimsAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceSelectAutoValidationConfig",
                            Caption = FormResourceLPH.Caption_InvoiceChargeInsuranceSelectAutoValidationConfigMenuItem,
                            Image = Resources.Auto_validation_16,
                            ClickEvent = ResolveDenialsAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceSelectProfileEvent",
                            Caption = FormResourceLPH.Caption_InvoiceChargeInsuranceSelectProfileEventMenuItem,
                            Image = Resources.Service_manager, ClickEvent = RefreshItemClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceApplyTag", Caption = FormResourceLPH.Caption_InvoiceApplyTagMenuItem,
                            Image = Resources.Tags_16, ClickEvent = OnDeleteClickAsync
                        }
                    }
                })
                .SetRowStyle(this.ColorInvoiceInsuranceCells)
                .SetRowIndicatorDraw(EnsureIndicatorRowLoaded)
                .SortBy<int>(p => p.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Configure the charge insurance grid
        /// </summary>
        /// <param name="grid">grid</param>
        private void BuildChargeInsuranceGrid(IGridView<ChargeInsuranceDTO> grid)
        {
            // The charge insurance grid is set up like the invoice grid, but it has no
            // OnDataChanged handler and no row indicator drawing. Its default sort is position
            // ascending, not Id, so rows keep their position order unless the user re-sorts. It
            // also starts bound to an empty typed list, so the element type is known before data
            // is loaded.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeInsuranceDTO>())
                .ConfigureGrid(BuildColumns)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                // Add Toolbar
                .AddBarItem(new LISBarItem
                {
                    Name = "MainChargeDelete", Caption = FormResourceLPH.DeleteStandardCaption,
                    Image = Resources.Minus, ClickEvent = ExportClaimsAsync
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "MainChargeEdit", Caption = FormResourceLPH.EditStandardCaption,
                    Image = Resources.edit_oclimg16, ClickEvent = ImportRemittancesAsync
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "MainChargeInsuranceMenu", Caption = InvoicingResource.MainChargeInsuranceMenu,
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // These children belong to the main charge insurance menu. Its parent
                            // has only Children and no ClickEvent, so clicking it just opens this
                            // list. The set covers no-charge marking and cancelling, price list
                            // periods, creating a charge insurance from a billing rule, and the
                            // charge, private account, physician and provider copiers.
                            Name = "ChargeInsuranceno_charge", Caption = InvoicingResource.no_charge,
                            Image = Resources.no_charge, ClickEvent = PostPaymentsAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceno_charge_cancel",
                            Caption = ResourceStrings.GetString2(340493),
                            Image = Resources.Cancel_No_charge,
                            ClickEvent = VoidClaimsAsync
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePriceListPeriodsEvent",
                            Caption = ___InvoicingResource.ChargeInsurancePriceListPeriodsEvent,
                            Image = Resources.PriceLists, ClickEvent = ReviewSingleCharge
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceCreateChargeInsuranceWithBillingRule",
                            Caption = ___InvoicingResource.ChargeInsuranceFormCreateChargeInsuranceWithBillingRule,
                            Image = Resources.Billing_Rules_16,
                            ClickEvent = EditChargeClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceChargeCopier",
                            Caption = ___InvoicingResource.ChargeInsuranceChargeCopier,
                            Image = Resources.DX_rule_copier_16, ClickEvent = EditCptCodeClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePrivateAccountCopier",
                            Caption = ___InvoicingResource.ChargeInsurancePrivateAccountCopier,
                            Image = Resources.DX_rule_copier_16,
                            ClickEvent = AddPermittedDiagnosisClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePhysicianCopier",
                            Caption = ___InvoicingResource.ChargeInsurancePhysicianCopier,
                            Image = Resources.Physician_16, ClickEvent = ReloadClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceProviderCopier",
                            Caption = ___InvoicingResource.ChargeInsuranceProviderCopier,
                            Image = Resources.Provider_img16, ClickEvent = HandleItemClickAsync
                        }
                    }
                })
                .SetRowStyle(ColorChargeCells)
                .SortBy<int>(p => p.position, ColumnSortOrder.Ascending);
        }
    }
}
