/*
 * Sets up the two grids of an invoice-insurance form: a master grid of InvoiceInsuranceDTO rows
 * and a detail grid of ChargeInsuranceDTO rows. Each builder gives its grid view an empty list as
 * a typed data source, then column setup through a delegate, toolbar bar items and a row-style
 * handler, and ends with a sort, all in one chain of calls. Every bar item takes its Name and
 * Caption from ResourceStrings.GetString2 by numeric key, and its click handler is a method of
 * this same form class. The master grid also hooks data changes to ReloadAsync and custom-draws
 * its row indicator; the detail grid does neither.
 */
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
        /// Configures the master grid. Column filters come from
        /// DelegateCache2.Instance.BuildColumnFilters, which is shared rather than built here. The
        /// group panel is shown and the auto-filter row is turned off. The toolbar has three direct
        /// buttons (apply insurance, edit order, patient address) and one drop-down whose Children
        /// form a submenu. Rows are sorted by Id in descending order, so Ids 5, 12 and 9 appear as
        /// 12, 9, 5 and the highest Id is listed first.
        /// </summary>
        private void BuildInvoiceInsuranceGrid(IGridView<InvoiceInsuranceDTO> gridExpress)
        {
            // The grid starts with an empty List so it already has a typed source before any rows
            // are loaded. OnDataChanged(ReloadAsync) means changes to the grid's data call the
            // form's ReloadAsync. SetAutoFilter(false) is set only on this grid; the detail chain
            // never calls it, so the detail grid keeps whatever default the grid view has.
            gridExpress.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceInsuranceDTO>())
                .ConfigureGrid(DelegateCache2.Instance.BuildColumnFilters)
                .OnDataChanged(ReloadAsync)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(210373),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = OnApplyInsuranceClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(215330),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = (sender, e) => EditInvoiceOrder()
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(215375),
                    Caption = ResourceStrings.GetString2(215595),
                    Image = Resources.Patient_img16,
                    ClickEvent = patientAddressButton_Click
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(339891),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem()
                        {
                            // Each child is a LISBarItem with its own Name, Caption, Image and
                            // ClickEvent. Handlers written as lambdas, such as (sender, e) =>
                            // LinkSelectedCases(), drop the event arguments and call a
                            // parameterless form method. Handlers given as method groups, such as
                            // ReloadOrdersDocuments, receive sender and event args directly and so
                            // must match the event handler signature. The last child in this list,
                            // the one bound to OnReviewOrdersClick, is given no Image.
                            Name = ResourceStrings.GetString2(210307),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = Resources.Cases,
                            ClickEvent = (sender, e) => LinkSelectedCases()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(210336),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = Resources.Attachment,
                            ClickEvent = ReloadOrdersDocuments
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338386),
                            Caption = ResourceStrings.GetString2(339946),
                            Image = Resources.Physician_icon_16,
                            ClickEvent = assignPhysicianButton_Click
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(337860),
                            Caption = ResourceStrings.GetString2(149997),
                            Image = Resources.Locations_16,
                            ClickEvent = ChangeOrdersLocation
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338437),
                            Caption = ResourceStrings.GetString2(327474),
                            Image = Resources.no_charge,
                            ClickEvent = (sender, e) => WaiveSelectedCharges()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338513),
                            Image = Resources.AdditionalFee,
                            Caption = ResourceStrings.GetString2(19044),
                            ClickEvent = additionalFeesButton_Click
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338474),
                            Image = Resources.CalculatorBilling,
                            Caption = ResourceStrings.GetString2(121997),
                            ClickEvent = (sender, e) => ReorderCharges()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(339979),
                            Caption = ResourceStrings.GetString2(340022),
                            Children = new List<LISBarItem>()
                            {
                                new LISBarItem()
                                {
                                    // These items sit in the Children of the item keyed 339979,
                                    // which is itself a child of the drop-down. This makes the
                                    // toolbar menu two levels deep. An item that has Children here
                                    // sets no ClickEvent of its own. A new entry only needs to be
                                    // added to the right Children list to appear at that depth.
                                    Name = ResourceStrings.GetString2(338115),
                                    Caption = ResourceStrings.GetString2(18281),
                                    Image = Resources.Test_img16,
                                    ClickEvent = (sender, e) => EditOrderTests()
                                },
                                new LISBarItem()
                                {
                                    Name = ResourceStrings.GetString2(338160),
                                    Caption = ResourceStrings.GetString2(19044),
                                    Image = Resources.AdditionalFee,
                                    ClickEvent = UnApproveDocument
                                },
                                new LISBarItem()
                                {
                                    Name = ResourceStrings.GetString2(338223),
                                    Caption = ResourceStrings.GetString2(17398),
                                    Image = Resources.Procedure_img16,
                                    ClickEvent = (sender, e) => EditProcedures()
                                },
                                new LISBarItem()
                                {
                                    Name = ResourceStrings.GetString2(338278),
                                    Caption = ResourceStrings.GetString2(17379),
                                    Image = Resources.ResultEntry_img128,
                                    ClickEvent = GeneratePatientBill
                                },
                                new LISBarItem()
                                {
                                    Name = ResourceStrings.GetString2(338329),
                                    Caption = ResourceStrings.GetString2(62490),
                                    Image = Resources.Antibiotic_img16,
                                    ClickEvent = UnInvoicePatient
                                }
                            }
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(337919),
                            Caption = ResourceStrings.GetString2(272641),
                            Image = Resources.Update_billing_info_by_order_16,
                            ClickEvent = (sender, e) => ReloadInvoices()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(337974),
                            Caption = ResourceStrings.GetString2(340047),
                            Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = OnAddOrderDiagnosesClick
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338025),
                            Caption = ResourceStrings.GetString2(340082),
                            Image = Resources.Diagnosis_Codes_16,
                            ClickEvent = OnAddPatientDiagnosesClick
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338072),
                            Caption = ResourceStrings.GetString2(17804),
                            ClickEvent = OnReviewOrdersClick
                        }
                    }
                })
                .SetRowStyle(new RowCellStyleEventHandler(HighlightMissingFields))
                .SetRowIndicatorDraw(new RowIndicatorCustomDrawEventHandler(OnRowIndicatorCustomDraw))
                .SortBy<int>(x => x.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Configures the detail grid of charges. Columns are set up by
        /// ConfigureChargeInsuranceColumns, a form method, rather than by the shared filter builder
        /// the master grid uses. The toolbar has two direct buttons (detach selected charges, edit
        /// charge) and one drop-down of seven items. HighlightUnpricedCharges styles the cells.
        /// Rows are sorted by position in ascending order, so positions 3, 1 and 2 appear as 1, 2,
        /// 3.
        /// </summary>
        private void BuildChargeInsuranceGrid(IGridView<ChargeInsuranceDTO> detailGridExpress)
        {
            // The chain follows the master grid's pattern: an empty typed list, column setup, then
            // the group panel. It sets no OnDataChanged hook, so data changes in this grid do not
            // trigger ReloadAsync through this setup. It also sets no row-indicator drawing. The
            // caption keys 159609, 161678 and 186313 are the same ones used by the first, second
            // and drop-down items of the master toolbar, so the two toolbars label those positions
            // alike.
            detailGridExpress.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeInsuranceDTO>())
                .ConfigureGrid(ConfigureChargeInsuranceColumns)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(338896),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = OnDetachSelectedCharges
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(162639),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnEditChargeClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(313924),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem()
                        {
                            // The seven drop-down children mix both handler styles.
                            // UpdateSelectedCharges is wrapped in a lambda that ignores sender and
                            // args. The rest, from MarkAllChargesStatus to CopyModifierCodes, are
                            // method groups that take the click event's sender and arguments.
                            // Their order in this list is the order in which they appear in the
                            // drop-down.
                            Name = ResourceStrings.GetString2(338847),
                            Caption = ResourceStrings.GetString2(340146),
                            Image = Resources.no_charge,
                            ClickEvent = (sender, e) => UpdateSelectedCharges()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(340273),
                            Caption = ResourceStrings.GetString2(340493),
                            Image = Resources.Cancel_No_charge,
                            ClickEvent = MarkAllChargesStatus
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(323361),
                            Caption = ResourceStrings.GetString2(323712),
                            Image = Resources.PriceLists,
                            ClickEvent = OnVoidChargeClick
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(338933),
                            Caption = ResourceStrings.GetString2(340173),
                            Image = Resources.Billing_Rules_16,
                            ClickEvent = OnViewChargeClick
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(344739),
                            Caption = ResourceStrings.GetString2(282818),
                            Image = Resources.DX_rule_copier_16,
                            ClickEvent = ShowCptCodeDetail
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(344676),
                            Caption = ResourceStrings.GetString2(345127),
                            Image = Resources.Diagnosis_img32,
                            ClickEvent = AssignDiagnosisPointers
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(344633),
                            Caption = ResourceStrings.GetString2(18673),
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
