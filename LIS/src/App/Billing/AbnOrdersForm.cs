/*
 * Shows orders together with their ABN state in a grid and lets the user act on the selected rows:
 * edit an order, change the ABN state to sent, signed or missing, attach documents, open linked
 * cases, and print ABN documents. The constructor resolves the provider service, stores the sort
 * flag and optional filter, and then ConfigureGrid builds the query, columns, menu items and sort
 * order. The state-change handlers show a splash, disable a menu item, run the service update on a
 * background task, and then close the splash, re-enable the item and rebuild the grid summary.
 * UpdateBarItemsState sets which menu items are enabled from the loaded selected rows, and it runs
 * whenever the grid raises PrintRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;


namespace App.Billing {
    /// <summary>
    /// Represents a form that displays a grid with the ABN state of orders.
    /// </summary>
    [Area(typeof(LocaleEntry31))]
    internal class AbnOrdersForm : GridForm {

        /// <summary>
        /// Created the first time an order is edited and then reused for every later edit on this
        /// form.
        /// </summary>
        private OrderRequisitionForm2 orderForm;
        /// <summary>
        /// Resolved in the constructor and used to create the AbnService and DocumentService
        /// instances; it stays unset when the form is opened in the designer.
        /// </summary>
        private readonly IProviderService providerService;
        /// <summary>
        /// When true, ConfigureGrid passes a CASE expression that ranks rows with a Missing ABN
        /// status to SortBy; when false it passes an empty string.
        /// </summary>
        private readonly bool sortMissingFirst;
        /// <summary>
        /// When non-null, this is applied with Where to the order query before the grid binds to
        /// it.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<Order, bool>> orderFilter;

        /// <summary>
        /// Caption shared by the splash screens shown while printing and while changing ABN states.
        /// </summary>
        private const string LoadingReportCaption = "Loading report...";

        // Bar Item Names for Grid Menu
        private const string EditItemName = "barButtonItemEdit";
        /// <summary>
        /// These names tie each item added in ConfigureGrid to the ApplyItemAvailability calls that
        /// enable or disable it, so a name must stay identical in both places.
        /// </summary>
        private const string MarkSentItemName = "barItemMarkSent";
        private const string MarkSignedItemName = "barButtonItemMarkSigned";
        private const string MarkUnsentItemName = "barButtonItemMarkUnsent";
        private const string MoreOptionsItemName = "barSubItemMoreOptions";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";

        /// <summary>
        /// Disposed in Dispose when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its default extension and title are set in InitializeComponent.
        /// </summary>
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbnOrdersForm"/> class.
        /// </summary>
        /// <param name="sortMissingFirst">
        /// Indicates whether orders with a missing ABN are sorted first.
        /// </param>
        /// <param name="orderFilter">
        /// Optional filter to apply when loading orders.
        /// </param>
        public AbnOrdersForm(
            bool sortMissingFirst = true,
            System.Linq.Expressions.Expression<Func<Order, bool>> orderFilter = null)
        {
            // Runs first so the panels and reportGrid exist before ConfigureGrid configures them.
            InitializeComponent();

            // In the designer the method returns here, so no service is resolved and the grid gets
            // no query, columns or menu.
            if (DesignMode)
            {
                return;
            }

            // Resolve services.
            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            // The flag and filter must be stored before RegisterEvents, because ConfigureGrid
            // reads both when it builds the query and the sort.
            this.sortMissingFirst = sortMissingFirst;
            this.orderFilter = orderFilter;
            RegisterEvents();
        }

        /// <summary>
        /// Delegates entirely to ConfigureGrid; the grid's events and callbacks are wired there.
        /// </summary>
        private void RegisterEvents()
        {
            // Register grid mapping and loading events.
            ConfigureGrid();

        }

        /// <summary>
        /// Builds the order query, maps it to OrderAbnDTO through the service's projection in
        /// feedback mode, defines the columns and the menu tree, and then hooks the data-changed
        /// callback and the PrintRequested event.
        /// </summary>
        private void ConfigureGrid()
        {
            // Determine the base query for orders.
            var abnService = providerService.Create<AbnService>();
            // With a filter, only orders matching it are bound; otherwise every order returned by
            // GetAllOrders is shown.
            var orders = orderFilter != null
                ? abnService.GetAllOrders().Where(orderFilter)
                : abnService.GetAllOrders();

            // Sort expression that ranks orders by their ABN status.
            var statusColumn = ExpressionHelper.GetExpressionPath<OrderAbnDTO, ABNStatus>(order => order.AbnStatus);

            // The status path goes into {0} and the enum name of ABNStatus.Missing into {1}; if
            // the path were "AbnStatus", the result would read "case when AbnStatus = 'Missing'
            // THEN 2".
            var sortExpression = sortMissingFirst
                ? string.Format(@"
                case when {0} = '{1}' THEN 2", statusColumn, ABNStatus.Missing)
                : string.Empty;

            // Register grid mapping.
            this.LoadGrid<Order, OrderAbnDTO>(
                query => query,
                editor => editor
                    .SetShowStatus(false)
                    .OnQueryBuilt(grid => grid
                        .BindRows(orders, abnService.ProjectionOrder(), GridDataSourceType.FeedBack)
                        .ConfigureColumn(order => order.Code, column =>
                            column.WithCaption("Code")
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                                .WithWidth(100),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.LastName, column =>
                            column.WithCaption("Last name")
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                                .WithWidth(100),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.FirstName, column =>
                            column.WithCaption("First name")
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                                .WithWidth(100),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.ClientName, column =>
                            column.WithCaption("Full name"),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.TestsDisplay, column =>
                            column.WithCaption("Tests")
                                .WithAllowSort(false)
                                .WithAllowFilter(false)
                                .WithAutoFilter(false),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.Status, column =>
                            column.WithCaption("Status")
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                                .WithAutoFilter(false),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.BillingStatus, column =>
                            column.WithCaption("Billing")
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                                .WithAutoFilter(false),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(order => order.AbnStatus, column =>
                            column.WithCaption("ABN status")
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = EditItemName,
                            Caption = "Edit",
                            Image = Resources.edit_oclimg16,
                            ClickEvent = EditOrder_Click
                        })
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = MarkSentItemName,
                            Caption = "Mark sent",
                            Image = Resources.Sent,
                            ClickEvent = MarkSent_Click
                        })
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = MarkSignedItemName,
                            Caption = "Mark signed",
                            Image = Resources.signature,
                            ClickEvent = MarkSigned_Click
                        })
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = MarkUnsentItemName,
                            Caption = "Mark unsent",
                            Image = Resources.Unsent,
                            ClickEvent = MarkUnsent_Click
                        })
                        .AddBarItemTree(new LISBarItem
                        {
                            Name = MoreOptionsItemName,
                            Caption = "More options",
                            Children = new List<LISBarItem>
                            {
                                new LISBarItem
                                {
                                    // Documents and Cases sit under the More options submenu, and
                                    // UpdateBarItemsState enables both whenever any row is
                                    // selected.
                                    Name = DocumentsItemName,
                                    Caption = "Documents",
                                    Image = Resources.Attachment,
                                    ClickEvent = Documents_Click
                                },
                                new LISBarItem
                                {
                                    Name = CasesItemName,
                                    Caption = "Cases",
                                    Image = Resources.Cases,
                                    ClickEvent = Cases_Click
                                }
                            }
                        })
                        .SortBy(statusColumn, sortExpression)),
                null, true, true);

            // With this callback, PrintAbnDocuments receives the grid's parameter dictionary when
            // the grid reports a data change.
            reportGrid.AddDataChangedCallback(PrintAbnDocuments);
            // Overrides the true value set in InitializeComponent; the handlers below refresh
            // explicitly through RefreshGrid instead.
            reportGrid.AutoRefresh = false;
            // The PrintRequested event is used to recompute which menu items are enabled for the
            // current selection.
            reportGrid.PrintRequested += ReportGrid_PrintRequested;
        }

        /// <summary>
        /// Builds a PDF ABN report for the ids of the loaded selected orders and shows it as a
        /// modal dialog. It returns early when nothing loaded is selected, which happens before the
        /// splash opens, so no splash is left open.
        /// </summary>
        private void PrintAbnDocuments(Dictionary<string, object> parameters)
        {
            // Gather selected order DTOs.
            var selectedOrders = GetSelectedOrders().ToList();
            if (!selectedOrders.Any())
            {
                return;
            }

            // Locks the parent form while the report is being built.
            SplashHelper.ShowSplashForm(this, true, true,
                LoadingReportCaption,
                "Please wait...",
                false, false,
                ParentFormState.Locked);

            // Collect the ids of the selected orders.
            var orderIds = selectedOrders.Select(order => order.Id)
                .ToArray();

            // The grid's parameter dictionary is passed to the report unchanged, along with the
            // ABN document type and PDF format.
            var reportForm = ReportFactory.Instance.CreateReport<int>(
                orderIds,
                ReportTypeEnum.AbnDocument,
                ReportFormat.Pdf,
                null,
                null,
                parameters);

            // The splash is closed before the modal report is shown, so it does not stay over the
            // dialog.
            SplashHelper.CloseSplash(true);

            // Show the report.
            WinFormsHelpers.ShowDialogTracked(reportForm, this);
        }

        /// <summary>
        /// Returns the loaded order DTOs of the selected grid rows.
        /// </summary>
        private IEnumerable<OrderAbnDTO> GetSelectedOrders()
        {
            // Rows still being fetched in feedback mode appear as NotLoadedObject and are skipped.
            // Each remaining row is a cross-thread proxy whose OriginalRow holds the DTO. For
            // example, with three rows selected and one still loading, two entries are returned. A
            // row that is not an OrderAbnDTO becomes null through the as cast, and ToList fixes
            // the result at the moment of the call.
            var view =
                reportGrid.MainGridView;
            var rows =
                view.GetSelectedRows().Select(rowHandle => view.GetRow(rowHandle));

            return rows.Where(row => !(row is NotLoadedObject))
                        .Select(row =>
                        {
                            var proxy =
                                (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                            return proxy?.OriginalRow as OrderAbnDTO;
                        })
                        .ToList();
        }
        
        /// <summary>
        /// Re-evaluates menu availability whenever the grid raises PrintRequested.
        /// </summary>
        private void ReportGrid_PrintRequested(object sender, SelectedRowsEventArgs e)
        {
            UpdateBarItemsState();
        }

        /// <summary>
        /// Opens the selected order for editing.
        /// </summary>
        private async void EditOrder_Click(object sender, ItemClickEventArgs e)
        {
            // Without a single selected id there is no order to open, so the click does nothing.
            if (SelectedId == null)
            {
                return;
            }

            if (orderForm == null)
            {
                orderForm = new OrderRequisitionForm2();
            }
            // Awaits the edit form so the grid summary is rebuilt only after the form returns.
            await orderForm.ShowOrder(this, OrderEditSource.Default, SelectedId.Value, true);
            RefreshGrid();
        }

        /// <summary>
        /// Attaches the chosen documents to the selected orders and marks their ABN as signed.
        /// </summary>
        private async void MarkSigned_Click(object sender, ItemClickEventArgs e)
        {
            // The splash goes up and the Mark signed item is disabled before the document picker
            // opens, and both are reverted at the end even when nothing is selected or the picker
            // is cancelled.
            SplashHelper.ShowSplashForm(this, true, true,
                LoadingReportCaption,
                Resources.MarkABNSigned,
                false, false,
                ParentFormState.Locked);
            reportGrid.ApplyItemAvailability(false, new[] { MarkSignedItemName });

            var orderIds = reportGrid.SelectedRowHandles
                .ToList();

            if (orderIds.Any())
            {
                // Stays null if the picker is cancelled, and in that case the ABN status is left
                // unchanged.
                List<int> documentIds = null;

                // Show a dialog for a signed recived ABN document
                using (var picker = new DocumentPickerForm())
                {
                    WinFormsHelpers.ShowDialogTracked(picker, this);
                    if (picker.DialogResult == DialogResult.OK)
                    {
                        documentIds = picker.GetAllPickerIds().ToList();
                    }
                }

                // Documents are attached first and the status is set to Signed only afterwards.
                // When the picker returns no ids, neither step runs.
                if (documentIds != null && documentIds.Any())
                {
                    using (var documentService = providerService.Create<DocumentService>())
                    {
                        // The attachment runs on a thread-pool task so the UI stays responsive;
                        // because the await sits inside the using block, the service is disposed
                        // only after the task finishes.
                        await Task.Run(() =>
                        {
                            documentService.AddOrderDocuments(
                                orderIds,
                                documentIds.ToList());
                        });
                    }

                    // Creates and disposes its own AbnService inside the background task, separate
                    // from the document service above.
                    await Task.Run(() =>
                    {
                        using (var abnService = providerService.Create<AbnService>())
                        {
                            abnService.UpdateOrderAbnStatus(
                                orderIds, ABNStatus.Signed);
                        }
                    });
                }
            }

            // Runs on every path that reaches this point, including an empty selection, so the
            // splash is closed and the item re-enabled.
            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { MarkSignedItemName });
            RefreshGrid();
        }

        /// <summary>
        /// Marks the ABN of the selected orders as sent.
        /// </summary>
        private async void MarkSent_Click(object sender, ItemClickEventArgs e)
        {
            // Same sequence as Mark signed but without a picker: the selected values from
            // SelectedRowHandles go straight to UpdateOrderAbnStatus with Sent.
            SplashHelper.ShowSplashForm(this, true, true,
                LoadingReportCaption,
                Resources.MarkABNSent,
                false, false,
                ParentFormState.Locked);
            // During this update the Mark signed item is the one disabled, and it is re-enabled
            // below.
            reportGrid.ApplyItemAvailability(false, new[] { MarkSignedItemName });

            var orderIds = reportGrid.SelectedRowHandles
                .ToList();

            if (orderIds.Any())
            {
                // The status update runs on a background task and is skipped entirely when nothing
                // is selected.
                await Task.Run(() =>
                {
                    using (var abnService = providerService.Create<AbnService>())
                    {
                        abnService.UpdateOrderAbnStatus(
                            orderIds, ABNStatus.Sent);
                    }
                });
            }

            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { MarkSignedItemName });
            RefreshGrid();
        }

        /// <summary>
        /// Marks the ABN of the selected orders as missing again.
        /// </summary>
        private async void MarkUnsent_Click(object sender, ItemClickEventArgs e)
        {
            // Sets the ABN status of the selected rows back to Missing, disabling the Mark unsent
            // item while the update runs.
            SplashHelper.ShowSplashForm(this, true, true,
                LoadingReportCaption,
                Resources.MarkABNUnsent,
                false, false,
                ParentFormState.Locked);
            reportGrid.ApplyItemAvailability(false, new[] { MarkUnsentItemName });

            var orderIds = reportGrid.SelectedRowHandles
                .ToList();

            if (orderIds.Any())
            {
                // The AbnService is created and disposed inside the task, so its lifetime matches
                // the update.
                await Task.Run(() =>
                {
                    using (var abnService = providerService.Create<AbnService>())
                    {
                        abnService.UpdateOrderAbnStatus(
                            orderIds, ABNStatus.Missing);
                    }
                });
            }

            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { MarkUnsentItemName });
            RefreshGrid();
        }

        /// <summary>
        /// Opens the document selection for the selected rows; it runs synchronously and returns
        /// early on an empty selection.
        /// </summary>
        private void Documents_Click(object sender, ItemClickEventArgs e)
        {
            var orderIds = reportGrid.SelectedRowHandles
                .ToList();

            if (!orderIds.Any())
            {
                return;
            }

            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);
        }

        /// <summary>
        /// Asynchronously opens the cases linked to the selected orders.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Item click event arguments.</param>
        private async void Cases_Click(object sender, ItemClickEventArgs e)
        {
            // Passes the selected values as an array to the case-linking helper and awaits it; it
            // does nothing on an empty selection.
            var orderIds = reportGrid.SelectedRowHandles
                .ToList();

            if (!orderIds.Any())
            {
                return;
            }

            await CaseLinkHelpers.LinkOrderCasesAsync(this, orderIds.ToArray());
        }

        /// <summary>
        /// All handlers update the grid after a change through RebuildGridSummary.
        /// </summary>
        private void RefreshGrid() {
            reportGrid.RebuildGridSummary();
        }

        /// <summary>
        /// Enables or disables bar buttons based on the current selection.
        /// "Edit" is enabled only when exactly one row is selected.
        /// </summary>
        private void UpdateBarItemsState()
        {
            // Edit requires exactly one selected row, while Documents and Cases require at least
            // one.
            var anySelected = reportGrid.SelectedRowCount > 0;
            var singleSelected = reportGrid.SelectedRowCount == 1;

            // Retrieve the loaded selected orders.
            var view =
                reportGrid.MainGridView;
            var rows =
                view.GetSelectedRows().Select(rowHandle => view.GetRow(rowHandle));
            // Uses the same unwrapping as GetSelectedOrders, so rows still loading take no part in
            // the status checks.
            var selectedOrders = rows.Where(row => !(row is NotLoadedObject))
                                        .Select(row =>
                                        {
                                            var proxy =
                                                (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                                            return proxy?.OriginalRow as OrderAbnDTO;
                                        })
                                        .ToList();
            // Each mark action is disabled if any selected row already has its target status. For
            // example, with one Missing row and one Sent row selected: Mark unsent and Mark sent
            // are disabled, Mark signed is enabled, Edit is disabled because two rows are
            // selected, and Documents and Cases are enabled.
            var anyUnsent =
                selectedOrders.Any(order =>
                    order.AbnStatus == ABNStatus.Missing);

            var anySent =
                selectedOrders.Any(order =>
                    order.AbnStatus == ABNStatus.Sent);

            var anySigned =
                selectedOrders.Any(order =>
                    order.AbnStatus == ABNStatus.Signed);

            Grid.ApplyItemAvailability(
                singleSelected,
                new[] { EditItemName }
            );

            Grid.ApplyItemAvailability(
                anySelected,
                new[] { DocumentsItemName,
                CasesItemName }
            );
            // "Mark unsent" unless an unsent row is selected.
            Grid.ApplyItemAvailability(
                 anySelected && !anyUnsent,
                new[] { MarkUnsentItemName }
            );

            // "Mark sent" unless a sent row is selected.
            Grid.ApplyItemAvailability(
                 anySelected && !anySent,
                new[] { MarkSentItemName }
            );

            // "Mark signed" unless a signed row is selected.
            Grid.ApplyItemAvailability(
                 anySelected && !anySigned,
                new[] { MarkSignedItemName }
            );
        }

        
        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the inherited panels, the grid and the file dialog. The AutoRefresh
        /// = true set here is overwritten by ConfigureGrid when the form is created outside the
        /// designer.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AbnOrdersForm));
            this.openFileDialog = new OpenFileDialog();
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
            this.gridPanel.Location = new Point(0, 2);
            this.gridPanel.Size = new Size(1107, 634);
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
            this.openFileDialog.DefaultExt = "rtf";
            this.openFileDialog.Title = "Select existing document to upload";
            //
            // AbnOrdersForm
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
            this.IconOptions.Icon = (Icon)resources.GetObject("AbnOrdersForm.IconOptions.Icon");
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(1141, 3000);
            this.MinimumSize = new Size(1141, 698);
            this.Name = "AbnOrdersForm";
            this.Text = "ABNs";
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
            this.ResumeLayout(false);
        }
    }
}
