/*
 * Builds the grids of InvoiceInsuranceForm through the fluent IGridView chain, one for
 * InvoiceInsuranceDTO rows and one for ChargeInsuranceDTO rows. Each builder binds an empty typed
 * list and sets its columns. It then shows the group panel, turns off the auto filter, adds
 * toolbar buttons plus a nested menu of actions, and finishes with a row style and a default sort.
 * Each step acts on the grid passed in. The two builders differ in a few ways: only the invoice
 * grid hooks data changes to RefreshInvoices and draws a row indicator. RefreshGrid only saves the
 * invoice grid's layout.
 */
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
            // Despite the method name, only the layout of invoiceInsurances is written here. No
            // rows are loaded or rebound, and the charge insurance grid's layout is not saved by
            // this call.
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
            // the top until the user re-sorts. OnDataChanged runs RefreshInvoices whenever
            // the grid's data changes, so work in that handler repeats on every reload. The group
            // panel is shown and the auto filter row is turned off. Row colouring comes from
            // ColorInvoiceInsuranceCells, and EnsureIndicatorRowLoaded draws the row indicator.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceInsuranceDTO>())
                .ConfigureGrid(DelegateCache.Instance.ConfigureColumns)
                .OnDataChanged(RefreshInvoices)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsuranceDelete", Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus, ClickEvent = OnRemoveSelected
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsuranceEdit", Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16, ClickEvent = ChangeInvoiceInsuranceButtonItemOnItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsurancePatient", Caption = ResourceStrings.GetString2(215595),
                    Image = Resources.Patient_img16, ClickEvent = PatientAddressButtonItemOnItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "ChargeInsuranceNoChargeReason",
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // The children of ChargeInsuranceNoChargeReason form a submenu rather
                            // than toolbar buttons. Handlers written as lambdas ignore sender and
                            // e and call parameterless methods, which fits those methods to the
                            // ClickEvent shape. Method groups such as OnWaiveCharges take the
                            // sender and event arguments themselves. Captions are not unique:
                            // resource 340082 labels both
                            // ChargeInsuranceShowDiagnosisMultipleOption and
                            // ChargeInsuranceShowChargeDiagnosisOrder, so only Name tells them
                            // apart. One item takes its Name from resource 345808 instead of a
                            // literal. The ExecuteLoadAsync handler returns to its caller at the
                            // first incomplete await, and the load continues afterwards.
                            Name = "ChargeInsuranceCase", Caption = ResourceStrings.GetString2(15981),
                            Image = Resources.Cases, ClickEvent = (sender, e) => ChangeTransactionToOrder()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceAttachment", Caption = ResourceStrings.GetString2(16329),
                            Image = Resources.Attachment,
                            ClickEvent = (sender, e) => UpdateInvoices()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePhysician",
                            Caption = ResourceStrings.GetString2(339946),
                            Image = Resources.Physician_icon_16, ClickEvent = AssignPhysicianButtonItemOnItemClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceLocation", Caption = ResourceStrings.GetString2(149997),
                            Image = Resources.Locations_16, ClickEvent = (sender, e) => SaveClick()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceNoChargeReasonMain",
                            Caption = ResourceStrings.GetString2(327474),
                            Image = Resources.no_charge, ClickEvent = OnWaiveCharges
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceAdditionalFee",
                            Caption = ResourceStrings.GetString2(19044),
                            Image = Resources.AdditionalFee, ClickEvent = (sender, e) => LoadBillingCharges()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceCalculateCoveredFee",
                            Caption = ResourceStrings.GetString2(121997),
                            Image = Resources.CalculatorBilling, ClickEvent = (sender, e) => ReorderCharges()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceFormChargeInsurance",
                            Caption = ResourceStrings.GetString2(340022),
                            Children = new List<LISBarItem>
                            {
                                new LISBarItem
                                {
                                    // This list is a third menu level, inside
                                    // ChargeInsuranceFormChargeInsurance, which sits in the
                                    // ChargeInsuranceNoChargeReason submenu.
                                    // ChargeInsuranceAdditionalFeeTest shares caption 19044 and
                                    // the AdditionalFee image with ChargeInsuranceAdditionalFee
                                    // one level up. The two still call different methods,
                                    // SaveChargeIds here and LoadBillingCharges above, so two
                                    // entries that look identical do different things.
                                    // CheckAndRunAllCharges, CheckAndRunSelectedInvoices and
                                    // CheckAndRunSelectedCharges are bound as method groups and
                                    // receive the click's sender and arguments directly.
                                    Name = "ChargeInsuranceTest", Caption = ResourceStrings.GetString2(18281), Image = Resources.Test_img16,
                                    ClickEvent = CheckAndRunAllCharges
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceAdditionalFeeTest",
                                    Caption = ResourceStrings.GetString2(19044),
                                    Image = Resources.AdditionalFee, ClickEvent = (sender, e) => SaveChargeIds()
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceProcedure", Caption = ResourceStrings.GetString2(17398),
                                    Image = Resources.Procedure_img16, ClickEvent = CheckAndRunSelectedInvoices
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceResultEntry", Caption = ResourceStrings.GetString2(17379),
                                    Image = Resources.ResultEntry_img128,
                                    ClickEvent = CheckAndRunSelectedCharges
                                },
                                new LISBarItem
                                {
                                    Name = "ChargeInsuranceAntibioticOrderSusceptibility",
                                    Caption = ResourceStrings.GetString2(62490),
                                    Image = Resources.Antibiotic_img16,
                                    ClickEvent = (sender, e) => SaveChargeInsurances()
                                }
                            }
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceUpdateBillingInfo",
                            Caption = ResourceStrings.GetString2(272641),
                            Image = Resources.Update_billing_info_by_order_16, ClickEvent = async (sender, e) => await ExecuteLoadAsync()
                        },
                        new LISBarItem
                        {
                            Name = "ShowChargeDiagnosis", Caption = ResourceStrings.GetString2(340047),
                            Image = Resources.Diagnosis_Codes_16, ClickEvent = (sender, e) => InitializeInvoices()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceShowDiagnosisMultipleOption",
                            Caption = ResourceStrings.GetString2(340082), Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = OnAddDiagnosis
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(345808),
                            Caption = ResourceStrings.GetString2(346282), Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = OnAssignDiagnosisClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceDiagnosisCodeList",
                            Caption = ResourceStrings.GetString2(345127),
                            Image = Resources.Diagnosis_img32, ClickEvent = (sender, e) => ExecuteShowPatientDiseases()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceShowChargeDiagnosisOrder",
                            Caption = ResourceStrings.GetString2(340082), Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = (sender, e) => ExecutePatientDiseases()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceComment", Caption = ResourceStrings.GetString2(310034),
                            Image = Resources.Comments_16, ClickEvent = ShowCommentsDialog
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceChargeInfo", Caption = ResourceStrings.GetString2(340113),
                            Image = Resources.Reports_16, ClickEvent = (sender, e) => printPharmacyBills()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceFormSetting", Caption = ResourceStrings.GetString2(340428),
                            Image = Resources.General_Settings, ClickEvent = (sender, e) => PrimaryButton_Click(sender, e)
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceSelectAutoValidationConfig",
                            Caption = ResourceStrings.GetString2(340451),
                            Image = Resources.Auto_validation_16,
                            ClickEvent = (sender, e) => RunInsuranceSync()
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceSelectProfileEvent",
                            Caption = ResourceStrings.GetString2(340470),
                            Image = Resources.Service_manager, ClickEvent = RefreshItemClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceApplyTag", Caption = ResourceStrings.GetString2(17576),
                            Image = Resources.Tags_16, ClickEvent = (sender, e) => AssignTags()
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
            // Follows the same fluent pattern as the invoice grid, with these differences. Columns
            // come from BuildColumns instead of DelegateCache.Instance.ConfigureColumns. No
            // OnDataChanged handler is attached, so nothing from this chain runs when the grid's
            // data changes. No row indicator is drawn, and ColorChargeCells supplies the row
            // styling. The default sort is position ascending, the opposite direction to the
            // invoice grid's Id sort. For example, rows with position 3, 1 and 2 show as 1, 2, 3
            // until the user re-sorts.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeInsuranceDTO>())
                .ConfigureGrid(BuildColumns)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                // Add Toolbar
                .AddBarItem(new LISBarItem
                {
                    Name = "MainChargeDelete", Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus, ClickEvent = RemoveWaivedCharges
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "MainChargeEdit", Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16, ClickEvent = ApplyChargeRuleAndRun
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "MainChargeInsuranceMenu", Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Several actions in this submenu share handlers with the toolbar
                            // buttons above. RemoveWaivedCharges backs both MainChargeDelete and
                            // ChargeInsuranceno_charge_cancel, and ApplyChargeRuleAndRun backs
                            // both MainChargeEdit and ChargeInsurancePriceListPeriodsEvent, so
                            // changing either handler changes two entries.
                            // ChargeInsuranceChargeCopier and ChargeInsurancePrivateAccountCopier
                            // show the same caption 282818 and image but call EditCptCodeClick and
                            // AddPermittedDiagnosisClick. The physician and provider copier items
                            // use their Name literal as Caption instead of a resource lookup.
                            // AssignPhysicianButtonItemOnItemClick also handles
                            // ChargeInsurancePhysician in the invoice grid's menu.
                            Name = "ChargeInsuranceno_charge", Caption = ResourceStrings.GetString2(340146),
                            Image = Resources.no_charge, ClickEvent = ConfirmWaiveCharges
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceno_charge_cancel",
                            Caption = ResourceStrings.GetString2(340493),
                            Image = Resources.Cancel_No_charge,
                            ClickEvent = RemoveWaivedCharges
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePriceListPeriodsEvent",
                            Caption = ResourceStrings.GetString2(323712),
                            Image = Resources.PriceLists, ClickEvent = ApplyChargeRuleAndRun
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceCreateChargeInsuranceWithBillingRule",
                            Caption = ResourceStrings.GetString2(340173),
                            Image = Resources.Billing_Rules_16,
                            ClickEvent = EditChargeClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceChargeCopier",
                            Caption = ResourceStrings.GetString2(282818),
                            Image = Resources.DX_rule_copier_16, ClickEvent = EditCptCodeClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePrivateAccountCopier",
                            Caption = ResourceStrings.GetString2(282818),
                            Image = Resources.DX_rule_copier_16,
                            ClickEvent = AddPermittedDiagnosisClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsurancePhysicianCopier",
                            Caption = "ChargeInsurancePhysicianCopier",
                            Image = Resources.Physician_16, ClickEvent = AssignPhysicianButtonItemOnItemClick
                        },
                        new LISBarItem
                        {
                            Name = "ChargeInsuranceProviderCopier",
                            Caption = "ChargeInsuranceProviderCopier",
                            Image = Resources.Provider_img16, ClickEvent = HandleItemClickAsync
                        }
                    }
                })
                .SetRowStyle(ColorChargeCells)
                .SortBy<int>(p => p.position, ColumnSortOrder.Ascending);
        }
    }
}
