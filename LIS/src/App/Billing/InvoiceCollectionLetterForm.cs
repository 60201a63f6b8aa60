/*
 * Lists billing invoices for collection letters in a DevExpress grid, optionally narrowed by a
 * filter expression passed to the constructor, and runs toolbar actions on the selected rows. The
 * constructor builds the grid once: columns, a bar item tree whose click handlers are the methods
 * below, and report settings. Most actions read the selection through GetSelectedInvoices, show a
 * locked splash, run service work on the thread pool, close the splash before showing a dialog,
 * and rebuild the grid summary afterwards. A radio group sets a date-band filter on the Date
 * column. Printing runs through the grid's data-changed callback, and UpdateBarItems enables items
 * by selection size and invoice status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry56))]
    internal class InvoiceCollectionLetterForm : GridForm
    {
        /// <summary>
        /// Resolved in the constructor from the global service registry. Every handler uses it to
        /// create a fresh InvoiceCollectionLetterService or TransactionService.
        /// </summary>
        private readonly IProviderService ServiceFactory;
        /// <summary>
        /// Optional extra predicate applied to the domain query in InitializeGrid; null means every
        /// invoice the service returns is shown.
        /// </summary>
        private readonly Expression<Func<BillingInvoicePatient, bool>> invoiceFilter;

        /// <summary>
        /// Used both as the value of the first radio item and as the upper edge of the first date
        /// band in DaysRadioGroup_SelectedIndexChanged.
        /// </summary>
        private const int ThirtyDays = 30;
        private const string EditButtonName = "barButtonItemEdit";
        private const string MarkUnsentButtonName = "barItemMarkUnsent";
        private const string MoreOptionsButtonName = "barSubItemMoreOptions";
        private const string BillingTrailButtonName = "barItemBillingTrail";
        private const string TransactionSummaryButtonName = "barItemTransactionSummary";
        private const string EditPatientButtonName = "barItemEditPatient";
        private const string EditOrderButtonName = "barButtonItemEditOrder";
        private const string PurgeButtonName = "barItemPurge";
        private const string DocumentsButtonName = "barItemDocuments";
        private const string CasesButtonName = "barItemCases";

        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialog;
        private RadioGroup daysRadioGroup;
        private BarButtonItem unsentBarButtonItem;
        private BarButtonItem markUnsentBarButtonItem;
        private DevExpress.Utils.ToolTipController toolTipController;

        public InvoiceCollectionLetterForm(Expression<Func<BillingInvoicePatient, bool>> filter = null)
        {
            InitializeComponent();

            // In the designer the form stops here, before any service lookup or grid loading.
            if (DesignMode) return;

            ServiceFactory = GlobalConfiguration.Current.Services
                .Get<IProviderService>();

            invoiceFilter = filter;

            // Sets the tooltip on the day-band selector; toolTipController is owned by components
            // and is disposed with it.
            toolTipController.SetToolTip(daysRadioGroup, LocalizedStrings.CollectionLetterDaysFilter);

            InitializeForm();
        }

        private void InitializeForm()
        {
            InitializeGrid();
        }

        private void InitializeGrid()
        {
            // This service is not disposed here, because the grid binds filteredInvoices and
            // service.Projection() from it and reads them later.
            var service = ServiceFactory.Create<InvoiceCollectionLetterService>();

            // Where on an expression composes the filter into the domain query rather than
            // filtering objects already loaded.
            var filteredInvoices = invoiceFilter != null
                ? service.GetAllInvoiceCollectionLetterDomain().Where(invoiceFilter)
                : service.GetAllInvoiceCollectionLetterDomain();

            // Registers both enums with DevExpress criteria processing, so grid filters on
            // CollectionLetterLevel and Status can handle enum values.
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(BillingCollectionLetterLevel));
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(BillingInvoiceStatus));

            // The identity query lambda leaves the base query unchanged; the rows actually come
            // from BindRows inside OnQueryBuilt, using a feedback (asynchronous) data source.
            // GetSelectedInvoices depends on this, because it unwraps the thread-safe proxy rows
            // such a source returns. CollectionLetterLevel is displayed through GetLevelText, and
            // the Order column is bound but hidden. Each bar item's Name is the key that
            // UpdateBarItems later passes to ApplyItemAvailability.
            LoadGrid<BillingInvoicePatient, InvoiceCollectionLetterDTO>(query => query, editor =>
            {
                editor.SetShowStatus(false).OnQueryBuilt(grid =>
                {
                    grid.BindRows(filteredInvoices, service.Projection(), GridDataSourceType.FeedBack)
                        .ConfigureColumn(x => x.Code, column => column.WithCaption(ResourceStrings.GetString2(406529)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.BirthDate, column => column.WithCaption(ResourceStrings.GetString2(306786)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Client, column => column.WithCaption(ResourceStrings.GetString2(147337)), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Date, column => column.WithCaption(ResourceStrings.GetString2(392900)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(150).WithDisplayFormat(ResourceStrings.GetString2(392919)), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.CollectionLetterLevel, column => column.WithCaption(ResourceStrings.GetString2(406550)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, GetLevelText, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Amount, column => column.WithCaption(ResourceStrings.GetString2(170995)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Balance, column => column.WithCaption(ResourceStrings.GetString2(334801)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Status, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Order, column => column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false), null, null, null, false, Priority2.None, null, false)
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(162639),
                            Caption = ResourceStrings.GetString2(161678),
                            Image = LIS.Properties.Resources.edit_oclimg16,
                            ClickEvent = EditItemClick
                        })
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(324078),
                            Caption = ResourceStrings.GetString2(166764),
                            Image = LIS.Properties.Resources.Unsent,
                            ClickEvent = MarkUnsentItemClick
                        })
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(162518),
                            Caption = ResourceStrings.GetString2(186313),
                            Children = new List<LISBarItem>
                            {
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(273831),
                                    Caption = ResourceStrings.GetString2(333528),
                                    Image = LIS.Properties.Resources.Provider_img16,
                                    ClickEvent = BillingTrailItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(274221),
                                    Caption = ResourceStrings.GetString2(333555),
                                    Image = LIS.Properties.Resources.TransactionsImg,
                                    ClickEvent = TransactionSummaryItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(162602),
                                    Caption = ResourceStrings.GetString2(215595),
                                    Image = LIS.Properties.Resources.Patient_img16,
                                    ClickEvent = EditPatientItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(216978),
                                    Caption = ResourceStrings.GetString2(217171),
                                    Image = LIS.Properties.Resources.edit_oclimg16,
                                    ClickEvent = EditOrderItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(324113),
                                    Caption = ResourceStrings.GetString2(406587),
                                    Image = LIS.Properties.Resources.@remove,
                                    ClickEvent = PurgeItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(160034),
                                    Caption = ResourceStrings.GetString2(16329),
                                    Image = LIS.Properties.Resources.Attachment,
                                    ClickEvent = DocumentsItemClick
                                },
                                new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(160009),
                                    Caption = ResourceStrings.GetString2(15981),
                                    Image = LIS.Properties.Resources.Cases,
                                    ClickEvent = CasesItemClick
                                }
                            }
                        });
                });
            }, null, true, true);

            // These settings follow LoadGrid, so they apply to the grid it has just configured.
            // AutoRefresh = false overrides the true set in InitializeComponent.
            reportGrid.ReportFormat = ReportFormat.Pdf;
            reportGrid.ReportType = ReportTypeEnum.InvoiceCollectionLetter;
            // PrintCollectionLetters receives the parameter dictionary the grid supplies when its
            // data changes for printing.
            reportGrid.AddDataChangedCallback(PrintCollectionLetters);

            reportGrid.AutoRefresh = false;

            // The PrintRequested event re-runs UpdateBarItems through GridRowSelected.
            reportGrid.PrintRequested += GridRowSelected;

            // Runs once at load, so item availability matches the current selection before the
            // first event fires.
            UpdateBarItems();
        }

        /// <summary>
        /// Treats the level as a flag set. Every enum member for which level.HasFlag is true is
        /// mapped to its name, and the names are joined with a resource string. A value that has
        /// two members set therefore shows two names. Members that GetLevelName does not know
        /// contribute empty strings.
        /// </summary>
        private string GetLevelText(BillingCollectionLetterLevel level)
        {
            var levelNames = Enum.GetValues(typeof(BillingCollectionLetterLevel))
                .Cast<BillingCollectionLetterLevel>()
                .Where(x => level.HasFlag(x))
                .Select(GetLevelName);

            return string.Join(ResourceStrings.GetString2(6584), levelNames);
        }

        /// <summary>
        /// Maps the four named levels to resource strings; any other value, including a combined
        /// one, falls to the default and returns an empty string.
        /// </summary>
        private static string GetLevelName(BillingCollectionLetterLevel level)
        {
            switch (level)
            {
                case BillingCollectionLetterLevel.First:
                    return ResourceStrings.GetString2(82410);
                case BillingCollectionLetterLevel.Second:
                    return ResourceStrings.GetString2(82413);
                case BillingCollectionLetterLevel.Third:
                    return ResourceStrings.GetString2(93005);
                case BillingCollectionLetterLevel.Fourth:
                    return ResourceStrings.GetString2(155782);
                default:
                    return string.Empty;
            }
        }

        private void GridRowSelected(object sender, SelectedRowsEventArgs e)
        {
            UpdateBarItems();
        }

        /// <summary>
        /// Opens the invoice editor for the single selected row. UpdateBarItems enables this item
        /// only when exactly one row is selected.
        /// </summary>
        private async void EditItemClick(object sender, ItemClickEventArgs e)
        {
            var invoiceId = SelectedId;

            if (!invoiceId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406598), false, false, ParentFormState.Locked);

            // The selection is read again after the splash is shown, and that value is what the
            // form is opened with.
            invoiceId = SelectedId;

            // The splash stays up while ConfirmAsync builds the form and closes just before the
            // modal dialog is shown. The form is disposed after the dialog closes, and the grid
            // summary is rebuilt afterwards.
            using (var invoiceForm = await InvoiceForm3.ConfirmAsync(invoiceId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
            }

            RefreshGrid();
        }

        /// <summary>
        /// Materialises the selection before the await, so the background task works on a fixed
        /// list even if the grid selection changes meanwhile.
        /// </summary>
        private async void MarkUnsentItemClick(object sender, ItemClickEventArgs e)
        {
            var invoices = GetSelectedInvoices().ToList();

            if (!invoices.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406691), false, false, ParentFormState.Locked);

            // Unsent runs on the thread pool inside its own service instance, which is disposed
            // there; the UI thread resumes only to close the splash and refresh.
            await Task.Run(() =>
            {
                using (var service = ServiceFactory.Create<InvoiceCollectionLetterService>())
                {
                    service.Unsent(invoices);
                }
            });

            SplashHelper.CloseSplash(true);

            RefreshGrid();
        }

        /// <summary>
        /// Only the first selected invoice is used. If its billing trail is empty, the splash is
        /// closed and no dialog opens.
        /// </summary>
        private async void BillingTrailItemClick(object sender, ItemClickEventArgs e)
        {
            var invoice = GetSelectedInvoices().FirstOrDefault();

            if (invoice == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401205), false, false, ParentFormState.Locked);

            using (var transactionService = ServiceFactory.Create<TransactionService>())
            {
                var billingTrailIds = await Task.Run(() => transactionService.GetBillingTrail(invoice.Id).ToList());

                if (!billingTrailIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                // The transactions form is restricted to the trail's ids by a Contains predicate
                // over the materialised list. The transaction service stays alive until this
                // dialog closes.
                using (var transactionsForm = new BillingTransactionsForm(false, x => billingTrailIds.Contains(x.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
                }
            }
        }

        /// <summary>
        /// The splash is shown before the selection check, so both exit paths below close it.
        /// </summary>
        private async void TransactionSummaryItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406652), false, false, ParentFormState.Locked);

            var invoices = GetSelectedInvoices().ToList();

            // With no selection, totals are taken from the service's full
            // GetAllInvoiceCollectionLetter list, loaded off the UI thread, rather than from grid
            // rows.
            if (!invoices.Any())
            {
                invoices = await Task.Run(() => GetAllInvoices());
            }

            if (!invoices.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // Sums Amount and Balance across the chosen invoices. For example, amounts 100 and 50
            // with balances 40 and 0 give an order amount of 150 and a balance of 40.
            var balance = new TransactionsBalance
            {
                InvoiceOrderAmount = invoices.Sum(x => x.Amount),
                InvoiceBalance = invoices.Sum(x => x.Balance)
            };

            using (var summaryForm = new BalanceSummaryForm(balance, false, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(summaryForm, this);
            }
        }

        /// <summary>
        /// Runs synchronously. It opens one patient form filtered to the PatientIds of all selected
        /// invoices, and the grid is refreshed only if that form reports Updated.
        /// </summary>
        private void EditPatientItemClick(object sender, ItemClickEventArgs e)
        {
            var invoices = GetSelectedInvoices().ToList();

            if (!invoices.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273757), false, false, ParentFormState.Locked);

            // The same patient may appear more than once here; Contains inside the predicate makes
            // that harmless.
            IEnumerable<int> patientIds = invoices.Select(x => x.PatientId);

            using (var patientForm = new PatientForm(p => patientIds.Contains(p.Id)))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(patientForm, this);

                if (patientForm.Updated)
                {
                    RefreshGrid();
                }
            }
        }

        /// <summary>
        /// Uses the OrderId of the first selected invoice. ShowOrder is awaited while the form is
        /// still inside its using block, so disposal happens after editing ends.
        /// </summary>
        private async void EditOrderItemClick(object sender, ItemClickEventArgs e)
        {
            var invoice = GetSelectedInvoices().FirstOrDefault();

            if (invoice == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);

            using (var orderForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);

                await orderForm.ShowOrder(this, OrderEditSource.Default, invoice.OrderId, true);

                if (orderForm.Updated)
                {
                    RefreshGrid();
                }
            }
        }

        /// <summary>
        /// Confirmation comes first. Answering No returns before the selection is even read, and
        /// only after Yes does Purge run for the selected invoices on the thread pool.
        /// </summary>
        private async void PurgeItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageDialogs.ShowMessage(LIS.Properties.Resources.CollectionLetterHistoryPurgeAlert, ReviewStage.Approved, MessageBoxButtons.YesNo, LIS.Properties.Resources.CollectionLetterHistoryPurgeCaption, this) == DialogResult.No)
            {
                return;
            }

            var invoices = GetSelectedInvoices().ToList();

            if (!invoices.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406635), false, false, ParentFormState.Locked);

            await Task.Run(() =>
            {
                using (var service = ServiceFactory.Create<InvoiceCollectionLetterService>())
                {
                    service.Purge(invoices);
                }
            });

            SplashHelper.CloseSplash(true);

            RefreshGrid();
        }

        /// <summary>
        /// With exactly one invoice, its current document ids are preloaded into the picker; with
        /// several, the picker starts empty. Cancelling the picker returns before any update is
        /// written.
        /// </summary>
        private async void DocumentsItemClick(object sender, ItemClickEventArgs e)
        {
            var invoices = GetSelectedInvoices().ToList();

            if (!invoices.Any()) return;

            var isSingleInvoice = invoices.Count == 1;

            using (var transactionService = ServiceFactory.Create<TransactionService>())
            {
                IEnumerable<int> documentIds = isSingleInvoice
                    ? await Task.Run(() => transactionService.GetTransactionDocuments(invoices.First().Id).Select(x => x.Id))
                    : Enumerable.Empty<int>();

                // The splashes and the picker dialog in this handler are owned by ParentForm, not
                // by this form.
                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);

                using (var documentPicker = new DocumentPickerForm())
                {
                    await documentPicker.LoadDataByIds(documentIds);

                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(documentPicker, ParentForm);

                    if (documentPicker.DialogResult != DialogResult.OK) return;

                    // Replaces the preloaded ids with the picker's final selection; ToList fixes
                    // the set before the using block disposes the picker.
                    documentIds = documentPicker.GetAllPickerIds().ToList();
                }

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394908), false, false, ParentFormState.Locked);

                // One invoice goes through UpdateDocumentFromTransaction with the picked ids.
                // Several invoices go through AddDocumentToTransaction with the picked ids and
                // every selected invoice id.
                if (isSingleInvoice)
                {
                    await Task.Run(() => transactionService.UpdateDocumentFromTransaction(documentIds.ToList(), invoices.First().Id));
                }
                else
                {
                    await Task.Run(() => transactionService.AddDocumentToTransaction(documentIds.ToList(), invoices.Select(x => x.Id).ToList()));
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Follows the same pattern as DocumentsItemClick, with cases instead of documents: preload
        /// for a single invoice, return on cancel, then update one invoice or add to many.
        /// </summary>
        private async void CasesItemClick(object sender, ItemClickEventArgs e)
        {
            var invoices = GetSelectedInvoices().ToList();

            if (!invoices.Any()) return;

            var isSingleInvoice = invoices.Count == 1;

            using (var transactionService = ServiceFactory.Create<TransactionService>())
            {
                IEnumerable<int> caseIds = isSingleInvoice
                    ? await Task.Run(() => transactionService.GetTransactionCases(invoices.First().Id).Select(x => x.Id))
                    : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);

                using (var caseGrid = await CaseGridForm.CreateAsync(caseIds))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(caseGrid, ParentForm);

                    if (caseGrid.DialogResult != DialogResult.OK) return;

                    caseIds = caseGrid.GetCaseIds().ToList();
                }

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406726), false, false, ParentFormState.Locked);

                if (isSingleInvoice)
                {
                    await Task.Run(() => transactionService.UpdateCasesFromTransaction(caseIds.ToList(), invoices.First().Id));
                }
                else
                {
                    await Task.Run(() => transactionService.AddCasesToTransaction(caseIds.ToList(), invoices.Select(x => x.Id).ToList()));
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Radio items map to half-open date bands relative to today at midnight, with from
        /// inclusive and to exclusive. Index 0 covers 60 to 30 days ago, index 1 covers 90 to 60,
        /// and index 2 covers everything older than 90. For example, an invoice dated exactly 60
        /// days ago at midnight falls in index 1, not index 0. Index 3, the null-valued item, and
        /// no selection leave from null and clear the column filter. Invoices newer than 30 days
        /// appear only with the filter cleared.
        /// </summary>
        private void DaysRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            var view = reportGrid.MainGridView;

            // Resolves the DTO property path of Date so that the grid column and the filter
            // operand both use the same field name.
            var dateField = ExpressionHelper.GetExpressionPath<InvoiceCollectionLetterDTO, DateTime>(x => x.Date);
            var dateColumn = view.Columns[dateField];

            var thirtyDaysAgo = DateTime.Today.Subtract(new TimeSpan(ThirtyDays, 0, 0, 0));
            var sixtyDaysAgo = DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0));
            var ninetyDaysAgo = DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0));

            DateTime? from = null;
            DateTime? to = null;

            switch (daysRadioGroup.SelectedIndex)
            {
                case 0:
                    from = sixtyDaysAgo;
                    to = thirtyDaysAgo;
                    break;
                case 1:
                    from = ninetyDaysAgo;
                    to = sixtyDaysAgo;
                    break;
                case 2:
                    // DateTimeSqlRange.MinValue is used as the lower bound for the oldest band.
                    from = DateTimeSqlRange.MinValue;
                    to = ninetyDaysAgo;
                    break;
            }

            if (!from.HasValue)
            {
                dateColumn.ClearFilter();
                return;
            }

            // Builds Date >= from AND Date < to as a DevExpress criteria operator, then sets it as
            // the Date column's filter.
            var criteria = new OperandProperty(dateField) >= new OperandValue(from) & new OperandProperty(dateField) < new OperandValue(to);

            dateColumn.FilterInfo = new ColumnFilterInfo(criteria);
        }

        /// <summary>
        /// Registered as the grid's data-changed callback. It returns silently when nothing is
        /// selected. Otherwise it builds the collection-letter printout as a PDF for the selected
        /// invoice ids, passing on the grid's parameters, shows it modally, and then rebuilds the
        /// summary.
        /// </summary>
        private void PrintCollectionLetters(Dictionary<string, object> parameters)
        {
            var invoices = GetSelectedInvoices().ToList();

            if (!invoices.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            var invoiceIds = invoices.Select(x => x.Id);

            var report = ReportFactory.Instance.CreateReport<int>(invoiceIds, ReportTypeEnum.InvoiceCollectionLetterPrintOut, ReportFormat.Pdf, null, null, parameters);

            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(report, this);

            RefreshGrid();
        }

        /// <summary>
        /// components holds toolTipController; the remaining controls are disposed through the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Declaration
        /// <summary>
        /// Designer-style setup of inherited panels and the added controls, wrapped in
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout pairs. The order of the four radio
        /// items fixes the indexes that DaysRadioGroup_SelectedIndexChanged switches on. Item
        /// values 30, 60 and 90 label the bands, but index 0 filters the 30–60 day range rather
        /// than the last 30 days.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            daysRadioGroup = new RadioGroup();
            unsentBarButtonItem = new BarButtonItem();
            markUnsentBarButtonItem = new BarButtonItem();
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)daysRadioGroup.Properties).BeginInit();
            SuspendLayout();
            topPanel.Location = new System.Drawing.Point(0, 2);
            topPanel.Size = new System.Drawing.Size(1107, 0);
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Controls.Add(daysRadioGroup);
            gridPanel.Location = new System.Drawing.Point(0, 2);
            gridPanel.Size = new System.Drawing.Size(1107, 634);
            gridPanel.Controls.SetChildIndex(reportGrid, 0);
            gridPanel.Controls.SetChildIndex(daysRadioGroup, 0);
            rightPanel.Location = new System.Drawing.Point(1018, 0);
            rightPanel.Size = new System.Drawing.Size(89, 0);
            toolbarPanel.Size = new System.Drawing.Size(89, 171);
            statusPanel.Location = new System.Drawing.Point(0, 171);
            statusPanel.Size = new System.Drawing.Size(89, 0);
            statusSwitcher.Size = new System.Drawing.Size(73, 0);
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            reportGrid.ShowRowIndicator = true;
            reportGrid.AllowEditing = true;
            reportGrid.Size = new System.Drawing.Size(1107, 630);
            reportGrid.AutoRefresh = true;
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1107, 2);
            openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            openFileDialog.Title = ResourceStrings.GetString2(162961);
            daysRadioGroup.Location = new System.Drawing.Point(841, 5);
            daysRadioGroup.Name = ResourceStrings.GetString2(324138);
            daysRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            daysRadioGroup.Properties.ColumnIndent = 15;
            daysRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ThirtyDays, ResourceStrings.GetString2(324179)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(60, ResourceStrings.GetString2(324194)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(90, ResourceStrings.GetString2(324209)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(6093))});
            daysRadioGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            daysRadioGroup.Size = new System.Drawing.Size(266, 26);
            daysRadioGroup.TabIndex = 42;
            daysRadioGroup.SelectedIndexChanged += DaysRadioGroup_SelectedIndexChanged;
            unsentBarButtonItem.Caption = ResourceStrings.GetString2(166764);
            unsentBarButtonItem.Id = 49;
            unsentBarButtonItem.ImageOptions.Image = LIS.Properties.Resources.Unsent;
            unsentBarButtonItem.Name = ResourceStrings.GetString2(166793);
            unsentBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            markUnsentBarButtonItem.Caption = ResourceStrings.GetString2(166764);
            markUnsentBarButtonItem.Id = 49;
            markUnsentBarButtonItem.ImageOptions.Image = LIS.Properties.Resources.Unsent;
            markUnsentBarButtonItem.Name = ResourceStrings.GetString2(104289);
            markUnsentBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1107, 636);
            MaximumSize = new System.Drawing.Size(1141, 3000);
            MinimumSize = new System.Drawing.Size(1141, 698);
            Name = ResourceStrings.GetString2(324224);
            Text = ResourceStrings.GetString2(324279);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)daysRadioGroup.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Loads every invoice DTO through a short-lived service, disposed before returning; it is
        /// used only as the fallback in TransactionSummaryItemClick.
        /// </summary>
        private List<InvoiceCollectionLetterDTO> GetAllInvoices()
        {
            using (var service = ServiceFactory.Create<InvoiceCollectionLetterService>())
            {
                return service.GetAllInvoiceCollectionLetter().ToList();
            }
        }

        /// <summary>
        /// Maps selected row handles to DTOs. Rows still loading from the feedback source arrive as
        /// NotLoadedObject and are skipped. Loaded rows are thread-safe proxies, and the DTO is
        /// read from OriginalRow. The result is materialised, so callers can enumerate it more than
        /// once.
        /// </summary>
        private IEnumerable<InvoiceCollectionLetterDTO> GetSelectedInvoices()
        {
            var view = reportGrid.MainGridView;
            var invoices = view.GetSelectedRows()
                .Select(rowHandle => view.GetRow(rowHandle))
                .Where(row => !(row is NotLoadedObject))
                .Select(row => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as InvoiceCollectionLetterDTO)
                .ToList();

            return invoices;
        }

        /// <summary>
        /// Used after every data-changing action; it rebuilds the grid summary through reportGrid.
        /// </summary>
        private void RefreshGrid()
        {
            reportGrid.RebuildGridSummary();
        }

        /// <summary>
        /// Uses the grid's SelectedRowCount for the count rules and the unwrapped DTOs for the
        /// status rule. Names passed to ApplyItemAvailability are the same resource keys used as
        /// bar item Names in InitializeGrid.
        /// </summary>
        private void UpdateBarItems()
        {
            var hasSelection = reportGrid.SelectedRowCount > 0;
            var hasSingleSelection = reportGrid.SelectedRowCount == 1;

            var selectedInvoices = GetSelectedInvoices();
            var hasOpenInvoice = selectedInvoices.Any(x => x.Status == BillingInvoiceStatus.Open || x.Status == BillingInvoiceStatus.Sent || x.Status == BillingInvoiceStatus.PartiallyPaid);

            // Items that act on one invoice (edit, billing trail, edit order) need exactly one
            // selected row.
            Grid.ApplyItemAvailability(hasSingleSelection, new[] { ResourceStrings.GetString2(162639), ResourceStrings.GetString2(273831), ResourceStrings.GetString2(216978) });
            // Mark unsent, edit patient, documents, cases and transaction summary need at least
            // one selected row.
            Grid.ApplyItemAvailability(hasSelection, new[] { ResourceStrings.GetString2(324078), ResourceStrings.GetString2(162602), ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009), ResourceStrings.GetString2(274221) });
            // Purge also needs at least one selected invoice whose status is Open, Sent or
            // PartiallyPaid. For example, a selection in which every invoice has a status outside
            // those three leaves Purge disabled.
            Grid.ApplyItemAvailability(hasSelection && hasOpenInvoice, new[] { ResourceStrings.GetString2(324113) });
        }
    }
}
