/*
 * A window that filters result-order audit records by an order-date range, a collection-date range
 * and checked patients, then lets the user edit an order, view its audit details or delete its
 * audit entries. The constructor builds the designer controls before Initialize configures the
 * patient lookup and the grid. ConfigureToolbar passes ConfigureEditor to LoadEntities.
 * ConfigureEditor binds the filters and, once the grid loads, ConfigureGrid adds the columns and
 * three bar items. Each bar-item handler works on the ids from GetDistinctIds and calls
 * ShowReportPreview to refresh the grid after a change.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels.Audit.Results;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit.Results;
using MIVITIX.Core.BusinessLogic.Services.Audit.Results;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace App.Billing
{
    [Area(typeof(ResourceEntry20))]
    internal class ResultOrderAuditForm2 : BarItemsForm
    {
        /// <summary>
        /// Holds designer components. Dispose releases them.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Set up at runtime by InitializePatientLookup. Its CheckedIds filter the grid by
        /// PatientId.
        /// </summary>
        protected RelationSelector patientLookup;

        /// <summary>
        /// Despite its name, this selector supplies the OrderDate range in ConfigureEditor.
        /// </summary>
        protected DateRangeSelector dateFrom;

        /// <summary>
        /// Despite its name, this selector supplies the CollectionDate range in ConfigureEditor.
        /// </summary>
        protected DateRangeSelector dateTo;
        /// <summary>
        /// InitializeComponent must run first, because the captions and Initialize use the controls
        /// it creates.
        /// </summary>
        public ResultOrderAuditForm2()
        {
            InitializeComponent();
            dateFrom.Caption = ResourceStrings.GetString2(6917);
            dateTo.Caption = ResourceStrings.GetString2(109136);
            Initialize();
        }

        /// <summary>
        /// The lookup is configured before ConfigureToolbar, whose editor binds the lookup's
        /// CheckedIds as a filter.
        /// </summary>
        private void Initialize()
        {
            InitializePatientLookup();
            ConfigureToolbar();
        }

        private void InitializePatientLookup()
        {
            // Starts with an empty id set and sorts on the AddPatientColumns configuration,
            // descending, in both OrderBy and ThenOrderBy. ConfigureNameFilters supplies the data
            // columns.
            patientLookup.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), query => query.OrderBy(AddPatientColumns, DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(AddPatientColumns, DevExpress.Data.ColumnSortOrder.Descending))
                .InitializeData<PatientDTO, PatientModel2>(ConfigureNameFilters);
            // These runtime settings override the designer, which made the check panel and the
            // warning visible.
            patientLookup.ToggleCustomization();
            patientLookup.Enabled = true;
            patientLookup.WarningVisible = false;
            patientLookup.CheckPanelVisible = false;
        }

        protected virtual void ConfigureToolbar()
        {
            // Hands ConfigureEditor to the base loader, so filters and grid columns are set when
            // the editor is built.
            LoadEntities<ResultOrderAuditDTO, ResultOrderAuditDetails, ResultOrderAuditGrid>(ConfigureEditor, null, false, true);
            grid.SelectionChanged += OnSelectionChanged;
            grid.HideBarItems();
            // The remove item (name 159656, the same as in ConfigureGrid) is shown Always for an
            // anonymous user and Never for anyone else.
            grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { ResourceStrings.GetString2(159656) });
        }

        /// <summary>
        /// Registered as the validating handler in ConfigureEditor. It clears both date selectors
        /// and commits the patient selection only when a sender is given.
        /// </summary>
        protected override void HandleLoad(object sender, EventArgs e)
        {
            dateFrom.ResetDates();
            dateTo.ResetDates();
            if (sender != null)
            {
                patientLookup.CommitSelection();
            }
        }

        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // The edit item (name 160530) gets true only when exactly one row is selected. With
            // two rows selected it gets false.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Count() == 1, new[] { ResourceStrings.GetString2(160530) });
            base.OnSelectionChanged(sender, e);
        }

        /// <summary>
        /// Used as the grid's source filter. It keeps orders with at least one test whose TestType
        /// is 1 or 2, so orders with no tests are dropped.
        /// </summary>
        protected virtual Expression<Func<ResultOrderAuditDTO, bool>> BuildTestFilterExpression()
        {
            return (ResultOrderAuditDTO x) => x.Tests.Any(y => (int)y.TestType == 1 || (int)y.TestType == 2);
        }
        /// <summary>
        /// This is an async void handler, so an exception from the delete leaves through the event
        /// after the finally block has closed the splash. It stops on an empty id list or a No
        /// answer.
        /// </summary>
        protected virtual async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            List<int> orderIds = GetDistinctIds();
            if (!orderIds.Any())
            {
                return;
            }
            if (MessageDialogs.ShowMessage(LIS.Properties.Resources.AuditAlertRemove, ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(392725), this) == DialogResult.No)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395366), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The service is disposed only after the awaited delete and the grid refresh finish.
            using (IResultAuditEntryServices auditEntryServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultAuditEntryServices>())
            {
                try
                {
                    // Runs the delete on a worker thread so the UI thread stays free while the
                    // splash is shown.
                    await Task.Run(() => auditEntryServices.DeleteResultRelatedAuditEntries(orderIds));
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
                grid.ShowReportPreview();
            }
        }
        /// <summary>
        /// First demands a selected row, then works on the distinct ids. The grid refreshes only if
        /// the dialog reports Updated.
        /// </summary>
        protected virtual void OnShowDetailsClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> orderIds = GetDistinctIds();
            if (!orderIds.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The view is limited to audit rows whose OrderId is in orderIds. The splash is closed
            // before the modal dialog opens.
            using (AuditResultsView auditResultsView = new AuditResultsView(x => orderIds.Contains(x.OrderId)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(auditResultsView, this);
                if (auditResultsView.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }
        /// <summary>
        /// Uses only the first id even when several rows are selected. FirstOrDefault gives 0 for
        /// an empty list, and that case returns early.
        /// </summary>
        protected async void OnEditClick(object sender, ItemClickEventArgs e)
        {
            int orderId = GetDistinctIds().FirstOrDefault();
            if (orderId == 0)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397621), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (OrderRequisitionForm2 orderEntryForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                // Awaits the order form, then refreshes the grid only if the order was changed.
                await orderEntryForm.ShowOrder(this, OrderEditSource.Default, orderId, true);
                if (orderEntryForm.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The layout stacks dateFrom at y=5 and dateTo at y=84 on the left, with the patient
        /// lookup at x=290. Equal minimum and maximum widths fix the form at 850 wide, and its
        /// height can range from 550 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultOrderAuditForm2));
            MainPanel = new DevExpress.XtraEditors.PanelControl();
            patientLookup = new RelationSelector();
            dateFrom = new DateRangeSelector();
            dateTo = new DateRangeSelector();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)MainPanel).BeginInit();
            MainPanel.SuspendLayout();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(MainPanel);
            topPanel.Size = new System.Drawing.Size(816, 168);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(MainPanel, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 172);
            gridPanel.Size = new System.Drawing.Size(816, 316);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(726, 0);
            rightPanel.Size = new System.Drawing.Size(90, 168);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new System.Drawing.Size(90, 76);
            toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            statusPanel.Location = new System.Drawing.Point(0, 76);
            statusPanel.Size = new System.Drawing.Size(90, 92);
            statusPanel.TabIndex = 1;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            statusSwitcher.Appearance.Options.UseFont = true;
            statusSwitcher.Location = new System.Drawing.Point(16, 0);
            statusSwitcher.Size = new System.Drawing.Size(74, 0);
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            toolbar.Location = new System.Drawing.Point(14, 10);
            toolbar.State = CommentPermissions.Export;
            toolbar.Size = new System.Drawing.Size(76, 134);
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(816, 4);
            // 
            // MainPanel
            // 
            MainPanel.Appearance.BackColor = System.Drawing.Color.White;
            MainPanel.Appearance.Options.UseBackColor = true;
            MainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            MainPanel.Controls.Add(dateTo);
            MainPanel.Controls.Add(patientLookup);
            MainPanel.Controls.Add(dateFrom);
            MainPanel.Dock = DockStyle.Fill;
            MainPanel.Location = new System.Drawing.Point(0, 0);
            MainPanel.Name = ResourceStrings.GetString2(159749);
            MainPanel.Size = new System.Drawing.Size(726, 168);
            MainPanel.TabIndex = 0;
            // 
            // patientLookup
            // 
            patientLookup.CheckText = ResourceStrings.GetString2(18050);
            patientLookup.IsChecked = false;
            patientLookup.IgnoredOnSearch = true;
            patientLookup.Location = new System.Drawing.Point(290, 5);
            patientLookup.Margin = new System.Windows.Forms.Padding(0);
            patientLookup.Name = ResourceStrings.GetString2(160153);
            patientLookup.CheckPanelVisible = true;
            patientLookup.ShowLoadingForm = true;
            patientLookup.WarningVisible = true;
            patientLookup.Size = new System.Drawing.Size(416, 153);
            patientLookup.TabIndex = 4;
            patientLookup.UseSelectable = false;
            // 
            // dateFrom
            // 
            dateFrom.LabelWidth = 68;
            dateFrom.EndDate = null;
            dateFrom.Location = new System.Drawing.Point(0, 5);
            dateFrom.Margin = new System.Windows.Forms.Padding(0);
            dateFrom.Name = ResourceStrings.GetString2(211712);
            dateFrom.Size = new System.Drawing.Size(262, 74);
            dateFrom.StartDate = null;
            dateFrom.TabIndex = 1;
            // 
            // dateTo
            // 
            dateTo.LabelWidth = 68;
            dateTo.EndDate = null;
            dateTo.Location = new System.Drawing.Point(0, 84);
            dateTo.Margin = new System.Windows.Forms.Padding(0);
            dateTo.Name = ResourceStrings.GetString2(217744);
            dateTo.Size = new System.Drawing.Size(262, 74);
            dateTo.StartDate = null;
            dateTo.TabIndex = 5;
            // 
            // ResultOrderAuditForm2
            // 
            base.Appearance.BackColor = System.Drawing.Color.White;
            base.Appearance.ForeColor = System.Drawing.Color.Black;
            base.Appearance.Options.UseBackColor = true;
            base.Appearance.Options.UseFont = true;
            base.Appearance.Options.UseForeColor = true;
            base.Appearance.Options.UseTextOptions = true;
            base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(816, 488);
            FormHelpSection = ErrorCode.Code153;
            base.IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(217799));
            base.IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(850, 3000);
            MinimumSize = new System.Drawing.Size(850, 550);
            Source = CommentPermissions.Export;
            Name = ResourceStrings.GetString2(217864);
            Text = ResourceStrings.GetString2(217895);
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)MainPanel).EndInit();
            MainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Null editor values become DateTimeSqlRange.MinValue, and so does a null CollectionDate.
        /// An order with no collection date therefore compares as MinValue against the collection
        /// range.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<ResultOrderAuditDTO, ResultOrderAuditDetails, ResultOrderAuditGrid> editor)
        {
            editor.AddValidating(HandleLoad, true)
                .BindRange<DateTime, DateTimeSelector>(x => x.OrderDate, dateFrom.StartEditor, dateFrom.EndEditor, selector => selector.Value ?? DateTimeSqlRange.MinValue, "", "")
                .BindRange<DateTime, DateTimeSelector>(x => x.CollectionDate ?? DateTimeSqlRange.MinValue, dateTo.StartEditor, dateTo.EndEditor, selector => selector.Value ?? DateTimeSqlRange.MinValue, "", "")
                .BindEach<int, RelationSelector>(x => x.PatientId, patientLookup, lookup => lookup.CheckedIds)
                .AddGridLoaded(ConfigureGrid);
        }

        /// <summary>
        /// The bar item names set here are the ones OnSelectionChanged and ConfigureToolbar look up
        /// to filter and show the items.
        /// </summary>
        private void ConfigureGrid(EntityGridController<ResultOrderAuditDTO, ResultOrderAuditGrid> controller)
        {
            controller.WithSourceFilter(BuildTestFilterExpression())
                .AddColumn<string>(x => x.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(6824)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<DateTime?>(x => x.BirthDate, column => column.WithCaption(ResourceStrings.GetString2(106938)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = OnEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = LIS.Properties.Resources.info_icon_16,
                    ClickEvent = OnShowDetailsClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = LIS.Properties.Resources.remove,
                    ClickEvent = OnRemoveClick
                });
        }

        /// <summary>
        /// Passed to BindLoader as the sort configuration for both the primary and the secondary
        /// ordering. DateOfBirth also gets a display format.
        /// </summary>
        private static void AddPatientColumns(GridColumnConfigurator<PatientModel2> columns)
        {
            columns.AddEditableColumn<string>(x => x.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<DateTime?>(x => x.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Passed to InitializeData and adds the Code and Name columns to the patient lookup
        /// binder.
        /// </summary>
        private static void ConfigureNameFilters(GridBinder<PatientDTO, PatientModel2> binder)
        {
            binder.AddColumn<string>(x => x.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null)
                .AddColumn<string>(x => x.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null);
        }
    }
}
