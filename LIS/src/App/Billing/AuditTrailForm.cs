/*
 * Audit trail window built on EntityEditForm: a grid of audit entries sits above a panel of
 * filters for date range, action type, employee and case, and toolbar handlers act on the selected
 * entries. The constructor lays out the designer controls, adjusts grid settings, fills the
 * action-type filter, starts the employee lookup loading without waiting for it, and then calls
 * the InitializeData hook. Each toolbar handler follows the same path: it checks for a selection,
 * collects distinct ids with GetSelectedAuditIds, creates an audit service from ProviderService,
 * runs service calls with Task.Run, and disposes the service in a finally block. Single and
 * multiple selections are handled differently. With one entry, its current cases or documents are
 * loaded first and the result goes to an Update call. With several, the picker starts empty and
 * the result goes to an Add call. Grid events recompute toolbar and column state after each load
 * and filter.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.Audit;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DocumentService = MIVITIX.Core.BusinessLogic.Services.Common.DocumentService;

namespace App.Billing
{
    internal class AuditTrailForm : EntityEditForm
    {
        protected const string BarSubItemMoreOptions = "barSubItemMoreOptions";
        protected const string BarItemDocuments = "barItemDocuments";
        protected const string BarItemCases = "barItemCases";
        protected const string BarItemChanges = "barItemChanges";
        protected const string BarItemEdit = "barItemEdit";
        protected const string BarItemRemove = "barItemRemove";
        /// <summary>
        /// Set once in the constructor from the global services. Each handler uses it to create a
        /// fresh AuditEntryServices for a single operation and disposes that instance afterwards.
        /// </summary>
        protected readonly IProviderService ProviderService;
        /// <summary>
        /// Created by InitializeGridControl and kept for the form's lifetime, because the employee
        /// lookup is bound to its query. Dispose releases it.
        /// </summary>
        protected IEmployeeService EmployeeService;
        private IContainer components;
        private PanelControl pnlFilters;
        private LabelControl lblAuditType;
        protected RelationSelector caseSelector;
        protected DateRangeSelector dateRangeFilter;
        private LabelControl lblUser;
        protected SearchLookUpControl employeeLookup;
        protected CheckedComboBoxEdit actionTypeCombo;

        public AuditTrailForm()
        {
            InitializeComponent();
            InitializeGrid();
            dateRangeFilter.Caption = ResourceStrings.GetString2(160369);
            // Adapts the toolbar's StateChanged event to the handler's EventArgs signature, so
            // every toolbar state change resets the filter controls.
            toolbar.StateChanged += (sender, e) => Toolbar_StatusChanged(sender, EventArgs.Empty);
            ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            ConfigureFilters();
            // This is async void, so the constructor does not wait for it. InitializeData below
            // can run before the employee lookup has finished loading.
            InitializeGridControl();
            InitializeData();
        }

        private void InitializeGrid()
        {
            // InitializeComponent sets IsAutoRefresh to true, and this method runs after it, so
            // false is the value that stays in effect.
            grid.IsAutoRefresh = false;
            grid.ShowRowIndicator = true;
            grid.GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.GroupPanel;
            grid.RowFiltered += Grid_RowFiltered;
            grid.DataLoaded += Grid_DataLoaded;
        }

        private async void InitializeGridControl()
        {
            // The service is stored in a field rather than disposed locally, because the
            // IQueryable on the next line depends on it and Dispose releases it with the form.
            EmployeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeService>();
            IQueryable<EmployeeDto> employees = EmployeeService.GetAll();
            employeeLookup.SetFormType(typeof(EmployeeDetailsForm)).BindList<EmployeeDto>(k => k
                .SetSource(employees, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ExpressionHelper.GetExpressionPath<EmployeeDto, string>(m => m.Username))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(m => m.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null)
                .AddColumn<string>(m => m.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null)
                .AddColumn<string>(m => m.Username, c => c.WithCaption(ResourceStrings.GetString2(392830)), null, null, null)
                .AddColumn<string>(m => m.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null)
            );
            employeeLookup.Delete();
            await employeeLookup.LoadAsync();
        }

        private void ConfigureFilters()
        {
            // Enum.GetValues returns one element per declared name, so aliases that share a number
            // appear twice. Distinct keeps one entry per value, OrderBy sorts by the underlying
            // number, and Remove is left out of the filter. Each remaining value becomes a checked
            // item with its display text from EnumHelper.
            IEnumerable<ActionType> actionTypes = ((ActionType[])Enum.GetValues(typeof(ActionType))).Cast<ActionType>();
            foreach(ActionType actionType in actionTypes.Where(x => x != ActionType.Remove).Distinct().OrderBy(x => x).ToList())
                actionTypeCombo.Properties.Items.Add(new CheckedListBoxItem
                    (actionType, EnumHelper.ValueToString(actionType, true)));
        }

        protected async void OnManageCasesClick(object sender, ItemClickEventArgs e)
        {
            // Shared guard: with no selected row the user sees a message. If rows are selected but
            // yield no ids, the handler returns without a message.
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft,
                    MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> ids = GetSelectedAuditIds();
            if (!ids.Any())
                return;

            IAuditEntryServices auditEntryServices = ProviderService.Create<AuditEntryServices>();
            try
            {
                // Only a single entry has its current cases loaded into the dialog. For entries 7
                // and 9 selected together, caseIds is empty and the dialog opens blank.
                List<int> caseIds = ids.Count == 1
                    ? await Task.Run(() => auditEntryServices.GetCases(ids.First()).ToList())
                    : new List<int>();

                using (CaseGridForm casesDialog = await CaseGridForm.CreateAsync(caseIds))
                {
                    WinFormsHelpers.ShowDialogTracked(casesDialog, this);
                    if (casesDialog.DialogResult != DialogResult.OK)
                        return;

                    // One entry sends the dialog's full list to UpdateCases. Several entries send
                    // all their ids and the chosen cases to AddCases without reading what they
                    // already hold.
                    if (ids.Count == 1)
                        await Task.Run(() => auditEntryServices.UpdateCases(ids.First(), casesDialog.GetCaseIds()));
                    else
                        await Task.Run(() => auditEntryServices.AddCases(ids, casesDialog.GetCaseIds()));
                }
            }
            finally
            {
                // Runs on every exit, including a cancelled dialog, because the return statements
                // sit inside the try block.
                auditEntryServices?.Dispose();
            }
        }

        protected virtual async void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft,
                    MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> ids = GetSelectedAuditIds();
            if (!ids.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
            // The task is started before the try block so that a load failure can close the splash
            // and rethrow. Otherwise the parent form would stay locked.
            var loadTask = ChangeEntryEditor<ChangeEntryBaseDTO>.LoadEntriesAsync(ids.Distinct());
            try
            {
                await loadTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // The second await reads the result of the task that has already completed and does
            // not load again.
            using (ChangeEntryEditor<ChangeEntryBaseDTO> form = await loadTask)
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                // The grid's ShowReportPreview is called only when the editor reports Updated, the
                // same call OnRemoveClick makes after deleting.
                if (form.Updated)
                    grid.ShowReportPreview();
            }
        }

        protected async void OnManageDocumentsClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft,
                    MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> ids = GetSelectedAuditIds();
            if (!ids.Any())
                return;

            // The splash covers the loading of existing documents for a single entry. Every branch
            // closes it before the modal picker opens and shows it again while saving.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
                ParentFormState.Locked);
            IAuditEntryServices auditEntryServices = ProviderService.Create<AuditEntryServices>();
            try
            {
                using (DocumentService documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                using (DocumentPickerForm form = new DocumentPickerForm())
                {
                    if (ids.Count == 1)
                    {
                        // The picker is filled in two steps: first the document ids linked to the
                        // entry, then their picker rows from DocumentService.
                        List<int> documentIds = await Task.Run(() => auditEntryServices.GetDocuments(ids.First()).ToList());
                        List<DocumentPickerDTO> documents = await Task.Run(() => documentService.GetPickerByIds(documentIds).ToList());
                        form.LoadDataByIds(documents);
                        SplashHelper.CloseSplash(true);
                        if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK)
                            return;

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                            Resources.SavingChanges, false, false, ParentFormState.Locked);
                        IList<int> newDocumentIds = form.GetAllPickerIds();
                        await Task.Run(() => auditEntryServices.UpdateDocuments(ids.First(), newDocumentIds));
                        SplashHelper.CloseSplash(true);
                    }
                    else
                    {
                        // With several entries nothing is preloaded, so the picker opens empty and
                        // only newly chosen documents are passed to AddDocuments.
                        SplashHelper.CloseSplash(true);
                        if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK)
                            return;

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                            Resources.SavingChanges, false, false, ParentFormState.Locked);
                        List<int> newDocumentIds = form.GetAllPickerIds().ToList();
                        await Task.Run(() => auditEntryServices.AddDocuments(ids, newDocumentIds));
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            finally
            {
                // Closes the splash on every exit path, including cancel and exceptions, even
                // after the branches above have already closed it.
                SplashHelper.CloseSplash(true);
                auditEntryServices?.Dispose();
            }
        }

        /// <summary>
        /// Does nothing here. It is virtual so derived forms can supply an edit action.
        /// </summary>
        protected virtual void OnEditClick(object sender, ItemClickEventArgs e)
        {
        }

        protected async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft,
                    MessageBoxButtons.OK, "", this);
                return;
            }
            List<int> ids = GetSelectedAuditIds();
            if (!ids.Any())
                return;

            // Only an explicit No cancels the removal; any other dialog result goes on to delete.
            var result = MessageDialogs.ShowMessage(Resources.AuditAlertRemove, ReviewStage.Approved, MessageBoxButtons.YesNo,
                    ResourceStrings.GetString2(392725), this);
            if (result == DialogResult.No) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(392849), false, false, ParentFormState.Locked);
            IAuditEntryServices auditEntryServices = ProviderService.Create<AuditEntryServices>();
            try
            {
                await Task.Run(() => auditEntryServices.DeleteAuditEntries(ids));
                SplashHelper.CloseSplash(true);

                grid.ShowReportPreview();
                // Marks the form as changed after the grid has been refreshed, so code that reads
                // Updated sees the deletion.
                Updated = true;
            }
            finally
            {
                SplashHelper.CloseSplash(true);
                auditEntryServices?.Dispose();
            }
        }

        private void Toolbar_StatusChanged(object sender, EventArgs e)
        {
            // Clears the action-type checks and the date range and cancels any pending employee
            // edit. The case selector is committed only if it exists.
            actionTypeCombo.SetEditValue(null);
            dateRangeFilter.ResetDates();
            employeeLookup.CancelEdit();
            caseSelector?.CommitSelection();
        }

        /// <summary>
        /// Virtual hook on selection change. Here it only recomputes toolbar and column state.
        /// </summary>
        protected virtual void OnGridSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            UpdateButtonStates();
        }

        protected List<int> GetSelectedAuditIds()
        {
            // Rows are read as LISDTO only for their Id, and duplicates are dropped. Selected rows
            // with ids 5, 5 and 8 give [5, 8].
            IList<LISDTO> selectedRows = grid.GetSelectedEntities<LISDTO>();
            List<int> result = selectedRows.Select(k => k.Id).Distinct().ToList();

            return result;
        }

        /// <summary>
        /// Virtual, so derived forms can supply the selected rows as AuditEntryGrid instead of only
        /// ids.
        /// </summary>
        protected virtual List<AuditEntryGrid> GetAuditEntries()
        {
            return grid.GetSelectedEntities<AuditEntryGrid>().ToList();
        }

        protected virtual void InitializeData()
        {
        }

        protected virtual void UpdateButtonStates()
        {
            // Skipped until the grid has a view, because both calls below act on it.
            if (!grid.HasGridView)
                return;

            // The named bar item is shown for anonymous users and hidden for everyone else.
            grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new string[] { ResourceStrings.GetString2(159656) });
            // The first argument is true only when nothing is selected. The same four keys are
            // passed again by Grid_RowFiltered with false.
            grid.ApplyColumnFilter(!grid.HasSelectedItems(false), new string[]
            {
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(159720),
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(159656)
            });
        }

        /// <summary>
        /// After any row filter, the four keys get false regardless of selection, and that state
        /// lasts until the next UpdateButtonStates call.
        /// </summary>
        private void Grid_RowFiltered(object sender, EventArgs e)
        {
            if (grid.HasGridView)
            {
                grid.ApplyColumnFilter(false, new string[]
                {
                    ResourceStrings.GetString2(159720),
                    ResourceStrings.GetString2(159656),
                    ResourceStrings.GetString2(160009),
                    ResourceStrings.GetString2(160034)
                });
            }
        }

        /// <summary>
        /// Runs after every grid load, so toolbar and column state match the new rows.
        /// </summary>
        private void Grid_DataLoaded(object sender, EventArgs e)
        {
            UpdateButtonStates();
        }
        
        /// <summary>
        /// Free used resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components and the employee service created by this form are
            // released. ProviderService comes from the global configuration and is not disposed
            // here.
            if (disposing)
            {
                components?.Dispose();
                EmployeeService?.Dispose();
            }
            // Called in both cases so the EntityEditForm base can release its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AuditTrailForm));
            this.pnlFilters = new PanelControl();
            this.actionTypeCombo = new CheckedComboBoxEdit();
            this.lblUser = new LabelControl();
            this.employeeLookup = new SearchLookUpControl();
            this.caseSelector = new RelationSelector();
            this.dateRangeFilter = new DateRangeSelector();
            this.lblAuditType = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilters)).BeginInit();
            this.pnlFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionTypeCombo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.pnlFilters);
            this.topPanel.Size = new System.Drawing.Size(816, 161);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.pnlFilters, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 165);
            this.gridPanel.Size = new System.Drawing.Size(816, 323);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(726, 0);
            this.rightPanel.Size = new System.Drawing.Size(90, 161);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(90, 76);
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 76);
            this.statusPanel.Size = new System.Drawing.Size(90, 85);
            this.statusPanel.TabIndex = 1;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F,
                                                                          System.Drawing.FontStyle.Regular,
                                                                          System.Drawing.GraphicsUnit.Point, 0);
            this.statusSwitcher.Appearance.Options.UseFont = true;
            this.statusSwitcher.Location = new System.Drawing.Point(16, 0);
            this.statusSwitcher.Size = new System.Drawing.Size(74, 0);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new System.Drawing.Point(14, 10);
            this.toolbar.State = CommentPermissions.Export;
            this.toolbar.Size = new System.Drawing.Size(76, 134);
            // 
            // grid
            // 
            this.grid.Font = new System.Drawing.Font("Tahoma", 9F,
                                                     System.Drawing.FontStyle.Regular,
                                                     System.Drawing.GraphicsUnit.Point, 0);
            this.grid.SecondaryPanelVisible = true;
            this.grid.Size = new System.Drawing.Size(816, 319);
            this.grid.IsAutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(816, 4);
            // 
            // pnlFilters
            // 
            this.pnlFilters.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlFilters.Appearance.Options.UseBackColor = true;
            this.pnlFilters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFilters.Controls.Add(this.actionTypeCombo);
            this.pnlFilters.Controls.Add(this.lblUser);
            this.pnlFilters.Controls.Add(this.employeeLookup);
            this.pnlFilters.Controls.Add(this.caseSelector);
            this.pnlFilters.Controls.Add(this.dateRangeFilter);
            this.pnlFilters.Controls.Add(this.lblAuditType);
            this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilters.Location = new System.Drawing.Point(0, 0);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new System.Drawing.Size(726, 161);
            this.pnlFilters.TabIndex = 0;
            // 
            // actionTypeCombo
            // 
            this.actionTypeCombo.Location = new System.Drawing.Point(68, 89);
            this.actionTypeCombo.Name = "cmbActions";
            this.actionTypeCombo.Properties.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[]
                {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
                });
            this.actionTypeCombo.Size = new System.Drawing.Size(194, 20);
            this.actionTypeCombo.TabIndex = 2;
            // 
            // lblUser
            // 
            this.lblUser.Appearance.Font = new System.Drawing.Font("Tahoma", 9F,
                                                                   System.Drawing.FontStyle.Regular,
                                                                   System.Drawing.GraphicsUnit.Point, 0);
            this.lblUser.Appearance.Options.UseFont = true;
            this.lblUser.Location = new System.Drawing.Point(0, 125);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(26, 15);
            this.lblUser.TabIndex = 18;
            this.lblUser.Text = "User";
            // 
            // employeeLookup
            // 
            this.employeeLookup.DesignTimeElementType = null;
            this.employeeLookup.SelectedId = null;
            this.employeeLookup.IgnoredOnSearch = false;
            this.employeeLookup.Location = new System.Drawing.Point(68, 123);
            this.employeeLookup.MaximumSize = new System.Drawing.Size(1000, 22);
            this.employeeLookup.MinimumSize = new System.Drawing.Size(100, 22);
            this.employeeLookup.Name = "filterUser";
            this.employeeLookup.Size = new System.Drawing.Size(194, 22);
            this.employeeLookup.TabIndex = 3;
            this.employeeLookup.ToolTipText = "";
            // 
            // caseSelector
            // 
            this.caseSelector.CheckText = ResourceStrings.GetString2(18050);
            this.caseSelector.IsChecked = false;
            this.caseSelector.IgnoredOnSearch = true;
            this.caseSelector.Location = new System.Drawing.Point(290, 5);
            this.caseSelector.Margin = new System.Windows.Forms.Padding(0);
            this.caseSelector.Name = "filterAuditType";
            this.caseSelector.CheckPanelVisible = true;
            this.caseSelector.ShowLoadingForm = true;
            this.caseSelector.WarningVisible = true;
            this.caseSelector.Size = new System.Drawing.Size(416, 140);
            this.caseSelector.TabIndex = 4;
            this.caseSelector.UseSelectable = false;
            // 
            // dateRangeFilter
            // 
            this.dateRangeFilter.LabelWidth = 68;
            this.dateRangeFilter.EndDate = null;
            this.dateRangeFilter.Location = new System.Drawing.Point(0, 5);
            this.dateRangeFilter.Margin = new System.Windows.Forms.Padding(0);
            this.dateRangeFilter.Name = "filterDates";
            this.dateRangeFilter.Size = new System.Drawing.Size(262, 74);
            this.dateRangeFilter.StartDate = null;
            this.dateRangeFilter.TabIndex = 1;
            // 
            // lblAuditType
            // 
            this.lblAuditType.Appearance.Font = new System.Drawing.Font("Tahoma", 9F,
                                                                        System.Drawing.FontStyle.Regular,
                                                                        System.Drawing.GraphicsUnit.Point,
                                                                        0);
            this.lblAuditType.Appearance.Options.UseFont = true;
            this.lblAuditType.Location = new System.Drawing.Point(0, 92);
            this.lblAuditType.Name = "lblAuditType";
            this.lblAuditType.Size = new System.Drawing.Size(62, 15);
            this.lblAuditType.TabIndex = 6;
            this.lblAuditType.Text = "Audit Type";
            // 
            // AuditTrailForm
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
            this.ClientSize = new System.Drawing.Size(816, 488);
            this.FormHelpSection = ErrorCode.Code153;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("AuditEntriesBaseForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(850, 3000);
            this.MinimumSize = new System.Drawing.Size(850, 550);
            this.Source = CommentPermissions.Export;
            this.Name = "AuditEntriesBaseForm";
            this.Text = "Audit";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilters)).EndInit();
            this.pnlFilters.ResumeLayout(false);
            this.pnlFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionTypeCombo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
