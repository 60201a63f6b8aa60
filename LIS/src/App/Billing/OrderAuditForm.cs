/*
 * Shows order audit records in a DevExpress grid that can be filtered by an order date range, a
 * collection date range and checked patients, with toolbar actions to edit an order, open its
 * audit entries, or delete the audit entries of the selected orders. Each constructor first builds
 * the controls in InitializeComponent, then configures the date selectors and patient picker, and
 * only then binds the grid to them, because the grid bindings read those controls. The action
 * handlers take the distinct selected ids from GetDistinctIds, open a dialog or call the audit
 * service, and then call grid.ShowReportPreview. HandleLoad resets the filters on load, and
 * UpdateBarItemState enables the edit button by selection.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels.Audit.Orders;
using LIS.Properties;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry44))]
    internal class OrderAuditForm : BarItemsForm
    {
        private IContainer components;
        /// <summary>
        /// Its CheckedIds feed the patient filter of the grid, matched against each record's
        /// PatientId.
        /// </summary>
        protected RelationSelector PatientPicker;
        /// <summary>
        /// Its StartEditor and EndEditor bound the record's OrderDate.
        /// </summary>
        protected DateRangeSelector OrderDateFilter;
        /// <summary>
        /// Its StartEditor and EndEditor bound the record's CollectionDate.
        /// </summary>
        protected DateRangeSelector CollectionDateFilter;

        /// <summary>
        /// Without an id list the grid has no source filter, so only the search controls narrow the
        /// records.
        /// </summary>
        public OrderAuditForm()
        {
            InitializeComponent();
            InitializeSearchControls();
            InitializeGrid(null);
        }

        /// <summary>
        /// Only records whose Id is in allowedIds are kept. The lambda captures the collection
        /// itself, so it sees whatever the collection holds when the filter runs. Duplicate ids
        /// have no effect because only Contains is used.
        /// </summary>
        public OrderAuditForm(ICollection<int> allowedIds)
        {
            InitializeComponent();
            InitializeSearchControls();
            InitializeGrid((orderAudit) => allowedIds.Contains(orderAudit.Id));
        }

        /// <summary>
        /// Clears both date captions and then sets up the patient picker. This runs before
        /// InitializeGrid, which binds these same controls.
        /// </summary>
        private void InitializeSearchControls()
        {
            OrderDateFilter.Caption = "";
            CollectionDateFilter.Caption = "";
            InitializePatientPicker();
        }

        private void InitializePatientPicker()
        {
            // The loader starts with no preselected ids. It orders by the same five-column set,
            // descending, as both the primary and the secondary order. InitializeData then shows
            // only Code and Name for each chosen patient.
            PatientPicker
                .BindLoader<PatientDTO, PatientModel2, PatientForm>
                (
                    Enumerable.Empty<int>(),
                    "",
                    query =>
                        query.OrderBy
                        (
                            columns =>
                                columns.AddEditableColumn(patient => patient.Code, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.LastName, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.FirstName, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.DateOfBirth, column => column.WithCaption("").WithDisplayFormat(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.StatusFormatted, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending
                        )
                        .ThenOrderBy
                        (
                            columns =>
                                columns.AddEditableColumn(patient => patient.Code, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.LastName, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.FirstName, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.DateOfBirth, column => column.WithCaption("").WithDisplayFormat(""), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                    .AddEditableColumn(patient => patient.StatusFormatted, column => column.WithCaption(""), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending
                        )
                )
                .InitializeData<PatientDTO, PatientModel2>
                (
                    binder =>
                        binder.AddColumn(patient => patient.Code, column => column.WithCaption(""), null, null, null)
                            .AddColumn(patient => patient.Name, column => column.WithCaption(""), null, null, null)
                );

            // These settings override the designer values set earlier in InitializeComponent
            // (WarningVisible and CheckPanelVisible were true there). They hold only because this
            // method runs after InitializeComponent.
            PatientPicker.ToggleCustomization();
            PatientPicker.Enabled = true;
            PatientPicker.WarningVisible = false;
            PatientPicker.CheckPanelVisible = false;
        }

        /// <summary>
        /// Both date ranges map a null editor value to DateTimeSqlRange.MinValue. The collection
        /// range also maps a null CollectionDate to MinValue, so a record with no collection date
        /// is compared as if collected at MinValue. With filter left null, WithSourceFilter
        /// receives null.
        /// </summary>
        private void InitializeGrid(Expression<Func<OrderAuditDTO, bool>> filter = null)
        {
            LoadEntities<OrderAuditDTO, OrderAuditDetails, OrderAuditGrid>
            (
                editor =>
                    editor.BindRange
                    (
                        masterDetails => masterDetails.OrderDate,
                        OrderDateFilter.StartEditor,
                        OrderDateFilter.EndEditor,
                        selector => selector.Value ?? DateTimeSqlRange.MinValue,
                        "",
                        ""
                    )
                    .BindRange
                    (
                        masterDetails => masterDetails.CollectionDate ?? DateTimeSqlRange.MinValue,
                        CollectionDateFilter.StartEditor,
                        CollectionDateFilter.EndEditor,
                        selector => selector.Value ?? DateTimeSqlRange.MinValue,
                        "",
                        ""
                    )
                    .BindEach
                    (
                        masterDetails => masterDetails.PatientId,
                        PatientPicker,
                        selector => selector.CheckedIds
                    )
                    .AddGridLoaded
                    (
                        gridController =>
                            gridController.AddColumn(auditGrid => auditGrid.OrderCode, column => column.WithCaption(""), null, null, null, false, Priority2.None, null, false)
                                .AddColumn(auditGrid => auditGrid.LastName, column => column.WithCaption(""), null, null, null, false, Priority2.None, null, false)
                                .AddColumn(auditGrid => auditGrid.FirstName, column => column.WithCaption(""), null, null, null, false, Priority2.None, null, false)
                                .AddColumn(auditGrid => auditGrid.BirthDate, column => column.WithCaption(""), null, null, null, false, Priority2.None, null, false)
                                .WithSourceFilter(filter)
                                .AddBarItem
                                (
                                    new LISBarItem
                                    {
                                        Name = "LISCNRM_ORDR_09",
                                        Caption = Resources.EditToolBarButton,
                                        Image = Resources.edit_oclimg16,
                                        ClickEvent = OnEditClick
                                    }
                                )
                                .AddBarItem
                                (
                                    new LISBarItem
                                    {
                                        Name = "LISCNRM_ORDR_03",
                                        Caption = Resources.BtnOrderDetails,
                                        Image = Resources.info_icon_16,
                                        ClickEvent = OnShowEntryDetailsClick
                                    }
                                )
                                .AddBarItem
                                (
                                    new LISBarItem
                                    {
                                        Name = "LISCNRM_ORDR_18",
                                        Caption = Resources.AuditDetailsDeleteRowBarButton,
                                        Image = Resources.remove,
                                        ClickEvent = OnRemoveClick
                                    }
                                )
                    ),
                null,
                false,
                true
            );

            // Subscribed only after LoadEntities has configured the grid and its bar items.
            grid.SelectionChanged += OnSelectionChanged;
            grid.HideBarItems();

            // The remove button (LISCNRM_ORDR_18) is hidden for anonymous users and always shown
            // otherwise. Only that item is affected by this call.
            var removeVisibility = UserAuthenticator.IsAnonymousUser
                ? BarItemVisibility.Never
                : BarItemVisibility.Always;

            grid.ApplyBarItemVisibility(removeVisibility, new[] { "LISCNRM_ORDR_18" });
        }

        /// <summary>
        /// With no selected rows, a message is shown and nothing opens. If the distinct id list is
        /// empty, the handler returns silently. The audit page keeps entries whose OrderId is in
        /// the selection.
        /// </summary>
        protected void OnShowEntryDetailsClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage
                (
                    Resources.AuditDetailsAlertNoDataRowSelected,
                    ReviewStage.Draft,
                    MessageBoxButtons.OK,
                    "",
                    this,
                    Array.Empty<object>()
                );
                return;
            }

            var selectedIds = GetDistinctIds();

            if (selectedIds.Any() == false)
            {
                return;
            }

            // The splash locks this form while the audit page is being constructed. It is closed
            // before the modal dialog opens, so it does not cover the dialog.
            SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Locked);

            using var auditPage = new OrderAuditPage(entry => selectedIds.Contains(entry.OrderId));

            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(auditPage, this);

            // The grid is refreshed only when the page reports a change.
            if (auditPage.Updated)
            {
                grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Only the first selected id is opened. For an int sequence, FirstOrDefault returns 0 when
        /// nothing is selected, so 0 means no selection. For example, ids {12, 7} open order 12.
        /// </summary>
        private async void OnEditClick(object sender, ItemClickEventArgs e)
        {
            var firsOrderAuditEntry = GetDistinctIds().FirstOrDefault();

            if (firsOrderAuditEntry == 0)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Locked);

            using var frmOrderDetails = new OrderRequisitionForm2();

            SplashHelper.CloseSplash(true);
            // Awaiting lets the Updated check below run only after ShowOrder completes.
            await frmOrderDetails.ShowOrder(this, OrderEditSource.Default, firsOrderAuditEntry, true);

            if (frmOrderDetails.Updated)
            {
                grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Asks for Yes/No confirmation; No cancels. The service is created for each click. Its
        /// using scope sits inside the try, so it is disposed before the finally closes the splash.
        /// The grid is refreshed after the delete completes.
        /// </summary>
        private async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            var selectedIds = GetDistinctIds();

            if (selectedIds.Any() == false)
            {
                return;
            }
            // Only an explicit No cancels; any other dialog result continues to the delete.
            if
                (
                    MessageDialogs.ShowMessage(Resources.AuditAlertRemove, ReviewStage.Approved,
                    MessageBoxButtons.YesNo, "", this, Array.Empty<object>()
                    ) == DialogResult.No
                )
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Locked);

            try
            {
                using IOrderAuditEntryServices entryServices = GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                    .Create<OrderAuditEntryServices>();

                // The delete runs on a worker thread so the UI stays responsive behind the locked
                // splash. If it throws, the splash is still closed.
                await Task.Run(() => entryServices.DeleteOrderRelatedAuditEntries(selectedIds));
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            // Runs only if the delete did not throw, because an exception skips past this line
            // after the finally.
            grid.ShowReportPreview();
        }

        /// <summary>
        /// Resets both date ranges and commits the picker's selection when the form loads, so the
        /// first grid load uses these initial filter values.
        /// </summary>
        protected override void HandleLoad(object sender, EventArgs e)
        {
            OrderDateFilter.ResetDates();
            CollectionDateFilter.ResetDates();
            PatientPicker.CommitSelection();
        }

        /// <summary>
        /// Returns early while there is no grid view. Otherwise the edit button (LISCNRM_ORDR_09)
        /// gets true only when exactly one row handle is selected and HasSelectedItems(false) is
        /// false. Selecting two rows, for example, passes false.
        /// </summary>
        protected override void UpdateBarItemState()
        {
            if (!grid.HasGridView)
            {
                return;
            }

            base.UpdateBarItemState();
            grid.ApplyColumnFilter
            (
                grid.SelectedRowHandles.Count() == 1 && !grid.HasSelectedItems(false),
                new[] { "LISCNRM_ORDR_09" }
            );
        }

        /// <summary>
        /// Disposes components only on an explicit dispose, not during finalization. The
        /// null-conditional call covers a container that was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout is paired with an EndInit and ResumeLayout at the end,
        /// so layout is applied once. The 168-high topPanel holds MainPanel (width 726) and
        /// rightPanel at x 726 (width 90), which adds up to 816. The grid starts at y 172, which is
        /// 168 plus the 4-high HeaderPanel. Adding its 316 height gives the client height of 488.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OrderAuditForm));
            MainPanel = new PanelControl();
            PatientPicker = new RelationSelector();
            OrderDateFilter = new DateRangeSelector();
            CollectionDateFilter = new DateRangeSelector();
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
            ((ISupportInitialize)MainPanel).BeginInit();
            MainPanel.SuspendLayout();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(MainPanel);
            topPanel.Size = new Size(816, 168);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(MainPanel, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 172);
            gridPanel.Size = new Size(816, 316);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(726, 0);
            rightPanel.Size = new Size(90, 168);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new Size(90, 76);
            toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            statusPanel.Location = new Point(0, 76);
            statusPanel.Size = new Size(90, 92);
            statusPanel.TabIndex = 1;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Appearance.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusSwitcher.Appearance.Options.UseFont = true;
            statusSwitcher.Location = new Point(16, 0);
            statusSwitcher.Size = new Size(74, 0);
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            toolbar.Location = new Point(14, 10);
            toolbar.State = CommentPermissions.Export;
            toolbar.Size = new Size(76, 134);
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(816, 4);
            // 
            // MainPanel
            // 
            MainPanel.Appearance.BackColor = Color.White;
            MainPanel.Appearance.Options.UseBackColor = true;
            MainPanel.BorderStyle = BorderStyles.NoBorder;
            MainPanel.Controls.Add(CollectionDateFilter);
            MainPanel.Controls.Add(PatientPicker);
            MainPanel.Controls.Add(OrderDateFilter);
            MainPanel.Dock = DockStyle.Fill;
            MainPanel.Location = new Point(0, 0);
            MainPanel.Name = "";
            MainPanel.Size = new Size(726, 168);
            MainPanel.TabIndex = 0;
            // 
            // PatientPicker
            // 
            PatientPicker.CheckText = "";
            PatientPicker.IsChecked = false;
            PatientPicker.IgnoredOnSearch = true;
            PatientPicker.Location = new Point(290, 5);
            PatientPicker.Margin = new Padding(0);
            PatientPicker.Name = "";
            PatientPicker.CheckPanelVisible = true;
            PatientPicker.ShowLoadingForm = true;
            PatientPicker.WarningVisible = true;
            PatientPicker.Size = new Size(416, 153);
            PatientPicker.TabIndex = 4;
            PatientPicker.UseSelectable = false;
            // 
            // OrderDateFilter
            // 
            OrderDateFilter.LabelWidth = 68;
            OrderDateFilter.EndDate = null;
            OrderDateFilter.Location = new Point(0, 5);
            OrderDateFilter.Margin = new Padding(0);
            OrderDateFilter.Name = "";
            OrderDateFilter.Size = new Size(262, 74);
            OrderDateFilter.StartDate = null;
            OrderDateFilter.TabIndex = 1;
            // 
            // CollectionDateFilter
            // 
            CollectionDateFilter.LabelWidth = 68;
            CollectionDateFilter.EndDate = null;
            CollectionDateFilter.Location = new Point(0, 84);
            CollectionDateFilter.Margin = new Padding(0);
            CollectionDateFilter.Name = "";
            CollectionDateFilter.Size = new Size(262, 74);
            CollectionDateFilter.StartDate = null;
            CollectionDateFilter.TabIndex = 5;
            // 
            // OrderAuditForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(816, 488);
            FormHelpSection = ErrorCode.Code153;
            IconOptions.Icon = (Icon)resources.GetObject("");
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(850, 3000);
            MinimumSize = new Size(850, 550);
            Source = CommentPermissions.Export;
            Name = "";
            Text = "";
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
            ((ISupportInitialize)MainPanel).EndInit();
            MainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
