/*
 * Sets up two toolbar-equipped grids on the insurance payment form: one lists insurance payments
 * and the other lists payment charges. Each method takes a grid definition and configures it in a
 * single fluent chain. The chain binds an empty typed list, hands column setup to a callback, sets
 * grouping and filtering, adds toolbar items wired to the form's handlers and sorts the grid
 * descending. The payments grid has three flat buttons plus a nested menu. The charges grid has
 * one button.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using Properties = LIS.Properties;
using LIS.Properties;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Configures the payments grid. Column filters come from
        /// DelegateCache.Instance.BuildColumnFilters, and the automatic filter row is turned off.
        /// The fourth top-level item has no ClickEvent and only serves as the parent of the
        /// Children submenu. Some handlers are wrapped in lambdas that ignore sender and args
        /// because the target methods take no parameters. Others are passed as method groups, so
        /// their signatures must match the ClickEvent delegate.
        /// </summary>
        private void AddPaymentInsuranceBarItems(IGridView<PaymentInsuranceDTO> gridDefinition)
        {
            // The grid starts bound to an empty list of PaymentInsuranceDTO, so its row type is
            // fixed before any rows exist. OnDataChanged calls RefreshAllPayments each time the data
            // changes, and the sort is applied at the end of the chain.
            gridDefinition
                    .SetDataSourceWithType(GridDataSourceType.List, new List<PaymentInsuranceDTO>())
                    .ConfigureGrid(DelegateCache.Instance.BuildColumnFilters)
                    .SetShowGroupPanel(true)
                    .SetAutoFilter(false)
                    .AddBarItem(new LISBarItem
                    {
                        Name = "", Caption = Resources.Remove, Image = Properties.Resources.Minus,
                        ClickEvent = (sender, args) => DeleteInsurancePayments()
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = "", Caption = Resources.Edit, Image = Properties.Resources.edit_oclimg16,
                        ClickEvent = (sender, args) => OpenInvoiceInsurance()
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = "", Caption = Resources.OrderInformation, Image = Properties.Resources.Patient_img16,
                        ClickEvent = LoadSelectedInvoices,
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = "", Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // This child reuses the caption and image of the top-level Edit
                                // button but calls ButtonSearch_Click instead of
                                // OpenInvoiceInsurance. The two Edit entries therefore run
                                // different handlers, so changing one of them does not change the
                                // other.
                                Name = "", Caption= Resources.Edit, Image = Properties.Resources.edit_oclimg16,
                                ClickEvent = ButtonSearch_Click
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(15981), Image = Properties.Resources.Cases,
                                ClickEvent = LinkCases_Click
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(16329), Image = Properties.Resources.Attachment,
                                ClickEvent = Print_Click
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(17804), Image = Properties.Resources.Comments_img16,
                                ClickEvent = (sender, args) => AddComment()
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(147732), Image = Properties.Resources.TransactionsImg,
                                ClickEvent = OpenInvoice
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(343183), Image = Properties.Resources.Find_and_Edit,
                                ClickEvent = (sender, args) => OpenOrderTransactions()
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(272641), Image = Properties.Resources.Update_billing_info_by_order_16,
                                ClickEvent = (sender, args) => ScanSelectedOrders()
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(272680), Image = Properties.Resources.Price_search_16,
                                ClickEvent = ButtonChargeOrder_Click
                            },
                            new LISBarItem
                            {
                                Name = "", Caption= ResourceStrings.GetString2(405255), Image = Properties.Resources.Price_rules_16,
                                ClickEvent = ActionButtonRebillClick
                            }
                        }
                    })
                    .OnDataChanged(RefreshAllPayments)
                    .SortBy(x => x.OrderCode, ColumnSortOrder.Descending)

                ;
        }
        /// <summary>
        /// Configures the charges grid. Unlike the payments grid, its columns are set up by the
        /// form's ConfigureColumns and its automatic filter row is on. It registers no
        /// OnDataChanged handler, so changes to this grid's data do not call RefreshAllPayments.
        /// </summary>
        private void AddPaymentInsuranceChargesBarItems(IGridView<PaymentInsuranceChargesDTO> gridDefinition)
        {
            // The sort on Position is descending, so the highest position is listed first: rows at
            // positions 1, 2 and 3 appear as 3, 2, 1. The only toolbar button sends its clicks to
            // OnSelectChargesClicked.
            gridDefinition
                    .SetDataSourceWithType(GridDataSourceType.List, new List<PaymentInsuranceChargesDTO>())
                    .ConfigureGrid(ConfigureColumns)
                    .SetShowGroupPanel(true)
                    .SetAutoFilter(true)
                    .AddBarItem(new LISBarItem { Name = "", Caption = ResourceStrings.GetString2(204887), Image = Properties.Resources.BillinRules,
                        ClickEvent = OnSelectChargesClicked,
                    })
                    .SortBy(x=> x.Position, ColumnSortOrder.Descending);
        }
    }
}
