/*
 * Sets up the billing transaction grid in a single fluent chain. It first binds an empty row
 * source through the TransactionService2.ProjectionTransactionSearch projection, then declares one
 * column per TransactionSearchDTO property, and finally attaches toolbar items whose handlers are
 * members of form. The grid argument is only configured here, and the only state it relies on is
 * the form reference. Behaviour such as formatting, enabling and click handling is handed off to
 * delegates supplied by DelegateCache.Instance and by form.
 */
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Performs the whole configuration with one chained expression and returns nothing, so
            /// any columns or bar items set up by an earlier call on the same grid are not removed
            /// here. Every click handler closes over form, so form must not be null by the time an
            /// item is clicked; the two column formatters, however, are bound to form at the moment
            /// this method runs.
            /// </summary>
            internal void ApplyTransactionFilters(EntityGrid<BillingTransaction, TransactionSearchDTO> grid)
            {
                // The source is Enumerable.Empty wrapped as a queryable with
                // GridDataSourceType.List, so the grid holds zero rows once this call finishes.
                // Each ConfigureColumn call gets the property selector, a configure delegate from
                // DelegateCache.Instance, and the same positional pattern: null, null, null,
                // false, Priority2.None, null, false. PaymentMethod and Balance are the only
                // exceptions. Each puts a form method in the fourth slot, as a Func whose input
                // type must match the column's generic type, such as Func<decimal?, string> for
                // Balance. After the columns come four top-level bar items. Only the search item
                // sets DefaultEnabled to true, and only the fourth item has Children.
                grid.BindRows(
                        Enumerable.Empty<BillingTransaction>().AsQueryable(),
                        TransactionService2.ProjectionTransactionSearch(),
                        GridDataSourceType.List
                    )
                    .ConfigureColumn<string>(
                        x => x.Code,
                        DelegateCache.Instance.ConfigureTextColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<BillingType>(
                        x => x.BillTo,
                        DelegateCache.Instance.ConfigureBillingTypeColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<string>(
                        x => x.PayerInfo,
                        DelegateCache.Instance.ConfigureHiddenTextColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<DateTime>(
                        x => x.Date,
                        DelegateCache.Instance.ConfigureDateColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<BillingTransactionType>(
                        x => x.Type,
                        DelegateCache.Instance.ConfigureTransactionTypeColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<decimal>(
                        x => x.Amount,
                        DelegateCache.Instance.ConfigureAmountColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<PaymentMethod?>(
                        x => x.PaymentMethod,
                        DelegateCache.Instance.ConfigurePaymentMethodColumn,
                        null,
                        new Func<PaymentMethod?, string>(form.FormatPaymentMethod),
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<decimal?>(
                        x => x.Balance,
                        DelegateCache.Instance.ConfigureNullableAmountColumn,
                        null,
                        new Func<decimal?, string>(form.FormatAmount),
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<BillingInvoiceStatus?>(
                        x => x.InvoiceStatus,
                        DelegateCache.Instance.ConfigureInvoiceStatusColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<string>(
                        x => x.AdjustmentCodes,
                        DelegateCache.Instance.ConfigureReadOnlyTextColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<string>(
                        x => x.RemarkCodes,
                        DelegateCache.Instance.ConfigureHiddenNotesColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<string>(
                        x => x.PatientFirstName,
                        DelegateCache.Instance.ConfigureHiddenCodeColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<string>(
                        x => x.PatientLastName,
                        DelegateCache.Instance.ConfigureHiddenReferenceColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<DateTime?>(
                        x => x.PatientBirthDate,
                        DelegateCache.Instance.ConfigureNullableDateColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<string>(
                        x => x.Order,
                        DelegateCache.Instance.ConfigureHiddenStatusColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false
                    )
                    .ConfigureColumn<BillingSendingStatus?>(
                        x => x.InvoiceSendingStatus,
                        DelegateCache.Instance.ConfigureSendingStatusColumn,
                        null,
                        null,
                        null,
                        false,
                        Priority2.None,
                        null,
                        false)
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(274143),
                        Caption = ResourceStrings.GetString2(159609),
                        Image = LIS.Properties.Resources.Minus,
                        ClickEvent = new ItemClickEventHandler(form.OnRemoveClicked)
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(162639),
                        Caption = ResourceStrings.GetString2(161678),
                        Image = LIS.Properties.Resources.edit_oclimg16,
                        ClickEvent = delegate { form.Charge(); }
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(400975),
                        Caption = ResourceStrings.GetString2(61887),
                        Image = LIS.Properties.Resources.search_oclimg16,
                        ClickEvent = new ItemClickEventHandler(form.OnSearchClicked),
                        DefaultEnabled = true
                    })
                    .AddBarItemTree(new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2(162518),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>()
                        {
                        new LISBarItem()
                        {
                            // Entries of the submenu under the fourth top-level item. Each Name
                            // and Caption is looked up through ResourceStrings.GetString2 by numeric
                            // key, so the visible text and item identity live in that table, not
                            // here. Two entries must not share a Name key if items are looked up
                            // by name. Images are not unique per action: Payments, for example,
                            // appears on two entries, and edit_oclimg16 on several. Identify an
                            // entry by its Name or its ClickEvent handler rather than by its icon.
                            // Every handler is a method on form, bound as an ItemClickEventHandler or called from one.
                            // Renaming or changing the signature of one of those form methods
                            // breaks this list at compile time. The list order is the order in
                            // which the children are added to the submenu.
                            Name = ResourceStrings.GetString2(274272),
                            Caption = ResourceStrings.GetString2(401014),
                            Image = LIS.Properties.Resources.Payments,
                            ClickEvent = delegate { form.ShowPaymentInsuranceForm(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(273794),
                            Caption = ResourceStrings.GetString2(401059),
                            Image = LIS.Properties.Resources.excel_16,
                            ClickEvent = new ItemClickEventHandler(form.OnExportInsuranceEDIClick),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(273831),
                            Caption = ResourceStrings.GetString2(333528),
                            Image = LIS.Properties.Resources.Provider_img16,
                            ClickEvent = new ItemClickEventHandler(form.MarkUnsentAsync),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(273870),
                            Caption = ResourceStrings.GetString2(343183),
                            Image = LIS.Properties.Resources.Find_and_Edit,
                            ClickEvent = new ItemClickEventHandler(form.OnOrderTransactionsClicked),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(273952),
                            Caption = ResourceStrings.GetString2(56488),
                            Image = LIS.Properties.Resources.Update_billing_info_by_date_16,
                            ClickEvent = delegate { form.ReBillSelected(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274221),
                            Caption = ResourceStrings.GetString2(333555),
                            Image = LIS.Properties.Resources.TransactionsImg,
                            ClickEvent = new ItemClickEventHandler(form.mnuEditTransactions_Click),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274094),
                            Caption = ResourceStrings.GetString2(119186),
                            Image = LIS.Properties.Resources.Price_rules_16,
                            ClickEvent = delegate { form.OnUnblock(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274182),
                            Caption = ResourceStrings.GetString2(333619),
                            Image = LIS.Properties.Resources.Block,
                            ClickEvent = new ItemClickEventHandler(form.ApplyCommentToBlocks),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274325),
                            Caption = ResourceStrings.GetString2(119056),
                            Image = LIS.Properties.Resources.Payments,
                            ClickEvent = new ItemClickEventHandler(form.BlockTransactions),
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(274045),
                            Caption = ResourceStrings.GetString2(401116),
                            Image = LIS.Properties.Resources.Payment_import,
                            ClickEvent = delegate { form.PostPayments(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274368),
                            Caption = ResourceStrings.GetString2(20200),
                            Image = LIS.Properties.Resources.cancel_oclimg16,
                            ClickEvent = delegate { form.AddInvoiceComment(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            Image = LIS.Properties.Resources.Attachment,
                            ClickEvent = new ItemClickEventHandler(form.OnAddDocumentsClick),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(160009),
                            Caption = ResourceStrings.GetString2(15981),
                            Image = LIS.Properties.Resources.Cases,
                            ClickEvent = new ItemClickEventHandler(form.mnuAddCases_Click),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274407),
                            Caption = ResourceStrings.GetString2(329596),
                            Image = LIS.Properties.Resources.edit_oclimg16,
                            ClickEvent = new ItemClickEventHandler(form.AddTransactionComment),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(162602),
                            Caption = ResourceStrings.GetString2(215595),
                            Image = LIS.Properties.Resources.edit_oclimg16,
                            ClickEvent = new ItemClickEventHandler(form.BlockPatientsByFilter),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(216978),
                            Caption = ResourceStrings.GetString2(217171),
                            Image = LIS.Properties.Resources.edit_oclimg16,
                            ClickEvent = delegate { form.OnRefresh(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(184164),
                            Caption = ResourceStrings.GetString2(395223),
                            Image = LIS.Properties.Resources.Reports_16,
                            ClickEvent = delegate { form.ExportCms1500(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(273919),
                            Caption = ResourceStrings.GetString2(401155),
                            Image = LIS.Properties.Resources.Batch_Export_16,
                            ClickEvent = delegate { form.ImportCsvTransactionsInBatches(); },
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(270955),
                            Caption = ResourceStrings.GetString2(343220),
                            Image = LIS.Properties.Resources.Price_search_16,
                            ClickEvent = new ItemClickEventHandler(form.OnPrintReceiptClick),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(273979),
                            Caption = ResourceStrings.GetString2(333594),
                            Image = LIS.Properties.Resources.Sent,
                            ClickEvent = new ItemClickEventHandler(form.OnMarkAsSentClick),
                        },
                        new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(274010),
                            Caption = ResourceStrings.GetString2(401176),
                            Image = LIS.Properties.Resources.Unsent,
                            ClickEvent = delegate { form.MarkSelectedAsUnsent(); }
                        }
                        },
                    });
            }
        }
    }
}
