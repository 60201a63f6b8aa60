/*
 * Sets up the form's payment grid for PaymentPatientDTO rows through one fluent chain. The chain
 * starts the grid on an empty typed list, builds its columns with BuildColumns, and turns on
 * grouping and auto-filtering. It registers LoadPatientGridData for data-change notifications and
 * adds toolbar items that call the form's own methods. Finally it sorts rows by Id, largest first.
 * Every item's name and caption is looked up by a numeric key through ResourceStrings.GetString2,
 * so text changes belong in the resources, not here.
 */
using DevExpress.Data;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {
        /// <summary>
        /// Each call in the chain returns the object that the next call is made on, so any extra
        /// setting must go inside the chain, before the final SortBy. A new toolbar item is one
        /// more AddBarItem link. The grid starts with no rows. Data comes in later, and
        /// LoadPatientGridData handles it once the data changes.
        /// </summary>
        private void BuildPaymentGrid(IGridView<PaymentPatientDTO> grid)
        {
            // The data source type is List and starts as a new empty list. With the List type
            // stated up front, the grid knows its row type and its source before any columns,
            // handlers or items are attached.
            grid
                .SetDataSourceWithType(
                    GridDataSourceType.List,
                    new List<PaymentPatientDTO>()
                )
                .ConfigureGrid(BuildColumns)
                .SetShowGroupPanel(true)
                .OnDataChanged(LoadPatientGridData)
                .SetAutoFilter(true)
            .AddBarItem(
                new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(336206),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = (s, e) => ConfirmPost()
                })
            .AddBarItem(
                new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(336288),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = (s, e) => OpenInvoice()
                })
            .AddBarItem(
                new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(336131),
                    Caption = ResourceStrings.GetString2(337555),
                    ClickEvent = WriteOffBalances
                })
            .AddBarItem(
                new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(336090),
                    Caption = ResourceStrings.GetString2(337568),
                    ClickEvent = ApplyAvailableCredit
                })
            .AddBarItem(
                new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(211408),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem()
                        {
                            // These five items are the parent item's Children, so they sit one
                            // level down instead of on the bar itself. OpenFirstPatient and
                            // OnAddCommentItemClick are handed over as method groups, so they must
                            // match the ClickEvent delegate's parameters. The lambdas and the
                            // anonymous delegate drop the sender and arguments so that methods
                            // taking no parameters can be called.
                            Name = ResourceStrings.GetString2(336337),
                            Caption = ResourceStrings.GetString2(119186),
                            Image = LIS.Properties.Resources.Account,
                            ClickEvent = OpenFirstPatient
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(210307),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = LIS.Properties.Resources.Cases,
                            ClickEvent = (s, e) => LinkTransactionCases()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(210336),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = LIS.Properties.Resources.Attachment,
                            ClickEvent = (s, e) => SelectTransactionDocuments()
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(336390),
                            Caption = ResourceStrings.GetString2(17804),
                            Image = LIS.Properties.Resources.Comments_img16,
                            ClickEvent = OnAddCommentItemClick
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(336237),
                            Caption = ResourceStrings.GetString2(147732),
                            Image = LIS.Properties.Resources.TransactionsImg,
                            ClickEvent = delegate { LoadTransactions(); }
                        }
                    }
                }
            )
            .SortBy(expr => expr.Id, ColumnSortOrder.Descending);
        }
    }
}
