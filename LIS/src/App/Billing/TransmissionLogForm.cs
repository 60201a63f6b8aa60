/*
 * Shows a log of transmission records in a grid, optionally narrowed by the filter given to the
 * constructor. LoadGridData builds the query from TransmissionServices, binds the creation and
 * last-send date ranges as predicates, and configures the columns. Rows in ProcessError status are
 * highlighted red, and two toolbar items are added for destinations and requisitions.
 * UpdateButtonStates shows those items only while a transmission is selected. The requisitions
 * item looks up the requisitions behind the selected transmissions and lists them in an
 * InspectionGridForm, whose refresh and resend events are handled by RefreshRequisitionsAsync and
 * ProcessRequisitionsAsync.
 */
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Pickers.Enum;
using LIS.Properties;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry15))]
    internal class TransmissionLogForm : TransmissionLogForm2
    {
        #region Static & Constant Definitions
        /// <summary>
        /// Matches views whose item type equals TransmissionItemsType.Feedback, with both sides
        /// cast to int? before they are compared.
        /// </summary>
        private static readonly Expression<Func<vwTransmissions, bool>> _mapToListTransmissionFeedback = p => ((int?)p.TransmissionItemType == (int?)TransmissionItemsType.Feedback);
        #endregion Static & Constant Definitions

        /// <summary>
        /// These names identify the bar items added in LoadGridData and are passed again to
        /// SetColumnsVisibility in UpdateButtonStates, so renaming one requires changing it in both
        /// places.
        /// </summary>
        protected const string DestinationBarItemName = "barButtonItemDestination";
        protected const string RequisitionsBarItemName = "barButtonItemRequisitions";
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A null filter shows every transmission (TransmissionLogForm2); the layout of this log follows.
        /// </summary>
        public TransmissionLogForm(Expression<Func<vwTransmissions, bool>> filter)
            : base(filter)
        {
            // Runs after the base constructor, so the inherited panels, filter and grid that
            // InitializeComponent adjusts must already exist by then.
            InitializeComponent();
        }

        #region Protected Methods
        protected override void LoadGridData()
        {
            // A new service is created on each load; both the row source and GetAll below read
            // through it.
            Services = ProviderService.Create<TransmissionServices>();

            // The query stays an IQueryable, so ClientFilter is composed into it and is not run
            // here; the grid executes it later together with the date and client predicates.
            IQueryable<vwTransmissions> transmissionSource = ClientFilter == null
                ? Services.GetViewTransmissionAll()
                : Services.GetViewTransmissionAll().Where(ClientFilter);

            // Registers the status enum with DevExpress criteria processing, so filter expressions
            // that compare against TransmissionStatus values can be parsed and evaluated.
            DevExpress.Data.Filtering.EnumProcessingHelper.RegisterEnum(typeof(TransmissionStatus));

            // Each date editor value is converted to UTC before it bounds the query, and an empty
            // editor becomes DateTimeSqlRange.MinValue. For example, 10:00 entered at UTC+2
            // filters from 08:00 UTC. The columns convert the stored dates back with ToLocalTime
            // for display. Rows are grouped by destination with multi-select enabled.
            LoadGrid<vwTransmissions, TransmissionlogDTO>(
                source => source,
                editor =>
                    editor.BindRange(x => x.CreationDate, CreationDateRange.StartEditor, CreationDateRange.EndEditor,
                                     selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue, "", "")
                          .BindRange(x => x.LastSendAttemptDate.Value, LastSendDateRange.StartEditor, LastSendDateRange.EndEditor,
                                     selector => selector.Value.HasValue ? selector.Value.Value.ToUniversalTime() : DateTimeSqlRange.MinValue, "", "")
                          .AddPredicate(GetClientFilterExpression)
                          .SetShowStatus(false)
                          .OnQueryBuilt(grid =>
                              grid.BindRows(transmissionSource, Services.GetAll(), GridDataSourceType.FeedBack)
                                  .WithMultiSelect(true)
                                  .SetGroupBy(x => x.DestinationValue)
                                  .ConfigureColumn(x => x.Scope,
                                      columnName => columnName.WithCaption(LIS.Express.Helpers.LanguageConstants.Id)
                                            .WithWidth(120)
                                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                      null, scope => scope.ValueToString(true), null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.DestinationValue,
                                      columnDestination => columnDestination.WithCaption(LabelConstants.DestinationUppercase)
                                          .WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill),
                                      null, null, null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.CreationDate,
                                      columnCreationDateTime => columnCreationDateTime.WithCaption(LIS.Express.Helpers.LanguageConstants.CreationDateTime)
                                            .WithWidth(120)
                                            .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                      null,
                                      date =>
                                      {
                                          // Stored creation times are turned back into local time
                                          // for display, matching the UTC conversion applied to
                                          // the range editors.
                                          var dateTime = date.ToLocalTime();
                                          return dateTime.ToString("dd/MM/yyyy HH:mm:ss");
                                      },
                                      null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.LastSendAttemptDate,
                                      columnLastSendDateTime => columnLastSendDateTime.WithCaption(LabelConstants.DateTimeLastSendingAttempt)
                                            .WithWidth(120)
                                            .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                      null,
                                      date =>
                                      {
                                          // A null last-send date, for a row with no send attempt,
                                          // shows as an empty cell instead of throwing.
                                          return date?.ToLocalTime().ToString("dd/MM/yyyy HH:mm:ss") ?? string.Empty;
                                      },
                                      null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.Pages,
                                      columnPages => columnPages.WithCaption(LabelConstants.Pages)
                                            .WithWidth(50)
                                            .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                      null, null, null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.Status,
                                      columnStatus => columnStatus.WithCaption(Resources.Status)
                                            .WithWidth(100)
                                            .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                                            .WithAllowFilter(false),
                                      null, status => status.ValueToString(true), null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.ExtendedStatus,
                                      columnMessage => columnMessage.WithCaption(LabelConstants.StatusMessage).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.ColumnHeader),
                                      null, message => message.ToUpper(), null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.RetryCount,
                                      columnSign => columnSign.WithCaption(LabelConstants.Sign)
                                            .WithWidth(50)
                                            .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                      null, null, null, false, Priority2.None, null, false)
                                  .ConfigureColumn(x => x.Active,
                                      columnActive => columnActive.WithVisible(false),
                                      null, null, null, false, Priority2.None, null, false)
                                  .HighlightRows(c => c.Status == TransmissionStatus.ProcessError, c => Color.Red)
                                  .AddBarItemTree(new LISBarItem { Name = DestinationBarItemName, Caption = LabelConstants.Destination, Image = Resources.Destination_img16, ClickEvent = OnEditDestinationsItemClick })
                                  .AddBarItemTree(new LISBarItem { Name = RequisitionsBarItemName, Caption = LabelConstants.RequisitionNumberUpperCase, Image = Resources.findEditOrder_img91, ClickEvent = OnRequisitionButtonClick })),
                null, false, true);

            // Reloads the content only after the grid, columns and bar items above are fully
            // configured.
            Content.Reload();
            reportGrid.SuppressEvents = true;
            // Print requests raised by the grid are routed to OnGridRefreshRequested.
            reportGrid.PrintRequested += OnGridRefreshRequested;

            // Preselects the sixth entry of the status filter before the button states are
            // computed.
            StatusFilter.SelectedIndex = 5;

            // Runs last so that the visibility of the bar items reflects the freshly loaded grid.
            UpdateButtonStates();
        }

        protected override void UpdateButtonStates()
        {
            base.UpdateButtonStates();
            // Shows the destination and requisition items when at least one transmission is
            // selected, and hides them when nothing is selected.
            reportGrid.CurrentDataSource.SetColumnsVisibility(GetSelectedTransmissions().Any(), new string[] { DestinationBarItemName, RequisitionsBarItemName });
        }

        /// <summary>
        /// Handles the picker's DataSourceRefreshing event by querying the same requisition ids
        /// again. If the old source is not a List&lt;RequisitionSearchDTO&gt;, it returns without
        /// showing a splash and leaves NewDataSource unset. The splash is closed in finally, even
        /// when the query fails.
        /// </summary>
        protected async Task RefreshRequisitionsAsync(object sender, DataSourceChangingArgs args)
        {
            var currentRequisitions = args.OldDataSource as List<RequisitionSearchDTO>;
            if (currentRequisitions == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "Please wait...", "Loading requisitions...", false, false, ParentFormState.Locked);
            try
            {
                using (var serviceGrid = ProviderService.Create<RequisitionService>())
                {
                    // ToList runs inside Task.Run, so the query executes off the UI thread and
                    // completes before the using block disposes the service.
                    args.NewDataSource = await Task.Run(() => serviceGrid.GetRequisitionSearchById(currentRequisitions.Select(x => x.Id)).ToList());
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Handles the picker's ResendRequested event by opening only the first id in the list, so
        /// an empty list makes First throw. The sender is cast to Form, so a non-form sender passes
        /// null as the splash and dialog owner.
        /// </summary>
        protected async Task ProcessRequisitionsAsync(object sender, List<int> requisitionIds)
        {
            SplashHelper.ShowSplashForm(sender as Form, true, true, "Please wait...", "Opening requisition...", false, false, ParentFormState.Locked);
            using (var orderForm = new ExpressOrderRequisitionForm())
            {
                // The splash is closed before the requisition opens, so it does not stay over the
                // requisition form while that form is open.
                SplashHelper.CloseSplash(true);
                await orderForm.OpenRequisitionAsync(requisitionIds.First(), true, sender as Form);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing managed resources; the base class handles
            // the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Events
        /// <summary>
        /// Does nothing when no transmission is selected. Otherwise it maps the selected
        /// transmissions to requisition ids with TransmissionService, loads the search rows with
        /// RequisitionService, and shows them in a modal picker. When no ids are found, it only
        /// closes the splash. Because the handler is async void, an exception rethrown from catch
        /// goes to the UI synchronization context instead of to a caller.
        /// </summary>
        private async void OnRequisitionButtonClick(object sender, ItemClickEventArgs e)
        {
            var selected = GetSelectedTransmissions().ToList();
            if (selected.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, "Please wait...", "Loading requisitions...", false, false, ParentFormState.Locked);
                try
                {
                    using (var service = ProviderService.Create<TransmissionService>())
                    {
                        using (var serviceResu = ProviderService.Create<RequisitionService>())
                        {
                            // Both queries are materialised with ToList inside Task.Run, so they
                            // finish before their services are disposed at the end of the using
                            // blocks.
                            var ids = await Task.Run(() => service.GetRequisitionIds(selected.Select(s => s.Id)).ToList());

                            if (ids.Any())
                            {
                                // Runs only when at least one requisition id was found; the rows
                                // loaded here feed the picker's list data source.
                                var resu = await Task.Run(() => serviceResu.GetRequisitionSearchById(ids).ToList());

                                // The picker is disposed when the using block ends, which is after
                                // its modal dialog has closed.
                                using (var picker = new InspectionGridForm(LabelConstants.RequisitionNumberUpperCase, EditableInspectionType.Requisition))
                                {
                                    picker.BindToolbar<RequisitionSearchDTO>(l =>
                                        l.SetDataSourceWithType(GridDataSourceType.List, resu)
                                         .SetShowGroupPanel(true)
                                         .ConfigureGrid(columns =>
                                             columns.AddTextColumn(x => x.Code,
                                                        column => column.WithCaption("CODE").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.LastName,
                                                        column => column.WithCaption("LAST NAME"),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.FirstName,
                                                        column => column.WithCaption("FIRST NAME"),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.BirthDate,
                                                        column => column.WithCaption("BIRTH DATE").WithDisplayFormat("dd/MM/yyyy"),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.Client,
                                                        column => column.WithCaption("CLIENT"),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.Unit,
                                                        column => column.WithCaption("UNIT").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.RoomBed,
                                                        column => column.WithCaption("ROOM / BED").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.DisplayTest,
                                                        column => column.WithCaption("TESTS").WithAllowSort(false),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                                    .AddTextColumn(x => x.Status,
                                                        column => column.WithCaption("STATUS").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false),
                                                        null, null, null, null, false, Priority2.None, null, false)));
                                    // Both handlers are attached before the dialog is shown, so
                                    // resend and refresh work as soon as it opens.
                                    picker.ResendRequested += ProcessRequisitionsAsync;
                                    picker.DataSourceRefreshing += RefreshRequisitionsAsync;

                                    // The splash has to close before the modal dialog opens,
                                    // because ShowDialogTracked blocks until the picker closes.
                                    SplashHelper.CloseSplash(true);
                                    WinFormsHelpers.ShowDialogTracked(picker, this);
                                }
                            }
                            else
                            {
                                SplashHelper.CloseSplash(true);
                            }
                        }
                    }
                }
                catch
                {
                    // Closes the splash on failure so the locked parent form is released, then
                    // rethrows the original exception.
                    SplashHelper.CloseSplash(true);
                    throw;
                }
            }
        }
        #endregion Events

        #region Private Methods
        /// <summary>
        /// Adjusts the appearance of controls inherited from the base form. Each BeginInit and
        /// SuspendLayout call at the top is matched by EndInit or ResumeLayout at the bottom, so
        /// the property changes apply together. It also enables editing and automatic refresh on
        /// reportGrid, and sets the form size, name and title.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this.StatusFilter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridPanel).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.toolbarPanel).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.statusPanel).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            this.SuspendLayout();
            // 
            // SearchBox
            // 
            this.SearchBox.ShowCheckPanel = true;
            this.SearchBox.ShowRequiredMark = true;
            // 
            // StatusFilter.Properties
            // 
            this.StatusFilter.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.StatusFilter.Properties.Appearance.Options.UseBackColor = true;
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AllowEditing = true;
            this.reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // TransmissionLogForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 545);
            this.Name = "IntroController";
            this.Text = "INTRO DE RESULTADOS";
            ((System.ComponentModel.ISupportInitialize)this.StatusFilter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gridPanel).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.toolbarPanel).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.statusPanel).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Private Methods
    }
}
