/*
 * Lists invoices that are waiting for collection letters in a grid fed by an asynchronous feedback
 * data source, and lets the user print letters, mark them as sent, and open related editors for
 * the selected rows. The constructor stores the provider service and an optional row predicate,
 * then LoadGrid builds the query, columns, toolbar tree and report settings. Most toolbar handlers
 * read the selection through GetInvoiceCollectionLetterDTO, run slow service calls on the thread
 * pool behind a splash, and close the splash before any modal dialog opens. Printing goes through
 * PrintCollectionLetters, which marks letters as sent before it builds the report. A radio group
 * above the grid filters rows by the age of their Date column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using LIS.Utils.DateTimes;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry56))]
    internal class CollectionLettersForm : GridForm
    {
        /// <summary>
        /// Resolved once in the constructor and used to create a short-lived service for each
        /// operation. It stays null when the form runs in the designer.
        /// </summary>
        private readonly IProviderService _ProviderService;
        /// <summary>
        /// Optional extra filter applied to the pending-letter query in LoadGrid. When it is null,
        /// the grid shows every pending row.
        /// </summary>
        private readonly Expression<Func<BillingInvoicePatient, bool>> _Predicate;
        /// <summary>
        /// Used both as the value of the first radio item and as the day offset of the newest age
        /// band in the date filter. Changing it moves both.
        /// </summary>
        private const int DaysForIn30DaysCategory = 30;
        /// <summary>
        /// Bar item names are used twice: once to register the items in LoadGrid and once to switch
        /// them on or off in UpdateBarItemsState. The two uses must stay in step.
        /// </summary>
        private const string barButtonItemEditName = "barButtonItemEdit";
        private const string barItemMarkSentName = "barItemMarkSent";
        private const string barSubItemMoreOptionsName = "barSubItemMoreOptions";
        private const string barItemBillingTrailName = "barItemBillingTrail";
        private const string barItemTransactionSummaryName = "barItemTransactionSummary";
        private const string barItemEditPatientName = "barItemEditPatient";
        private const string barButtonItemEditOrderName = "barButtonItemEditOrder";
        private const string barItemDocumentsName = "barItemDocuments";
        private const string barItemCasesName = "barItemCases";

        /// <summary>
        /// Owns the tooltip controller, so disposing it in Dispose also releases the tooltip.
        /// </summary>
        private IContainer components;
        private OpenFileDialog openFileDialog;
        private RadioGroup radioGroupDaysFilter;
        private DevExpress.Utils.ToolTipController toolTipController;

        /// <summary>
        /// A null predicate means the grid is unfiltered.
        /// </summary>
        public CollectionLettersForm(Expression<Func<BillingInvoicePatient, bool>> predicate = null)
        {
            InitializeComponent();
            // Returns before the service lookup so the designer can build the form without a
            // running configuration. In that case the grid is never loaded.
            if (DesignMode)
            {
                return;
            }
            _ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            _Predicate = predicate;
            this.toolTipController.SetToolTip(radioGroupDaysFilter, LocalizedStrings.CollectionLetterDaysFilter);
            Initialize();
        }

        private void Initialize()
        {
            LoadGrid();
        }

        private void LoadGrid()
        {
            // This service instance is not disposed here, because the query and Projection built
            // from it are handed to the grid and read later.
            var invoiceCollectionLetterService = _ProviderService.Create<InvoiceCollectionLetterService>();
            // The predicate is composed onto the query, so the filtering can run inside the data
            // source rather than over loaded rows.
            var query = _Predicate is null
                ? invoiceCollectionLetterService.GetAllInvoicePendingCollectionLetterDomain()
                : invoiceCollectionLetterService.GetAllInvoicePendingCollectionLetterDomain().Where(_Predicate);

            // Example: cmColumn holds the Status path, so the sort expression reads "(Status &
            // Active) <> 0". It is true for any row whose status flags include Active, whatever
            // other flags are set.
            var cmColumn = ExpressionHelper.GetExpressionPath((InvoiceCollectionLetterDTO x) => x.Status);
            var invoiceOrderStatus = $"({cmColumn} & {BillingInvoiceStatus.Active}) <> 0";

            // Registers both enums with the DevExpress criteria parser so that string expressions
            // such as the one above can refer to enum members by name.
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(BillingCollectionLetterLevel));
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(BillingInvoiceStatus));

            // The identity query transform is used because the real query is bound later through
            // BindRows. Rows arrive in feedback mode, so they may still be unloaded proxies when
            // read. The CollectionLetterLevel column passes GetCollectionLetterLevelText, and the
            // Order column is configured but hidden. SortBy uses the Active-flag expression built
            // above.
            this.LoadGrid<BillingInvoicePatient, InvoiceCollectionLetterDTO>(q => q, editor => editor
                .SetShowStatus(false)
                .OnQueryBuilt(grid => grid
                    .BindRows(query, invoiceCollectionLetterService.Projection(), GridDataSourceType.FeedBack)
                    .ConfigureColumn(x => x.Code,
                        c => c.WithCaption(ResourceStrings.GetString2(406529)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.LastName,
                        c => c.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.FirstName,
                        c => c.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.BirthDate,
                        c => c.WithCaption(ResourceStrings.GetString2(306786)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Client,
                        c => c.WithCaption(ResourceStrings.GetString2(147337)),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Date,
                        c => c.WithCaption(ResourceStrings.GetString2(392900)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(150).WithDisplayFormat(ResourceStrings.GetString2(393068)),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.CollectionLetterLevel,
                        c => c.WithCaption(ResourceStrings.GetString2(406550)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                        null, GetCollectionLetterLevelText, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Amount,
                        c => c.WithCaption(ResourceStrings.GetString2(170995)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Balance,
                        c => c.WithCaption(ResourceStrings.GetString2(334801)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Status,
                        c => c.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Order,
                        c => c.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false),
                        null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = barButtonItemEditName,
                        Caption = I18nModelua.lisEdit,
                        Image = LIS.Properties.Resources.edit_oclimg16,
                        ClickEvent = this.barButtonItemEdit_ItemClick
                    })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = barItemMarkSentName,
                        Caption = I18nModelua.lisMarkAsSent,
                        Image = LIS.Properties.Resources.Sent,
                        ClickEvent = this.barItemMarkSentName_ItemClick
                    })
                    .AddBarItemTree(new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = barSubItemMoreOptionsName,
                        Caption = I18nModelua.lisMoreOptions,
                        Children = new List<LIS.Express.Core.BarItems.LISBarItem>
                        {
                            new LIS.Express.Core.BarItems.LISBarItem
                            {
                                // Every item under More options is toggled individually by name in
                                // UpdateBarItemsState, not as a group.
                                Name = barItemBillingTrailName,
                                Caption = I18nModelua.lisRelatedTransactions,
                                Image = LIS.Properties.Resources.Provider_img16,
                                ClickEvent = this.barItemBillingTrailName_ItemClick
                            },
                            new LIS.Express.Core.BarItems.LISBarItem
                            {
                                Name = barItemTransactionSummaryName,
                                Caption = I18nModelua.lisLedger,
                                Image = LIS.Properties.Resources.TransactionsImg,
                                ClickEvent = this.barItemTransactionSummaryName_ItemClick
                            },
                            new LIS.Express.Core.BarItems.LISBarItem
                            {
                                Name = barItemEditPatientName,
                                Caption = I18nModelua.lisPatient,
                                Image = LIS.Properties.Resources.Patient_img16,
                                ClickEvent = this.barItemEditPatientName_ItemClick
                            },
                            new LIS.Express.Core.BarItems.LISBarItem
                            {
                                Name = barButtonItemEditOrderName,
                                Caption = I18nModelua.lisOrder,
                                Image = LIS.Properties.Resources.edit_oclimg16,
                                ClickEvent = this.barButtonItemEditOrderName_ItemClick
                            },
                            new LIS.Express.Core.BarItems.LISBarItem
                            {
                                Name = barItemDocumentsName,
                                Caption = I18nModelua.lisResults,
                                Image = LIS.Properties.Resources.Attachment,
                                ClickEvent = this.barItemDocumentsName_ItemClick
                            },
                            new LIS.Express.Core.BarItems.LISBarItem
                            {
                                Name = barItemCasesName,
                                Caption = I18nModelua.lisCases,
                                Image = LIS.Properties.Resources.Cases,
                                ClickEvent = this.barItemCasesName_ItemClick
                            }
                        }
                    })
                    .SortBy(cmColumn, invoiceOrderStatus)), null, true, true);

            // These report settings are applied after LoadGrid because they configure the grid
            // that LoadGrid has just set up. AutoRefresh is set to false here, which overrides the
            // true value set in InitializeComponent.
            reportGrid.ReportFormat = ReportFormat.Pdf;
            reportGrid.ReportType = ReportTypeEnum.CollectionLetter;
            // The grid calls PrintCollectionLetters with its parameter dictionary, which is how
            // printing marks letters as sent.
            reportGrid.AddDataChangedCallback(PrintCollectionLetters);
            reportGrid.AutoRefresh = false;
            reportGrid.PrintRequested += ReportGrid_PrintRequested;
            // Sets the initial enabled state of the bar items to match the selection.
            UpdateBarItemsState();
        }

        /// <summary>
        /// Expands a flag combination into one localized line per set flag, in enum declaration
        /// order. Example: Letter1|Letter3 gives the Letter1 text, a newline, and the Letter3 text.
        /// Any matched member other than the four letters adds an empty line.
        /// </summary>
        private string GetCollectionLetterLevelText(BillingCollectionLetterLevel level)
        {
            var enumValues = Enum.GetValues(typeof(BillingCollectionLetterLevel)).Cast<BillingCollectionLetterLevel>();
            // HasFlag matches a member when all of that member's bits are set in level.
            var selected = enumValues.Where(t => level.HasFlag(t));
            return string.Join(Environment.NewLine, selected.Select(s =>
                s switch
                {
                    BillingCollectionLetterLevel.Letter1 => I18nModelua.lisLetter1,
                    BillingCollectionLetterLevel.Letter2 => I18nModelua.lisLetter2,
                    BillingCollectionLetterLevel.Letter3 => I18nModelua.lisLetter3,
                    BillingCollectionLetterLevel.Letter4 => I18nModelua.lisLetter4,
                    _ => string.Empty,
                }
            ));
        }

        /// <summary>
        /// This handler only refreshes which bar items are enabled after a print request. It is the
        /// one place, besides LoadGrid, where UpdateBarItemsState runs.
        /// </summary>
        private void ReportGrid_PrintRequested(object sender, SelectedRowsEventArgs e)
        {
            UpdateBarItemsState();
        }

        /// <summary>
        /// Uses the grid's single SelectedId rather than the selection list. Its availability rule,
        /// in UpdateBarItemsState, requires exactly one selected row.
        /// </summary>
        private async void barButtonItemEdit_ItemClick(object chat, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406598), false, false, ParentFormState.Locked);

            // The splash covers the asynchronous preparation of the invoice form and is closed
            // before the dialog shows. The form is disposed after the dialog closes.
            using (var invoiceForm = await InvoiceForm3.ConfirmAsync(SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
            }
            // Refreshes even if the dialog was cancelled, because the invoice editor reports no
            // updated flag here.
            this.RefreshDataSource();
        }

        /// <summary>
        /// Works on the whole selection. Nothing happens when no loaded rows are selected.
        /// </summary>
        private async void barItemMarkSentName_ItemClick(object chat, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            var invoiceCollectionLetters = GetInvoiceCollectionLetterDTO().ToList();
            if (invoiceCollectionLetters.Any() is false)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406751), false, false, ParentFormState.Locked);
            // MarkAsSent runs on a thread pool thread. The grid is refreshed only after it
            // finishes, so the new status is read back.
            await MarkAsSent(invoiceCollectionLetters);
            SplashHelper.CloseSplash(true);
            this.RefreshDataSource();
        }

        /// <summary>
        /// Only the first selected row is used. Availability is limited to a single selection.
        /// </summary>
        private async void barItemBillingTrailName_ItemClick(object chat, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            var invoiceCollectionLetterDto = GetInvoiceCollectionLetterDTO().FirstOrDefault();
            if (invoiceCollectionLetterDto is null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), @"Loading trail", false, false, ParentFormState.Locked);
            using var transactionService = _ProviderService.Create<TransactionService>();
            // Materialised with ToList on the worker thread so the query does not run later on the
            // UI thread inside the form's filter.
            var selectedBillingTrails =
                await Task.Run(() => transactionService.GetBillingTrail(invoiceCollectionLetterDto.Id).ToList());

            // The splash must be closed on this early exit as well, or it would stay over the
            // locked parent.
            if (!selectedBillingTrails.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            var invalidateChange = false;

            // The form shows only transactions whose Id is in the trail list. Both the service and
            // the form are disposed when the handler returns.
            using var frm = new BillingTransactionsForm(invalidateChange, c => selectedBillingTrails.Contains(c.Id),
                false, false, BillingTransactionsForm.FormKinds.Off, false, null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(frm, this);
        }

        /// <summary>
        /// Unlike the other handlers, the splash is shown before the selection is read, because the
        /// fallback below can take time.
        /// </summary>
        private async void barItemTransactionSummaryName_ItemClick(object chat, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406652), false, false, ParentFormState.Locked);
            var invoiceCollectionLetters = GetInvoiceCollectionLetterDTO().ToList();
            // With nothing selected, totals cover every invoice collection letter from the
            // service. That call does not apply _Predicate or the pending-only query, so the
            // totals can include rows the grid does not show.
            if (!invoiceCollectionLetters.Any())
            {
                invoiceCollectionLetters = await Task.Run(() => GetAllInvoiceCollectionLetters());
            }

            if (!invoiceCollectionLetters.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // Example: two rows with amounts 100 and 50 and balances 40 and 0 give an order amount
            // of 150 and a balance of 40.
            using var balanceSummaryForm = new BalanceSummaryForm(new TransactionsBalance
            {
                InvoiceOrderAmount = invoiceCollectionLetters.Sum(c => c.Amount),
                InvoiceBalance = invoiceCollectionLetters.Sum(c => c.Balance)
            }, false, false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(balanceSummaryForm, this);
        }

        /// <summary>
        /// Synchronous because building PatientForm needs no awaited work.
        /// </summary>
        private void barItemEditPatientName_ItemClick(object chat, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            var invoiceCollectionLetters = GetInvoiceCollectionLetterDTO().ToList();
            if (!invoiceCollectionLetters.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), "Opening patient editor", false, false, ParentFormState.Locked);

            // Patient ids are read lazily from the selected rows. A patient shared by several rows
            // appears once in the editor, because the filter is a Contains test.
            var patientIds = invoiceCollectionLetters.Select(c => c.PatientId);
            using var patientDialog = new PatientForm(p => patientIds.Contains(p.Id));

            SplashHelper.CloseSplash(true);

            var result = WinFormsHelpers.ShowDialogTracked(patientDialog, this);
            // The grid is refreshed only when the editor reports a change.
            if (patientDialog.Updated)
            {
                this.RefreshDataSource();
            }
        }

        /// <summary>
        /// Opens the order linked to the first selected row, using its OrderId.
        /// </summary>
        private async void barButtonItemEditOrderName_ItemClick(object chat, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            var invoiceCollectionLetterDTO = GetInvoiceCollectionLetterDTO().FirstOrDefault();
            if (invoiceCollectionLetterDTO is null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);
            using var orderEditor = new OrderRequisitionForm2();
            // The splash is closed before ShowOrder, since ShowOrder is awaited and presents the
            // editor with this form as owner.
            SplashHelper.CloseSplash(true);
            await orderEditor.ShowOrder(this, OrderEditSource.Default, invoiceCollectionLetterDTO.OrderId, true);
            if (orderEditor.Updated)
            {
                this.RefreshDataSource();
            }
        }

        /// <summary>
        /// With one row selected, the picker is preloaded with that transaction's current
        /// documents. With several rows it starts empty, and the picked documents are passed
        /// together with all selected ids.
        /// </summary>
        private async void barItemDocumentsName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var invoiceCollectionLetters = GetInvoiceCollectionLetterDTO().ToList();
            if (!invoiceCollectionLetters.Any())
            {
                return;
            }

            var isSingleSelection = invoiceCollectionLetters.Count() == 1;
            using var transactionService = _ProviderService.Create<TransactionService>();
            // The document ids are materialised by Select over the service result on the worker
            // thread. They are enumerated again in LoadDataByIds.
            var selectedDocumentIds = isSingleSelection
                ? await Task.Run(() => transactionService.GetTransactionDocuments(invoiceCollectionLetters.First().Id).Select(c => c.Id))
                : Enumerable.Empty<int>();

            // This splash and the dialog are parented to ParentForm, not to this form.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);
            using (var documentsEditorDialog = new DocumentPickerForm())
            {
                await documentsEditorDialog.LoadDataByIds(selectedDocumentIds);
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(documentsEditorDialog, ParentForm);
                // Any result other than OK ends the handler without changing documents. The splash
                // was already closed above.
                if (documentsEditorDialog.DialogResult != DialogResult.OK)
                {
                    return;
                }
                // Replaced with the picker's full selection, so the single-row path sends the
                // complete new set rather than a difference.
                selectedDocumentIds = documentsEditorDialog.GetAllPickerIds().ToList();
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394908), false, false, ParentFormState.Locked);
            // The single-row path calls the update method with the one transaction id. Several
            // rows use the add method with every selected id.
            if (isSingleSelection)
            {
                await Task.Run(() => transactionService.UpdateDocumentFromTransaction(
                    selectedDocumentIds.ToList(),
                    invoiceCollectionLetters.First().Id));
            }
            else
            {
                await Task.Run(() => transactionService.AddDocumentToTransaction(
                    selectedDocumentIds.ToList(),
                    invoiceCollectionLetters.Select(o => o.Id).ToList()));
            }
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Follows the same flow as the documents handler, but for cases: preload for a single row,
        /// pick in CaseGridForm, then update or add.
        /// </summary>
        private async void barItemCasesName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var invoiceCollectionLetters = GetInvoiceCollectionLetterDTO().ToList();
            if (!invoiceCollectionLetters.Any())
            {
                return;
            }

            var isSingleSelection = invoiceCollectionLetters.Count == 1;
            using var transactionService = _ProviderService.Create<TransactionService>();
            // For several rows there is no common preset, so the case picker opens with an empty
            // id list.
            var selectedCaseIds = isSingleSelection
                ? await Task.Run(() => transactionService.GetTransactionCases(invoiceCollectionLetters.First().Id).Select(t => t.Id))
                : Enumerable.Empty<int>();

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);
            using (var transactionForm = await CaseGridForm.CreateAsync(selectedCaseIds))
            {
                SplashHelper.CloseSplash(true);
                var dlgResult = WinFormsHelpers.ShowDialogTracked(transactionForm, ParentForm);

                // Returning here leaves existing cases untouched. The using block disposes the
                // picker form.
                if (transactionForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // Taken inside the using block because the form is disposed when the block ends.
                selectedCaseIds = transactionForm.GetCaseIds().ToList();
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406726), false, false, ParentFormState.Locked);

            if (isSingleSelection)
            {
                // Runs on the thread pool. The splash stays up until the update or add finishes.
                await Task.Run(() => transactionService.UpdateCasesFromTransaction(selectedCaseIds.ToList(), invoiceCollectionLetters.First().Id));
            }
            else
            {
                await Task.Run(() => transactionService.AddCasesToTransaction(selectedCaseIds.ToList(), invoiceCollectionLetters.Select(o => o.Id).ToList()));
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Filters the Date column to an age band measured back from today. If today is day D,
        /// index 0 keeps D−60 ≤ Date &lt; D−30, index 1 keeps D−90 ≤ Date &lt; D−60, and index 2
        /// keeps everything before D−90.
        /// </summary>
        private void radioGroupDaysFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            var gridView = reportGrid.MainGridView;
            var dateColumnName = ExpressionHelper.GetExpressionPath((InvoiceCollectionLetterDTO x) => x.Date);
            // The column is looked up by the same expression path that the grid used when it
            // configured the Date column.
            var property = gridView.Columns[dateColumnName];

            // Based on Today, the midnight at the start of the current day, so the band edges fall
            // on whole days.
            var thirtyDaysDate = System.DateTime.Today.Subtract(new System.TimeSpan(DaysForIn30DaysCategory, 0, 0, 0));
            var sixtyDaysDate = System.DateTime.Today.Subtract(new System.TimeSpan(60, 0, 0, 0));
            var _90DaysDate = System.DateTime.Today.Subtract(new System.TimeSpan(90, 0, 0, 0));

            DateTime? dateTimeLowerValue = null;
            DateTime? dateTimeHigherValue = null;

            switch (radioGroupDaysFilter.SelectedIndex)
            {
                case 0:
                    dateTimeLowerValue = sixtyDaysDate;
                    dateTimeHigherValue = thirtyDaysDate;
                    break;
                case 1:
                    dateTimeLowerValue = _90DaysDate;
                    dateTimeHigherValue = sixtyDaysDate;
                    break;
                case 2:
                    // The lower bound is the SQL-safe minimum rather than DateTime.MinValue, so
                    // the oldest band still produces a valid range in the database.
                    dateTimeLowerValue = DateTimeSqlRange.MinValue;
                    dateTimeHigherValue = _90DaysDate;
                    break;
            }

            // The fourth item, index 3, and a cleared selection, index −1, match no case. Both
            // leave the bounds null and remove the column filter.
            if (!dateTimeLowerValue.HasValue)
            {
                property.ClearFilter();
                return;
            }

            // The lower bound is inclusive and the upper bound is exclusive, so adjacent bands
            // share no day.
            var newValue = new DevExpress.Data.Filtering.OperandProperty(dateColumnName) >= new DevExpress.Data.Filtering.OperandValue(dateTimeLowerValue) & new DevExpress.Data.Filtering.OperandProperty(dateColumnName) < new DevExpress.Data.Filtering.OperandValue(dateTimeHigherValue);

            property.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(newValue);
        }

        /// <summary>
        /// This callback is registered in LoadGrid. When no loaded rows are selected it does
        /// nothing, not even the generic print.
        /// </summary>
        private async void PrintCollectionLetters(Dictionary<string, object> parameters)
        {
            var invoiceCollectionLetters = GetInvoiceCollectionLetterDTO().ToList();
            if (!invoiceCollectionLetters.Any())
            {
                return;
            }

            // Report types other than the two collection letter kinds skip marking and fall back
            // to the grid's own print.
            if (reportGrid.ReportType != ReportTypeEnum.CollectionLetter && reportGrid.ReportType != ReportTypeEnum.CollectionLetterSummary)
            {
                reportGrid.PrintCurrentReport();
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            // Letters are marked as sent before the report is created and shown, so a report
            // closed without printing still leaves them marked.
            await MarkAsSent(invoiceCollectionLetters);

            var invoiceIds = invoiceCollectionLetters.Select(c => c.Id);
            // The report is built from the selected invoice ids and the grid's current report
            // type, with the parameters the grid passed in.
            var report = ReportFactory.Instance.CreateReport(invoiceIds, reportGrid.ReportType, OutputFormat, null, null, parameters);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(report, this);
            this.RefreshDataSource();
        }

        /// <summary>
        /// Converts selected row handles into DTOs. Rows not yet fetched by the feedback source
        /// come back as NotLoadedObject and are dropped, so the result can be shorter than the
        /// selection. Loaded rows are wrapped in a thread-safe proxy whose OriginalRow holds the
        /// DTO.
        /// </summary>
        private IEnumerable<InvoiceCollectionLetterDTO> GetInvoiceCollectionLetterDTO()
        {
            var gridView = reportGrid.MainGridView;
            return gridView.GetSelectedRows()
                .Select(c => gridView.GetRow(c))
                .Where(c => c is not DevExpress.Data.NotLoadedObject)
                .Select(c => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)c)?.OriginalRow as InvoiceCollectionLetterDTO)
                .ToList();
        }

        /// <summary>
        /// Creates and disposes its own service inside the worker task, so the UI-thread instance
        /// from LoadGrid is not shared across threads.
        /// </summary>
        private async Task MarkAsSent(List<InvoiceCollectionLetterDTO> transactionDtos)
        {
            await Task.Run(() =>
            {
                using var invoiceCollectionLetterService = _ProviderService
                .Create<InvoiceCollectionLetterService>();
                invoiceCollectionLetterService.Sent(transactionDtos);
            });
        }

        /// <summary>
        /// Called after editing, marking as sent, printing, and updates from the patient or order
        /// editors. The document and case handlers do not call it.
        /// </summary>
        private void RefreshDataSource()
        {
            reportGrid.RebuildGridSummary();
        }

        /// <summary>
        /// Edit, billing trail and order need exactly one selected row. Mark sent, patient,
        /// documents, cases and ledger need at least one. Example: three selected rows disable the
        /// first group and enable the second.
        /// </summary>
        private void UpdateBarItemsState()
        {
            var anySelected = reportGrid.SelectedRowCount > 0;
            var singleSelected = reportGrid.SelectedRowCount == 1;
            Grid.ApplyItemAvailability(singleSelected, new[] { barButtonItemEditName, barItemBillingTrailName, barButtonItemEditOrderName });
            Grid.ApplyItemAvailability(anySelected, new[] { barItemMarkSentName, barItemEditPatientName, barItemDocumentsName, barItemCasesName, barItemTransactionSummaryName });
        }

        /// <summary>
        /// Runs inside Task.Run from the ledger handler. It creates and disposes its own service
        /// for that reason.
        /// </summary>
        private List<InvoiceCollectionLetterDTO> GetAllInvoiceCollectionLetters()
        {
            using var invoiceCollectionLetterService = _ProviderService.Create<InvoiceCollectionLetterService>();
            return invoiceCollectionLetterService.GetAllInvoiceCollectionLetter().ToList();
        }

        /// <summary>
        /// Disposes the designer-owned components, which include the tooltip controller, before the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the inherited panels and adds the age filter radio group to the grid panel,
        /// placing it in front of reportGrid. It sets the radio items to the values 30, 60, 90 and
        /// null in the order that the date filter switch relies on, and wires SelectedIndexChanged
        /// to that filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.openFileDialog = new OpenFileDialog();
            this.radioGroupDaysFilter = new RadioGroup();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)this.gridPanel).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)this.rightPanel).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)this.toolbarPanel).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)this.statusPanel).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.radioGroupDaysFilter.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Location = new Point(0, 2);
            this.topPanel.Size = new Size(1107, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Controls.Add(this.radioGroupDaysFilter);
            this.gridPanel.Location = new Point(0, 2);
            this.gridPanel.Size = new Size(1107, 634);
            this.gridPanel.Controls.SetChildIndex(this.reportGrid, 0);
            this.gridPanel.Controls.SetChildIndex(this.radioGroupDaysFilter, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(1018, 0);
            this.rightPanel.Size = new Size(89, 0);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new Point(0, 171);
            this.statusPanel.Size = new Size(89, 0);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Size = new Size(73, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.ShowRowIndicator = true;
            this.reportGrid.AllowEditing = true;
            this.reportGrid.Size = new Size(1107, 630);
            this.reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1107, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            this.openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // radioGroupDaysFilter
            // 
            this.radioGroupDaysFilter.Location = new Point(841, 5);
            this.radioGroupDaysFilter.Name = ResourceStrings.GetString2(324138);
            this.radioGroupDaysFilter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupDaysFilter.Properties.ColumnIndent = 15;
            this.radioGroupDaysFilter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(DaysForIn30DaysCategory, ResourceStrings.GetString2(324179)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(60, ResourceStrings.GetString2(324194)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(90, ResourceStrings.GetString2(324209)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(6093))
            });
            this.radioGroupDaysFilter.RightToLeft = RightToLeft.No;
            this.radioGroupDaysFilter.Size = new Size(266, 26);
            this.radioGroupDaysFilter.TabIndex = 42;
            this.radioGroupDaysFilter.ToolTip = ResourceStrings.GetString2(324359);
            this.radioGroupDaysFilter.SelectedIndexChanged += new EventHandler(this.radioGroupDaysFilter_SelectedIndexChanged);
            // 
            // CollectionLettersForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1107, 636);
            this.MaximumSize = new Size(1141, 3000);
            this.MinimumSize = new Size(1141, 698);
            this.Name = ResourceStrings.GetString2(324685);
            this.Text = ResourceStrings.GetString2(193768);
            ((ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)this.gridPanel).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)this.rightPanel).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)this.toolbarPanel).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)this.statusPanel).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.radioGroupDaysFilter.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
