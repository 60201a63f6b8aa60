/*
 * Sets up the insurance payment grid by chaining calls on the grid builder. It starts from an
 * empty list of payment rows, builds the columns through ConfigureColumns2, turns on the group
 * panel and turns off auto filter. It then adds toolbar items whose click handlers are this form's
 * own methods: removing selected payments, opening an invoice, showing the allocation dialog, and
 * a parent item that groups several per-transaction actions. It also hooks RunDeferredUpdateAsync
 * to data changes and sorts rows by OrderCode, descending.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
namespace App.Billing
{
    partial class InsurancePaymentForm : ScannerForm
    {

        /// <summary>
        /// Takes the grid from the caller and returns nothing. All setup goes through the fluent
        /// calls on the grid that was passed in, so the caller must pass the same grid instance
        /// that the form shows.
        /// </summary>
        private void ConfigurePaymentInsuranceGrid(IGridView<PaymentInsuranceDTO> grid)
        {
            // The grid starts with a new empty List rather than null, so it has a typed source
            // before any payments are loaded. The sort is applied as the last step of the chain,
            // after the columns are built and the data-changed handler is attached.
            grid
                .SetDataSourceWithType(GridDataSourceType.List, new List<PaymentInsuranceDTO>())
                .ConfigureGrid(ConfigureColumns2)
                .SetShowGroupPanel(true).SetAutoFilter(false)
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(210373),
                        Caption = ResourceStrings.GetString2(159609),
                        Image = Resources.Minus,
                        ClickEvent = RemoveSelectedPayments
                    })
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(342687),
                        Caption = ResourceStrings.GetString2(161678),
                        Image = Resources.edit_oclimg16,
                        ClickEvent = (sender, e) => OpenInvoice()
                    })
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(215375),
                        Caption = ResourceStrings.GetString2(215595),
                        Image = Resources.Patient_img16,
                        ClickEvent = ShowAllocationDialog
                    })
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(211408),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // These four items are the Children of the parent bar item, not
                                // top-level buttons. Three of them use lambdas that drop sender
                                // and e and call a method with no parameters. OpenPaymentDetail is
                                // passed directly as a handler.
                                Name = ResourceStrings.GetString2(210307),
                                Caption = ResourceStrings.GetString2(15981),
                                Image = Resources.Cases,
                                ClickEvent = (sender, e) => LinkTransactionCases()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(210336),
                                Caption = ResourceStrings.GetString2(16329),
                                Image = Resources.Attachment,
                                ClickEvent = (sender, e) => SelectTransactionDocuments()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(342591),
                                Caption = ResourceStrings.GetString2(17804),
                                Image = Resources.Comments_img16,
                                ClickEvent = (sender, e) => AddComment()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(342728),
                                Caption = ResourceStrings.GetString2(147732),
                                Image = Resources.TransactionsImg,
                                ClickEvent = OpenPaymentDetail
                            }
                        }
                    })
                .OnDataChanged(RunDeferredUpdateAsync)
                .SortBy<string>(
                    x => x.OrderCode,
                    ColumnSortOrder.Descending
                );
        }
    }
}
