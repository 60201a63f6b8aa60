/*
 * Sets up the transaction grid on the billing filter form. A nested builder takes the grid and
 * applies the owner form's default transaction filter. It then binds the grid's rows to a fast
 * transaction-search projection from the owner's transaction service and configures fifteen view
 * columns, mostly with delegates from the shared DelegateCache instance and a few formatting
 * delegates from the owner. Last, it adds two toolbar item trees. Every click handler shown calls
 * back into owner members, so the builder only wires things together while the actions run in
 * owner code.
 */
using System.Collections.Generic;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using Properties = LIS.Properties;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Owner and Rows are read here, and so is Owner.transactionService, so all of them
            /// must be set before this method runs. The method is one fluent chain whose final
            /// result is not kept. It relies on each call taking effect on the grid passed in, with
            /// calls applied in the written order: filter, row binding, columns, then toolbar
            /// items.
            /// </summary>
            internal void BuildTransactionFilters(EntityGrid<vwTransactions, TransactionSearchDTO> grid)
            {
                // The projection is fetched once, at build time, and handed to BindRows together
                // with Rows and GridDataSourceType.FeedBack. Each ConfigureColumn call pairs a
                // view property selector with a column-setup delegate and otherwise passes null,
                // false and Priority2.None. Only a few calls differ. Date, PaymentMethod and
                // Balance fill the fourth slot with DelegateCache.Instance.FormatLocalTime,
                // Owner.PaymentMethodText and Owner.AmountText. PatientResponsability alone fills
                // the fifth slot with Owner.GetResponsibilityText and uses Priority2.Normal.
                // Because these arguments are positional, keep them in their slots when editing a
                // column. The top-level mnuCancel item ignores its event arguments and calls
                // Owner.LoadRemarkCodes.
                grid
                    .WithFilter(Owner.DefaultTransactionFilter)
                    .BindRows(Rows, Owner.transactionService.ProjectionFastTransactionSearch(), GridDataSourceType.FeedBack)
                    .ConfigureColumn(a => a.Code, DelegateCache.Instance.ConfigureTransactionIdColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.BillTo, DelegateCache.Instance.ConfigureBillingTypeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.PayerInfo, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.Date, DelegateCache.Instance.ConfigureCreatedDateColumn, null, DelegateCache.Instance.FormatLocalTime, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.Type, DelegateCache.Instance.ConfigureTransactionTypeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.Amount, DelegateCache.Instance.ConfigureAmountColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.PaymentMethod, DelegateCache.Instance.ConfigurePaymentMethodColumn, null, Owner.PaymentMethodText, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.Balance, DelegateCache.Instance.ConfigureBalanceColumn, null, Owner.AmountText, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.InvoiceStatus, DelegateCache.Instance.ConfigureInvoiceStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.PatientFirstName, DelegateCache.Instance.ConfigureReferenceColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.PatientLastName, DelegateCache.Instance.ConfigureCustomerColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.PatientBirthDate, DelegateCache.Instance.ConfigureDueDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.PatientResponsability, DelegateCache.Instance.ConfigureIsPaidColumn, null, null, Owner.GetResponsibilityText, false, Priority2.Normal, null, false)
                    .ConfigureColumn(a => a.Order, DelegateCache.Instance.ConfigureCurrencyColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(a => a.InvoiceSendingStatus, DelegateCache.Instance.ConfigureSendingStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = "mnuCancel",
                        Caption = "إلغاء",
                        Image = Properties.Resources.edit_oclimg16,
                        ClickEvent = (s, e) => Owner.LoadRemarkCodes()
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = "mnuView",
                        Caption = "إظهار",
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // The mnuView parent sets no image or click handler of its own and
                                // holds twenty-one children. Two kinds of handler appear. A method
                                // group such as Owner.ApplyCsvCodeFilter must match the ClickEvent
                                // delegate type and is bound to whatever Owner is when the tree is
                                // built. A lambda such as (s, e) => Owner.LoadAdjustmentCodes()
                                // discards sender and arguments so that a method with no
                                // parameters can serve as a handler. It reads Owner only when
                                // clicked, and it throws away any value the call returns, which
                                // covers both calls to ValidateInvoiceOrderAsync. Some targets are
                                // shared: mnuProvider and mnuOPInfo both call
                                // ValidateInvoiceOrderAsync, and mnuSummaryAccount and mnuReports
                                // both use BalanceItemClick. Captions also repeat, for mnuPayments
                                // and mnuProviderAcccount and for mnuPInfo and mnuOPInfo, while
                                // every Name stays distinct.
                                Name = "mnuExportToExcel",
                                Caption = "إرسال إلى ملف إكسل",
                                Image = Properties.Resources.excel_16,
                                ClickEvent = Owner.ApplyCsvCodeFilter
                            },
                            new LISBarItem
                            {
                                Name = "mnuCachedServices",
                                Caption = "الدفعات المخزنة مؤقتا",
                                Image = Properties.Resources.Provider_img16,
                                ClickEvent = (s, e) => Owner.LoadAdjustmentCodes()
                            },
                            new LISBarItem
                            {
                                Name = "mnuProvider",
                                Caption = "المزود",
                                Image = Properties.Resources.TransactionsImg,
                                ClickEvent = (s, e) => Owner.ValidateInvoiceOrderAsync()
                            },
                            new LISBarItem
                            {
                                Name = "mnuEntity",
                                Caption = "الكيان",
                                Image = Properties.Resources.Update_billing_info_by_date_16,
                                ClickEvent = Owner.SaveItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuProviderButtons",
                                Caption = "أزرار المزود",
                                Image = Properties.Resources.TransactionsImg,
                                ClickEvent = Owner.OnResetClicked
                            },
                            new LISBarItem
                            {
                                Name = "mnuSending",
                                Caption = "الإرسال",
                                Image = Properties.Resources.Sent,
                                ClickEvent = Owner.CloseItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuNotSending",
                                Caption = "عدم الإرسال",
                                Image = Properties.Resources.Unsent,
                                ClickEvent = Owner.ExportAllItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuAccount",
                                Caption = "الحساب",
                                Image = Properties.Resources.Account,
                                ClickEvent = (s, e) => Owner.Close()
                            },
                            new LISBarItem
                            {
                                Name = "mnuSummaryAccount",
                                Caption = "الحساب الاجمالي",
                                Image = Properties.Resources.Block,
                                ClickEvent = Owner.BalanceItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuSystemKeys",
                                Caption = "مفاتيح السيستم",
                                Image = Properties.Resources.Transmission_16,
                                ClickEvent = Owner.ExportEdiItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuPayments",
                                Caption = "الدفعيات",
                                Image = Properties.Resources.Payments,
                                ClickEvent = Owner.OnAdjustItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuOrderTransactions",
                                Caption = "دفعيات الطلب",
                                Image = Properties.Resources.cancel_oclimg16,
                                ClickEvent = Owner.VoidInvoicesItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuOrderAttachments",
                                Caption = "مرفقات الطلب",
                                Image = Properties.Resources.Attachment,
                                ClickEvent = Owner.ExportClaimsItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuOrderComments",
                                Caption = "تعليقات الطلب",
                                Image = Properties.Resources.Comments_img16,
                                ClickEvent = Owner.CloseItemClickAsync
                            },
                            new LISBarItem
                            {
                                Name = "mnuCaseAttachments",
                                Caption = "مرفقات الحالة",
                                Image = Properties.Resources.Cases,
                                ClickEvent = (s, e) => Owner.SetTransactionsToCasesLink()
                            },
                            new LISBarItem
                            {
                                Name = "mnuPatientBillingInfo",
                                Caption = "عرض بيانات الفوترة للحالات",
                                Image = Properties.Resources.Update_billing_info_by_order_16,
                                ClickEvent = Owner.ClientSearchItemClick
                            },
                            new LISBarItem
                            {
                                Name = "mnuTransaction",
                                Caption = "الفاتورة",
                                Image = Properties.Resources.Transmission_16,
                                ClickEvent = (s, e) => Owner.RefreshSelectedTransaction()
                            },
                            new LISBarItem
                            {
                                Name = "mnuProviderAcccount",
                                Caption = "الدفعيات",
                                Image = Properties.Resources.Clients,
                                ClickEvent = Owner.ShowClientTransactions
                            },
                            new LISBarItem
                            {
                                Name = "mnuPInfo",
                                Caption = "المعلومات",
                                Image = Properties.Resources.Patient_img16,
                                ClickEvent = Owner.ShowPatientTransactions
                            },
                            new LISBarItem
                            {
                                Name = "mnuOPInfo",
                                Caption = "المعلومات",
                                Image = Properties.Resources.edit_oclimg16,
                                ClickEvent = (s, e) => Owner.ValidateInvoiceOrderAsync()
                            },
                            new LISBarItem
                            {
                                Name = "mnuReports",
                                Caption = "التقارير",
                                Image = Properties.Resources.Reports_16,
                                ClickEvent = Owner.BalanceItemClick
                            }
                        }
                    });
            }
        }
    }
}
