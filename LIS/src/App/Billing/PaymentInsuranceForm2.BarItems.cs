/*
 * Configures the insurance payment grid on PaymentInsuranceForm2 through one chain of calls on the
 * given grid view. The grid is bound to an empty list. Summary columns are set up by
 * ConfigureSummaries, the group panel is shown and auto filtering is turned off. Four top-level
 * toolbar items are then added, and the last of them groups ten child items. Each item is wired
 * either straight to a form event handler or to a lambda that calls a parameterless form method.
 * Finally, RefreshGridAsync is registered for data changes, and rows are sorted by OrderCode in
 * descending order.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Properties = LIS.Properties;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Works only on the instance passed in and returns nothing. Because the calls are chained
        /// in the order written, the data source type and the empty list are set before the
        /// columns, bar items, change callback and sort that follow. Item names such as
        /// btnDeletePaymentType3 are plain strings, so they must stay unique among the grid's bar
        /// items if other code looks items up by name.
        /// </summary>
        private void AddPaymentInsuranceBarItems(IGridView<PaymentInsuranceDTO> instance)
        {
            // The grid starts with an empty List, so it shows no rows until data is supplied
            // later. OnDataChanged hands RefreshGridAsync over as a parameterless Action, so that
            // method is what runs on each data change. SortBy orders rows by OrderCode from
            // highest to lowest; for numeric codes 7, 12 and 9, the rows would appear as 12, 9, 7.
            // The first three bar items pass form handler methods directly as
            // ItemClickEventHandler, so those handlers receive the sender and the click arguments.
            // btnPaymentsOptions sets no Image or ClickEvent and only carries its Children list.
            instance.SetDataSourceWithType(GridDataSourceType.List, new List<PaymentInsuranceDTO>())
                .ConfigureGrid(new Action<GridColumnBuilder5<PaymentInsuranceDTO>>(ConfigureSummaries)).SetShowGroupPanel(true).SetAutoFilter(false).AddBarItem(new LISBarItem
                {
                    Name = "btnDeletePaymentType3",
                    Caption = Properties.Resources.Remove,
                    Image = Properties.Resources.Minus,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(ButtonDeleteReport_Click)
                }).AddBarItem(new LISBarItem
                {
                    Name = "btnEditPaymentEdit3",
                    Caption = Properties.Resources.Edit,
                    Image = Properties.Resources.edit_oclimg16,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(ButtonEditComment_Click)
                }).AddBarItem(new LISBarItem
                {
                    Name = "btnPreviewPrintPayment",
                    Caption = "ملخص التأمين الشامل",
                    Image = Properties.Resources.Patient_img16,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPostPaymentsClick)
                }).AddBarItem(new LISBarItem
                {
                    Name = "btnPaymentsOptions",
                    Caption = "خيارات اخرى",
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem
                        {
                            // This child and the nine after it sit in the Children list of
                            // btnPaymentsOptions rather than being added with AddBarItem. Children
                            // that use a lambda ignore sender and e and call a form method with no
                            // arguments, so those methods have to work out their target from the
                            // form's own state, such as the current grid selection, because
                            // nothing about the click reaches them. The children
                            // showPaymentComments, btnTransactionDetials and btnSpecialPriceSearch
                            // instead pass handler methods directly, so they do get the event
                            // arguments.
                            Name = "btnChangePaymentInsuranceAmount",
                            Caption = "تغيير المبلغ",
                            Image = Properties.Resources.edit_oclimg16,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender, e) => OpenSelectedOrder())
                        },
                        new LISBarItem
                        {
                            Name = "btnOpenVisit",
                            Caption = "فتح الزيارة",
                            Image = Properties.Resources.Cases,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender, e) => LinkSelectedCases())
                        },
                        new LISBarItem
                        {
                            Name = "btnListAttach",
                            Caption = "قائمة المرفقات",
                            Image = Properties.Resources.Attachment,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender, e) => PrintSelectedDocuments())
                        },
                        new LISBarItem
                        {
                            Name = "showPaymentComments",
                            Caption = "التعليقات",
                            Image = Properties.Resources.Comments_img16,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(ButtonSaveComment_Click)
                        },
                        new LISBarItem
                        {
                            Name = "btnTransactionDetials",
                            Caption = "عرض تفاصيل الحركة",
                            Image = Properties.Resources.TransactionsImg,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(SelectFirstPayment)
                        },
                        new LISBarItem
                        {
                            Name = "btnTestPrice",
                            Caption = "تفاصيل قيم الطلبات",
                            Image = Properties.Resources.Find_and_Edit,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender,e) => ExportPayments())
                        },
                        new LISBarItem
                        {
                            Name = "btnUpdateOrderInsuranceData",
                            Caption = "تحديث بيانات التأمين",
                            Image = Properties.Resources.Update_billing_info_by_order_16,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender,e) => OpenCheckedPaymentOrders())
                        },
                        new LISBarItem
                        {
                            Name = "btnPriceSearch",
                            Caption = "السعر في الجدول الزمني",
                            Image = Properties.Resources.Price_search_16,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender, e) => RefundPayment())
                        },
                        new LISBarItem
                        {
                            Name = "btnSpecialPriceSearch",
                            Caption = "الأسعار الخاصة للمريض",
                            Image = Properties.Resources.Price_rules_16,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(buttonRePostInsurancePayments_Click)
                        },
                        new LISBarItem
                        {
                            Name = "btnModifiersSearch",
                            Caption = "قواعد الحسومات",
                            Image = Properties.Resources.Modifier_rules_16,
                            ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler((sender, e) => AddPayment())
                        }
                        }
                }
                ).OnDataChanged(new Action(RefreshGridAsync))
                .SortBy(a => a.OrderCode, ColumnSortOrder.Descending);
        }
    }
}
