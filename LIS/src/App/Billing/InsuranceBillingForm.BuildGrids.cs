/*
 * Configures the two grids of the insurance billing form: one lists insurance invoices and the
 * other lists insurance charges. Each builder takes an IGridView of its DTO type and runs one
 * fluent chain. That chain binds an empty list, installs filter setup and adds toolbar entries and
 * nested menus whose clicks call handlers of this partial class. It then sets a row style callback
 * and fixes a sort order. Neither builder reads anything the other sets, so they can run in either
 * order. Captions and names come from ResourceStrings lookups by number, and images come from the
 * LIS.Properties resources aliased above.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using System.Collections.Generic;
    using Properties = LIS.Properties;

    internal partial class InsuranceBillingForm : ScannerForm
    {
        /// <summary>
        /// Sets up the invoice grid. Filtering comes from the delegate held by the DelegateCache
        /// singleton rather than from a method of this form, and ReloadIfNotLoaded is attached to
        /// data changes. Auto filter is switched off and the group panel is shown. Four toolbar
        /// entries are added; the last is a menu of thirteen entries, one of which opens a further
        /// submenu of five. Rows are drawn through HighlightMissingCells and
        /// OnRowIndicatorCustomDraw and sorted by Id descending, so ids 5, 12 and 9 appear as 12,
        /// 9, 5.
        /// </summary>
        private void BuildInvoiceInsuranceGrid(IGridView<InvoiceInsuranceDTO> grid)
        {
            // The grid starts bound to a new, empty list with the List source type, so it shows no
            // rows until other data is bound. Each later call in the chain is made on the value
            // returned by the previous one, so the order written here is the order the settings
            // are applied.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceInsuranceDTO>())
                .ConfigureGrid(DelegateCache.Instance.ApplyInsuranceFilters)
                .OnDataChanged(ReloadIfNotLoaded)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(210373),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Properties.Resources.Minus,
                    ClickEvent = OnFilterInvoicesClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(215330),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Properties.Resources.edit_oclimg16,
                    ClickEvent = btnNew_Click
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(215375),
                    Caption = ResourceStrings.GetString2(215595),
                    Image = Properties.Resources.Patient_img16,
                    ClickEvent = OnPatientAddressClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(339891),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Menu entries that set a Children list carry only a Name and a
                            // Caption, with no Image or ClickEvent, so they act purely as
                            // containers. OnLinkCasesClick, OnSelectDocumentsClick and analyze
                            // take no arguments, so lambdas wrap them and discard sender and e.
                            // The other handlers are passed as method groups and must match the
                            // ClickEvent delegate's signature.
                            Name = ResourceStrings.GetString2(210307),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = Properties.Resources.Cases,
                            ClickEvent = (sender, e) => OnLinkCasesClick()
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(210336),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = Properties.Resources.Attachment,
                            ClickEvent = (sender, e) => OnSelectDocumentsClick()
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338386),
                            Caption = ResourceStrings.GetString2(339946),
                            Image = Properties.Resources.Physician_icon_16,
                            ClickEvent = OnOrderingPhysicianClick
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(337860),
                            Caption = ResourceStrings.GetString2(149997),
                            Image = Properties.Resources.Locations_16,
                            ClickEvent = ShowInternalComments
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338437),
                            Caption = ResourceStrings.GetString2(327474),
                            Image = Properties.Resources.no_charge,
                            ClickEvent = TransferBillingOrdersEvent
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338513),
                            Caption = ResourceStrings.GetString2(19044),
                            Image = Properties.Resources.AdditionalFee,
                            ClickEvent = (sender, e) => analyze()
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338474),
                            Caption = ResourceStrings.GetString2(121997),
                            Image = Properties.Resources.CalculatorBilling,
                            ClickEvent = OnExportClick
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(339979),
                            Caption = ResourceStrings.GetString2(340022),
                            Children = new List<LISBarItem>
                            {
                                new LISBarItem
                                {
                                    // This is the third menu level, because the parent entry above
                                    // is itself a child of the top menu. Caption id 19044 is used
                                    // here by the AdditionalFeesItem entry and one level up by the
                                    // entry that calls analyze. Two entries can therefore show the
                                    // same text while their Name ids and handlers differ.
                                    Name = ResourceStrings.GetString2(338115),
                                    Caption = ResourceStrings.GetString2(18281),
                                    Image = Properties.Resources.Test_img16,
                                    ClickEvent = OrderTestSelectionItem_ItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(338160),
                                    Caption = ResourceStrings.GetString2(19044),
                                    Image = Properties.Resources.AdditionalFee ,
                                    ClickEvent = AdditionalFeesItem_ItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(338223),
                                    Caption = ResourceStrings.GetString2(17398),
                                    Image = Properties.Resources.Procedure_img16,
                                    ClickEvent = ProcedureSelectionItem_ItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(338278),
                                    Caption = ResourceStrings.GetString2(17379),
                                    Image = Properties.Resources.ResultEntry_img128,
                                    ClickEvent = OrganismSelectionItem_ItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(338329),
                                    Caption = ResourceStrings.GetString2(62490),
                                    Image = Properties.Resources.Antibiotic_img16,
                                    ClickEvent = SensitivitySelectionItem_ItemClick
                                }
                            }
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(337919),
                            Caption = ResourceStrings.GetString2(272641),
                            Image = Properties.Resources.Update_billing_info_by_order_16,
                            ClickEvent = OnBillingOrdersClick
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(337974),
                            Caption = ResourceStrings.GetString2(340047),
                            Image = Properties.Resources.Diagnosis_Codes_16,
                            ClickEvent = OnAddDiagnosisClick
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338025),
                            Caption = ResourceStrings.GetString2(340082),
                            Image = Properties.Resources.Diagnosis_Codes_16,
                            ClickEvent = WaitOtherServicesOrderRateEvent
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338072),
                            Caption = ResourceStrings.GetString2(310034),
                            Image = Properties.Resources.Comments_16,
                            ClickEvent = ShowInternalComments
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338634),
                            Caption = ResourceStrings.GetString2(340470),
                            Image = Properties.Resources.Service_manager,
                            ClickEvent = OnBarItemClick
                        }
                    }
                })
                .SetRowStyle(HighlightMissingCells)
                .SetRowIndicatorDraw(OnRowIndicatorCustomDraw)
                .SortBy(invoice => invoice.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Sets up the charge grid with the same chaining pattern as the invoice grid. Filtering
        /// uses this form's own BuildChargeInsuranceFilters. No data-changed handler, auto filter
        /// setting or row indicator drawing is configured, so those keep whatever the grid does by
        /// default. Three toolbar entries are added, and the last is a menu of seven.
        /// HighlightUnpricedCell styles the rows, and rows sort by position ascending, so positions
        /// 3, 1 and 2 appear as 1, 2, 3.
        /// </summary>
        private void BuildChargeInsuranceGrid(IGridView<ChargeInsuranceDTO> gridCharges)
        {
            // Like the invoice grid, this one begins on a new, empty list of its DTO type. The
            // first two toolbar entries reuse caption ids 159609 and 161678, and the menu reuses
            // 186313, all from the invoice grid. Each still has its own Name id and its own
            // handlers: OnRemoveSelectedCharges and OnEditChargeClick replace the invoice
            // handlers.
            gridCharges.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeInsuranceDTO>())
                .ConfigureGrid(BuildChargeInsuranceFilters)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(338896),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Properties.Resources.Minus,
                    ClickEvent = OnRemoveSelectedCharges
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162639),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Properties.Resources.edit_oclimg16,
                    ClickEvent = OnEditChargeClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(313924),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Every child here is wired to a method group, so each handler must
                            // match the ClickEvent delegate type directly. Unlike the invoice
                            // menu, no lambda wrapping is used here and there is no deeper
                            // submenu.
                            Name = ResourceStrings.GetString2(338847),
                            Caption = ResourceStrings.GetString2(340146),
                            Image = Properties.Resources.no_charge,
                            ClickEvent = NoClaimToBillEvent
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(340273),
                            Caption = ResourceStrings.GetString2(340493),
                            Image = Properties.Resources.Cancel_No_charge,
                            ClickEvent = PaySelectedChargesItem_ItemClick

                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(323361),
                            Caption = ResourceStrings.GetString2(323712),
                            Image = Properties.Resources.PriceLists,
                            ClickEvent = ShowChargeDetails
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(338933),
                            Caption = ResourceStrings.GetString2(340173),
                            Image = Properties.Resources.Billing_Rules_16,
                            ClickEvent = EditCharge
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(344739),
                             Caption = ResourceStrings.GetString2(282818),
                             Image = Properties.Resources.DX_rule_copier_16,
                             ClickEvent = EditCptCode

                        },
                        new LISBarItem{
                            Name = ResourceStrings.GetString2(344676),
                            Caption = ResourceStrings.GetString2(345127),
                            Image = Properties.Resources.Diagnosis_img32,
                            ClickEvent = AddDiagnosisEvent
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(344633),
                            Caption = ResourceStrings.GetString2(18673),
                            Image = Properties.Resources.General_Settings ,
                            ClickEvent = SaveModifiers
                        }
                    }
                })
                .SetRowStyle(HighlightUnpricedCell)
                .SortBy(charge => charge.position, ColumnSortOrder.Ascending);
        }
    }
}
