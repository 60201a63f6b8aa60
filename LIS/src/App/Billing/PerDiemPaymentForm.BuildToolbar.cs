/*
 * Sets up the per-diem payment detail grid and its toolbar in one fluent chain. The chain binds
 * the grid to an empty list of PaymentPerDiemDTO, applies the form's column setup, and turns on
 * the group panel and auto filter. It adds three top-level buttons and a fourth item holding a
 * three-entry submenu, each wired to a click handler on this form. After the chain finishes, the
 * rows are sorted by Id.
 */
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm
    {
        #region Detail List Actions

        private void BuildToolbar(IGridView<PaymentPerDiemDTO> info)
        {
            // The grid starts with no rows. The variable holds whatever the last call in the
            // chain, SetAutoFilter, returns, and the sort below is applied to that object.
            var advListDataSource = info.SetDataSourceWithType(GridDataSourceType.List, new List<PaymentPerDiemDTO>()) // For list
                .ConfigureGrid(ConfigureColumns)
                .SetShowGroupPanel(true)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(336206),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = new ItemClickEventHandler(OnRemoveItemsClick)
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(336288),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = new ItemClickEventHandler(OnOpenPaymentClick)
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(336131),
                    Caption = ResourceStrings.GetString2(337555),
                    ClickEvent = new ItemClickEventHandler(WriteOffBalances)
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(211408),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // These three entries appear only as children of the fourth item, not
                            // on the top-level bar. The third entry wraps its call in a lambda
                            // because ShowPerDiemTransactions is called without the sender and
                            // args that the handler receives.
                            Name = ResourceStrings.GetString2(336337),
                            Caption = ResourceStrings.GetString2(119186),
                            Image = Resources.Account,
                            ClickEvent = new ItemClickEventHandler(OpenClientDialog)
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(336390),
                            Caption = ResourceStrings.GetString2(17804),
                            Image = Resources.Comments_img16,
                            ClickEvent = new ItemClickEventHandler(ExecuteAsync)
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(336237),
                            Caption = ResourceStrings.GetString2(147732),
                            Image = Resources.TransactionsImg,
                            ClickEvent = new ItemClickEventHandler((sender, args) => ShowPerDiemTransactions())
                        }
                    }
                })
                .SetAutoFilter(true);

            // Sorts by Id with the highest first. For example, Ids 3, 7 and 5 display as 7, 5, 3.
            advListDataSource.SortBy<int>(ele => ele.Id, ColumnSortOrder.Descending);
        }

        #endregion
    }
}
