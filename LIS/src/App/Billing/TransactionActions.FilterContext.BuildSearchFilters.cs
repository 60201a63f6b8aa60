/*
 * Sets up a transaction search grid in one fluent chain. It binds rows from the Transactions
 * source, using a projection from the transaction service, then configures fourteen typed columns
 * through shared delegates from DelegateCache. It ends by attaching four top-level bar item trees
 * whose click events call into Report. The method keeps no state of its own, and everything it
 * wires comes from the enclosing FilterContext and from Report. Bar item names and captions are
 * looked up from ResourceStrings by numeric key, so the visible labels live in resources rather
 * than in this code.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing
{
    internal partial class TransactionActions
    {
        private sealed partial class FilterContext
        {
            /// <summary>
            /// Each ConfigureColumn type argument matches the type of the selected vwTransactions
            /// property, so nullable view fields use nullable types: PaymentMethod, Balance,
            /// InvoiceStatus, PatientBirthDate and InvoiceSendingStatus. If a view property's type
            /// changes, the matching type argument and its configure delegate here must change with
            /// it.
            /// </summary>
            internal void BuildSearchFilters(EntityGrid<vwTransactions, TransactionSearchDTO> grid)
            {
                // Rows are bound before any column or bar item is added, with
                // GridDataSourceType.FeedBack as the source kind. Only the PaymentMethod and
                // Balance columns pass a formatter in the fourth argument
                // (Report.FormatPaymentMethod and Report.FormatAmount), and every other column
                // passes null there. All fourteen columns pass the same trailing arguments: false,
                // Priority2.None, null, false. The non-nullable and nullable pairs take separate
                // delegates: Amount uses ConfigureAmountColumn and Balance uses
                // ConfigureAmountColumn2, while Date uses ConfigureDateColumn and PatientBirthDate
                // uses ConfigureDateColumn2.
                grid.BindRows(Transactions, Report.transactionService.ProjectionFastTransactionSearch(), GridDataSourceType.FeedBack)
                    .ConfigureColumn<string>(t => t.Code, DelegateCache.Instance.ConfigureTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingType>(t => t.BillTo, DelegateCache.Instance.ConfigureBillingTypeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(t => t.PayerInfo, DelegateCache.Instance.ConfigureDisplayedTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.DateTime>(t => t.Date, DelegateCache.Instance.ConfigureDateColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingTransactionType>(t => t.Type, DelegateCache.Instance.ConfigureTransactionTypeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<decimal>(t => t.Amount, DelegateCache.Instance.ConfigureAmountColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<PaymentMethod?>(t => t.PaymentMethod, DelegateCache.Instance.ConfigurePaymentMethodColumn, null, Report.FormatPaymentMethod, null, false, Priority2.None, null, false)
                    .ConfigureColumn<decimal?>(t => t.Balance, DelegateCache.Instance.ConfigureAmountColumn2, null, Report.FormatAmount, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingInvoiceStatus?>(t => t.InvoiceStatus, DelegateCache.Instance.ConfigureInvoiceStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(t => t.PatientFirstName, DelegateCache.Instance.ConfigureReferenceColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(t => t.PatientLastName, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<System.DateTime?>(t => t.PatientBirthDate, DelegateCache.Instance.ConfigureDateColumn2, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(t => t.Order, DelegateCache.Instance.ConfigureCustomerColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<BillingSendingStatus?>(t => t.InvoiceSendingStatus, DelegateCache.Instance.ConfigureSendingStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162639),
                        Caption = ResourceStrings.GetString2(161678),
                        Image = Resources.edit_oclimg16,
                        ClickEvent = new ItemClickEventHandler(Report.OrderEditClick)
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162518),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // The second tree is a parent item with a name and caption but no
                                // image or click handler, and its five children carry the actions.
                                // The first two children wrap Report.MergeDocument and
                                // Report.MergeCases in lambdas that discard the sender and event
                                // arguments. The remaining three children pass Report methods that
                                // already have the ItemClickEventHandler signature, so those
                                // methods receive the click arguments directly.
                                Name = ResourceStrings.GetString2(160034),
                                Caption = ResourceStrings.GetString2(16329),
                                Image = Resources.Attachment,
                                ClickEvent = (s, e) => Report.MergeDocument()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(160009),
                                Caption = ResourceStrings.GetString2(15981),
                                Image = Resources.Cases,
                                ClickEvent = (s, e) => Report.MergeCases()
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(274407),
                                Caption = ResourceStrings.GetString2(329596),
                                Image = Resources.Clients,
                                ClickEvent = new ItemClickEventHandler(Report.AddTransactionComments)
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(162602),
                                Caption = ResourceStrings.GetString2(215595),
                                Image = Resources.Patient_img16,
                                ClickEvent = new ItemClickEventHandler(Report.FilterPatientsByIds)
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(216978),
                                Caption = ResourceStrings.GetString2(217171),
                                Image = Resources.edit_oclimg16,
                                ClickEvent = new ItemClickEventHandler(Report.OrderEditClick)
                            }
                        }
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(274143),
                        Caption = ResourceStrings.GetString2(159609),
                        Image = Resources.Delete_img16,
                        ClickEvent = new ItemClickEventHandler(Report.RemoveHoldsClick)
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(274272),
                        Caption = ResourceStrings.GetString2(401014),
                        Image = Resources.Payments,
                        ClickEvent = new ItemClickEventHandler(Report.AddPaymentsClick)
                    });
            }
        }
    }
}
