/*
 * Shows a grid of transmissions, optionally narrowed by a client filter, and lets the user open
 * the orders linked to the selected rows. LoadGridData builds the grid, its date-range filters,
 * its columns and two toolbar items. UpdateButtonStates shows those items only while rows are
 * selected. OnOpenOrdersClick fetches order ids and then order rows off the UI thread and shows
 * them in a modal InspectionGridForm, whose refresh and resend events are handled by
 * RefreshOrdersAsync and EditOrdersAsync. A splash form locks the window during each slow step and
 * is closed on every exit path, including failures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.Forms.Pickers.Enum;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    [Area(typeof(ResourceEntry15))]
    internal class TransmissionLogForm3 : TransmissionLogForm2
    {
        private static readonly Expression<Func<vwTransmissions, bool>> ExcludedItemTypeFilter =
            transmission => transmission.TransmissionItemType != TransmissionItemsType.Withdrawal;

        /// <summary>
        /// Names of the two toolbar items added in LoadGridData; UpdateButtonStates refers to the
        /// items by these same strings, so renaming one side alone breaks the show/hide logic.
        /// </summary>
        protected const string DestinationBarItemName = "barButtonItemDestination";
        protected const string OrdersBarItemName = "barButtonItemOrders";

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// A null filter shows every transmission (TransmissionLogForm2); the layout of this log follows.
        /// </summary>
        public TransmissionLogForm3(Expression<Func<vwTransmissions, bool>> filter)
            : base(filter)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call creates a new TransmissionServices instance, rebuilds the transmission query
        /// and reconfigures the grid from scratch.
        /// </summary>
        protected override void LoadGridData()
        {
            Services = ProviderService.Create<TransmissionServices>();

            // When ClientFilter is null, every row from GetViewTransmissionAll is used; otherwise
            // the predicate is applied to the query before it reaches the grid.
            IQueryable<vwTransmissions> transmissions = ClientFilter != null
                ? Services.GetViewTransmissionAll().Where(ClientFilter)
                : Services.GetViewTransmissionAll();

            // Registers the TransmissionStatus enum with DevExpress filtering so that filter
            // criteria can handle its values; this happens before the grid and its filters are
            // built.
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(TransmissionStatus));

            // Each date-range editor value is converted to UTC before filtering, and an empty
            // editor falls back to DateTimeSqlRange.MinValue. The date columns convert back with
            // ToLocalTime for display, and a null last-send date shows as an empty string. Rows
            // are grouped by destination, and Unrecoverable rows are drawn in red. The two bar
            // items get the constant names and click handlers used elsewhere in this class.
            LoadGrid<vwTransmissions, TransmissionlogDTO>(query => query, editor => editor
                    .BindRange(d => d.CreationDate, CreationDateRange.StartEditor, CreationDateRange.EndEditor,
                        selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue, "", "")
                    .BindRange(d => d.LastSendAttemptDate.Value, LastSendDateRange.StartEditor, LastSendDateRange.EndEditor,
                        selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue, "", "")
                    .AddPredicate(GetClientFilterExpression)
                    .SetShowStatus(false)
                    .OnClosed(() => RaiseFilterChanged())
                    .OnQueryBuilt(grid => grid
                        .BindRows(transmissions, Services.GetAll(), GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .SetGroupBy(d => d.DestinationValue)

                        .ConfigureColumn(d => d.Scope,
                            column => column.WithCaption("Ambito").WithWidth(120).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, scope => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(scope, true), null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.DestinationValue,
                            column => column.WithCaption("Destinazione").WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill),
                            null, null, null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.CreationDate,
                            column => column.WithCaption("Data creazione").WithWidth(120).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, date => date.ToLocalTime().ToString("dd/MM/yyyy HH:mm"), null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.LastSendAttemptDate,
                            column => column.WithCaption("Ultimo invio").WithWidth(120).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, date => date?.ToLocalTime().ToString("dd/MM/yyyy HH:mm") ?? string.Empty, null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.Pages,
                            column => column.WithCaption("Pagine").WithWidth(50).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.Status,
                            column => column.WithCaption("Stato").WithWidth(100).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowFilter(false),
                            null, status => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true), null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.ExtendedStatus,
                            column => column.WithCaption("Stato esteso").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.ColumnHeader),
                            null, text => text.ToUpper(), null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.RetryCount,
                            column => column.WithCaption("Tentativi").WithWidth(50).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)

                        .ConfigureColumn(d => d.Active,
                            column => column.WithVisible(false),
                            null, null, null, false, Priority2.None, null, false)

                        .HighlightRows(transmissionLogDto => transmissionLogDto.Status == TransmissionStatus.Unrecoverable, transmissionLogDto => Color.Red)

                        .AddBarItemTree(new LISBarItem
                        {
                            Name = DestinationBarItemName,
                            Caption = "Destinazione", Image = LIS.Properties.Resources.Destination_img16,
                            ClickEvent = OnEditDestinationsItemClick
                        })

                        .AddBarItemTree(new LISBarItem
                        {
                            Name = OrdersBarItemName,
                            Caption = "Ordini", Image = LIS.Properties.Resources.findEditOrder_img91,
                            ClickEvent = OnOpenOrdersClick
                        })),
                null, false, true);

            // Content is reloaded only after the grid has been fully configured, so the reload
            // uses the new query and columns.
            Content.Reload();
            reportGrid.SuppressEvents = true;
            reportGrid.PrintRequested += OnGridRefreshRequested;

            StatusFilter.SelectedIndex = 5;

            // Called at the end of loading so the Destination and Orders items start in the state
            // that matches the current selection.
            UpdateButtonStates();
        }

        /// <summary>
        /// This is an async void event handler, so an exception rethrown below is not returned to a
        /// caller. It surfaces through the UI synchronization context.
        /// </summary>
        protected async void OnOpenOrdersClick(object sender, ItemClickEventArgs e)
        {
            List<TransmissionlogDTO> transmissions = GetSelectedTransmissions().ToList();
            // Returns before any splash is shown when no rows are selected.
            if (!transmissions.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Attendere", "Operazione in corso, non chiudere il programma", false, false,
                DevExpress.XtraSplashScreen.ParentFormState.Locked);

            // Both services stay in scope until the inspection dialog closes, because the dialog
            // is shown inside these using blocks.
            using (TransmissionService service = ProviderService.Create<TransmissionService>())
            using (OrderService orderService = ProviderService.Create<OrderService>())
            {
                List<int> orderIds;
                List<OrderSearchDTO> orderSearches;
                try
                {
                    // ToList runs inside Task.Run, so the query is enumerated on a pool thread
                    // rather than the UI thread.
                    orderIds = await Task.Run(() => service.GetOrderIds(transmissions.Select(d => d.Id)).ToList());
                    if (!orderIds.Any())
                    {
                        // When the transmissions have no orders, the splash is closed and no
                        // dialog is opened.
                        SplashHelper.CloseSplash(true);
                        return;
                    }

                    orderSearches = await Task.Run(() => orderService.GetById(orderIds).ToList());
                }
                catch
                {
                    // Closes the splash before rethrowing so the parent form is not left locked by
                    // a failed lookup.
                    SplashHelper.CloseSplash(true);
                    throw;
                }

                using (InspectionGridForm inspectionForm = new InspectionGridForm("Ordini", EditableInspectionType.Order))
                {
                    // The dialog starts with the orders loaded above as a plain list data source.
                    inspectionForm.BindToolbar<OrderSearchDTO>(grid => grid
                        .SetDataSourceWithType(GridDataSourceType.List, orderSearches)
                        .SetShowGroupPanel(true)
                        .ConfigureGrid(ConfigureOrderColumns));
                    // When the dialog asks to resend, EditOrdersAsync opens an order; when it asks
                    // to refresh, RefreshOrdersAsync reloads the same order ids.
                    inspectionForm.ResendRequested += EditOrdersAsync;
                    inspectionForm.DataSourceRefreshing += RefreshOrdersAsync;

                    // The splash is closed just before the modal dialog is shown, so it does not
                    // sit over the dialog.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(inspectionForm, this);
                }
            }
        }

        /// <summary>
        /// The columns are added in this sequence. Sorting is turned off for room/bed, tests and
        /// status, and the birth date is shown as dd/MM/yyyy.
        /// </summary>
        private static void ConfigureOrderColumns(GridColumnBuilder5<OrderSearchDTO> columns)
        {
            columns
                .AddTextColumn(d => d.Code,
                    column => column.WithCaption("Codice").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.LastName,
                    column => column.WithCaption("Cognome"),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.FirstName,
                    column => column.WithCaption("Nome"),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.BirthDate,
                    column => column.WithCaption("Data di nascita").WithDisplayFormat("dd/MM/yyyy"),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.Client,
                    column => column.WithCaption("Cliente"),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.Unit,
                    column => column.WithCaption("Reparto").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.RoomBed,
                    column => column.WithCaption("Stanza/Letto").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.DisplayTest,
                    column => column.WithCaption("Esami").WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.Status,
                    column => column.WithCaption("Stato").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)

                .AddTextColumn(d => d.BillingStatus,
                    column => column.WithCaption("Stato fatturazione").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Reloads the dialog's orders by the ids in its current list and hands the result back
        /// through e.NewDataSource.
        /// </summary>
        protected async Task RefreshOrdersAsync(object sender, DataSourceChangingArgs e)
        {
            List<OrderSearchDTO> oldOrderSearchDTOs = e.OldDataSource as List<OrderSearchDTO>;
            // If the old data source is not a List of OrderSearchDTO, or is null, nothing is
            // fetched, no splash is shown and NewDataSource is left unset.
            if (oldOrderSearchDTOs == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Attendere", "Operazione in corso, non chiudere il programma", false, false,
                DevExpress.XtraSplashScreen.ParentFormState.Locked);

            try
            {
                using (OrderService orderService = ProviderService.Create<OrderService>())
                {
                    e.NewDataSource = await Task.Run(() =>
                        orderService.GetById(oldOrderSearchDTOs.Select(old => old.Id)).ToList());
                }
            }
            finally
            {
                // The splash is closed after the new data source is set, or when GetById throws.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Only the first id is opened. An empty list makes First throw InvalidOperationException
        /// after the splash has already been shown.
        /// </summary>
        protected async Task EditOrdersAsync(object sender, List<int> ids)
        {
            // If the sender is not a Form, the owner passed to the splash and to ShowOrder is
            // null.
            SplashHelper.ShowSplashForm(sender as Form, true, true, "Attendere", "Apertura ordine in corso", false, false,
                DevExpress.XtraSplashScreen.ParentFormState.Locked);

            using (OrderRequisitionForm2 orderForm = new OrderRequisitionForm2())
            {
                // The splash is closed before ShowOrder is awaited, so it covers only the creation
                // of the order form, not the time the order is open.
                SplashHelper.CloseSplash(true);
                await orderForm.ShowOrder(sender as Form, OrderEditSource.Default, ids.First(), true);
            }
        }

        /// <summary>
        /// The base states are applied first; then both toolbar items are made visible only if at
        /// least one transmission is selected, and hidden otherwise.
        /// </summary>
        protected override void UpdateButtonStates()
        {
            base.UpdateButtonStates();

            reportGrid.CurrentDataSource.SetColumnsVisibility(GetSelectedTransmissions().Any(),
                new string[] { DestinationBarItemName, OrdersBarItemName });
        }

        /// <summary>
        /// The components container is released only on explicit disposal, and the base class is
        /// always given the chance to release its own resources.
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

        /// <summary>
        /// Sets up appearance on controls inherited from the base form. Each control is put into
        /// BeginInit or SuspendLayout before its properties change and is ended or resumed at the
        /// end, so layout runs once after all settings are applied. The grid is set to allow
        /// editing and to refresh automatically.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)StatusFilter.Properties).BeginInit();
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
            SuspendLayout();
            //
            // SearchBox
            //
            SearchBox.ShowCheckPanel = true;
            SearchBox.ShowRequiredMark = true;
            //
            // StatusFilter
            //
            StatusFilter.Properties.Appearance.BackColor = Color.White;
            StatusFilter.Properties.Appearance.Options.UseBackColor = true;
            //
            // gridPanel
            //
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            //
            // commandBar
            //
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            //
            // reportGrid
            //
            reportGrid.AllowEditing = true;
            reportGrid.AutoRefresh = true;
            //
            // HeaderPanel
            //
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            //
            // TransmissionLogForm3
            //
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1046, 545);
            Name = "TransmissionLogForm3";
            Text = "Trasmissioni";
            ((ISupportInitialize)StatusFilter.Properties).EndInit();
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
            ResumeLayout(false);
        }
    }
}
