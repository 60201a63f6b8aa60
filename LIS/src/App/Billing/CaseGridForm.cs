/*
 * Shows cases in an editable grid, loaded either by case id or as the cases linked to one
 * transaction. The async factories create the form, fetch cases from the service layer on a
 * thread-pool task and add them to the grid before returning. Toolbar items remove rows, open one
 * case in CaseEditForm, or pick more cases. Each path that reloads first passes the existing rows
 * for the affected ids to FilterRows and then adds freshly loaded copies. A filter menu swaps a
 * shared predicate field that is applied to the grid, and row-selection events drive the toolbar
 * items' state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Pickers.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class CaseGridForm : ScannerForm
    {
        /// <summary>
        /// Serves as this bar item's Name and as the key in the enable and visibility calls, so all
        /// of these must use the same string.
        /// </summary>
        private const String barButtoneditGridCaseActionName = "barButtoneditGridCase";
        /// <summary>
        /// Set by the filter-menu handler and applied in OnShowCaseCountChanged; it stays null
        /// until a menu value is handled.
        /// </summary>
        private Func<CaseDTO, bool> barButtoneditGridCaseFilterPredicate;
        private GridEditor<CaseDTO> CaseGridEngine { get; set; }
        private IContainer components;
        private PanelControl topPanel;
        private PanelControl gridPanel;
        private ExpressGridEditEntity expressGridEditEntity;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        /// <summary>
        /// Like the action name, these values are both bar item names and lookup keys for later
        /// enable and visibility calls.
        /// </summary>
        private String barButtonRemoveCaseName = ResourceStrings.GetString2(268047);
        private String barButtonAddCaseName = ResourceStrings.GetString2(268092);

        /// <summary>
        /// Private, so instances come only from the static factories. InitializeComponent must run
        /// first because InitializeEntityGrid uses the expressGridEditEntity it creates.
        /// </summary>
        private CaseGridForm()
        {
            InitializeComponent();
            InitializeEntityGrid();
        }

        /// <summary>
        /// Awaits the load before returning, so the caller gets a form that already holds the rows
        /// for caseIds.
        /// </summary>
        public static async Task<CaseGridForm> CreateAsync(IEnumerable<int> caseIds)
        {
            var form = new CaseGridForm();
            await form.ReloadCasesAsync(caseIds);
            return form;
        }

        /// <summary>
        /// Loads only when exactly one transaction id is given. For example, [7] loads the cases of
        /// transaction 7, while [] or [7, 8] return a form with an empty grid.
        /// </summary>
        public static async Task<CaseGridForm> CreateForSingleAsync(IEnumerable<int> transactionIds)
        {
            var form = new CaseGridForm();
            var ids = transactionIds.ToList();
            if (ids.Any() && ids.Count() == 1)
            {
                await form.ReloadTransactionCasesAsync(ids.Single());
            }
            return form;
        }

        /// <summary>
        /// Adds the loaded cases and then clears selection, so the toolbar starts from its
        /// no-selection state.
        /// </summary>
        private async Task ReloadTransactionCasesAsync(int transactionId)
        {
            var cases = await LoadTransactionCasesAsync(transactionId);
            this.CaseGridEngine.AddRange(cases);
            this.expressGridEditEntity.UnSelectAllRow();
        }

        private async Task ReloadCasesAsync(IEnumerable<int> caseIds)
        {
            var cases = await LoadCasesAsync(caseIds);
            this.CaseGridEngine.AddRange(cases);
            this.expressGridEditEntity.UnSelectAllRow();
        }

        private void InitializeEntityGrid()
        {
            // Builds the grid over an empty list. The Id column is hidden and cannot be shown
            // through customization. Status and Priority are shown as text through EnumHelper.
            // Rows sort by Id descending.
            CaseGridEngine = this.expressGridEditEntity
                .CreateGridBuilder<CaseDTO>((gridEditEngine) =>
                {
                    gridEditEngine.SetDataSourceWithType(GridDataSourceType.List, new List<CaseDTO>())
                        .ConfigureGrid(columns => columns
                            .AddTextColumn(c => c.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(),
                                null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Code, column => column.WithCaption("Case No.").WithSortOrder(ColumnSortOrder.Descending),
                                null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Status, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120),
                                null, status => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<CaseStatus>(status, true), null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Priority, column => column.WithCaption(ResourceStrings.GetString2(146692)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120),
                                null, priority => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<CasePriority>(priority, true), null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.AssigneeLastName, column => column.WithCaption("Assigned Last Name"),
                                null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.AssigneeFirstName, column => column.WithCaption("Assigned First Name"),
                                null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.CreationDate, column => column.WithCaption(ResourceStrings.GetString2(330449)).WithVisible(false),
                                null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.ClientName, column => column.WithCaption(ResourceStrings.GetString2(147337)),
                                null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Subject, column => column.WithCaption(ResourceStrings.GetString2(147301)),
                                null, null, null, null, false, Priority2.None, null, false))
                        .SetShowGroupPanel(true)
                        .SetAutoFilter(false)
                        .AddBarItem(
                            new LISBarItem()
                            {
                                Name = barButtonRemoveCaseName,
                                Caption = ResourceStrings.GetString2(159609),
                                Image = Resources.Minus,
                                ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveSelectedClick)
                            })
                        .AddBarItem(
                            new LISBarItem()
                            {
                                Name = barButtoneditGridCaseActionName,
                                Caption = $"Action",
                                Image = Resources.edit_oclimg16,
                                ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonProcessing_ItemClick)
                            })
                        .AddBarItem(
                            new LISBarItem()
                            {
                                Name = barButtonAddCaseName,
                                Caption = ResourceStrings.GetString2(268022),
                                Image = Resources.search_oclimg16,
                                ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAddCase_ItemClick),
                                DefaultEnabled = true
                            })
                        .SortBy(c => c.Id, ColumnSortOrder.Descending);
                }
                );

            // Fills the radio filter from the described items of FilterCasesPicker, passing 0 as
            // the initial index; choosing an item raises ValueChanged, handled below.
            var caseStatus = EnumItem.GetDescribedEnumItems<FilterCasesPicker>();
            this.expressGridEditEntity.SetFilterItems(caseStatus, 0);
            this.expressGridEditEntity.Reload += new EventHandler(ExpressGridEditEntity_Reload);
            this.expressGridEditEntity.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(ExpressGridEditEntity_OnRowSelected);
            this.expressGridEditEntity.ValueChanged += new ExpressGridEditEntity.ValueChangedHandler(this.ExpressGridEditEntity_OnSelectedMenuChanged);
        }

        /// <summary>
        /// Runs as async void from the grid's Reload event. It reads the ids of the rows visible at
        /// that moment, so rows hidden by the current filter are not refreshed.
        /// </summary>
        private async void ExpressGridEditEntity_Reload(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400637), false, false, ParentFormState.Locked);
            var caseIds = this.CaseGridEngine.GetVisibleRows().Select(c => c.Id).ToArray();
            await RefreshCasesAsync(caseIds);
            SplashHelper.CloseSplash(true);
        }

        private void ExpressGridEditEntity_OnSelectedMenuChanged(object sender, SelectedValueEventArgs e)
        {
            // The current user id is captured here, so the predicates built below keep comparing
            // against this value until the menu changes again.
            FilterCasesPicker menu = (FilterCasesPicker)e.SelectedValue;
            var assigneeId = UserAuthenticator.CurrentUserId;
            switch (menu)
            {
                case FilterCasesPicker.AllCases:
                    barButtoneditGridCaseFilterPredicate = c => true;
                    break;
                case FilterCasesPicker.OpenCases:
                    barButtoneditGridCaseFilterPredicate = c => c.Status == CaseStatus.Open;
                    break;
                case FilterCasesPicker.ClosedCases:
                    barButtoneditGridCaseFilterPredicate = c => c.Status == CaseStatus.Closed;
                    break;
                case FilterCasesPicker.MyOpenCases:
                    barButtoneditGridCaseFilterPredicate = c => c.Status == CaseStatus.Open && c.AssigneeId == assigneeId;
                    break;
                case FilterCasesPicker.MyCases:
                    barButtoneditGridCaseFilterPredicate = c => c.AssigneeId == assigneeId;
                    break;
                // Any other value leaves the previous predicate in place, and it is still
                // reapplied below.
                default:
                    break;
            }
            OnShowCaseCountChanged();
        }

        private void OnShowCaseCountChanged()
        {
            InvokeOnUiThread3(() =>
            {
                // Passes a one-element array holding the current predicate.
                this.CaseGridEngine.AddFilters(new[] { this.barButtoneditGridCaseFilterPredicate });
                // Changing the filter clears selection and disables the items that need a selection. No row
                // stays selected from the old filter.
                this.expressGridEditEntity.SetBarItemEnabled(false, new[] { barButtonRemoveCaseName, barButtoneditGridCaseActionName });
                this.expressGridEditEntity.UnSelectAllRow();
            });
        }

        /// <summary>
        /// Rebuilds the selection arguments from the grid's current selected count and rows, with
        /// null as the first argument. It feeds them to the row-selected handler so the toolbar
        /// matches the grid after rows were removed or reloaded.
        /// </summary>
        private void OnShowTotalCaseReoadCount()
        {
            InvokeOnUiThread3(() =>
            {
                var count = this.CaseGridEngine.GetSelectedCount();
                var cases = this.CaseGridEngine.GetRows();
                ExpressGridEditEntity_OnRowSelected(this.CaseGridEngine.GetGridView(), new RowselectedEventArgs(null, count, cases));
            });
        }

        /// <summary>
        /// For example, one selected row gives both flags true; three give hasSelectedRow true and
        /// onSingleSelect false; zero gives both false.
        /// </summary>
        private void ExpressGridEditEntity_OnRowSelected(object sender, RowselectedEventArgs e)
        {
            var rowCount = e.RowCount;
            bool onSingleSelect = (rowCount == 1);
            bool HasSelectedRow = (rowCount > 0);
            PerformDefaultActionButtonEnableToState(HasSelectedRow, onSingleSelect);
        }

        private async void barButtonAddCase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The splash is closed before the modal dialog opens and shown again only if the
            // dialog returned ids. An empty selection returns with no reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var frm = new CaseEditForm() { Source = CommentPermissions.Delete })
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, this);

                var selectedIds = frm.SelectedIds.ToList();
                if (!selectedIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Rows already in the grid with the chosen ids go through FilterRows before the
                // loaded copies are added, the same order RefreshCasesAsync keeps.
                this.CaseGridEngine.FilterRows(c => selectedIds.Contains(c.Id));
                var cases = await LoadCasesAsync(selectedIds);
                this.CaseGridEngine.AddRange(cases);
                this.expressGridEditEntity.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void barButtonProcessing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Single throws unless GetRowIds yields exactly one id. The action item's state
            // follows onSingleSelect from the row-selected handler.
            var caseIdSelected = CaseGridEngine.GetRowIds().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var frm = new CaseEditForm())
            {
                frm.SetSelectedId(caseIdSelected);
                // Set before the dialog is shown.
                frm.CloseOnModalUpdate = true;

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                // Reloads only the edited case after the dialog closes, whether or not anything
                // changed in it.
                await RefreshCasesAsync(new int[] { caseIdSelected });

                this.expressGridEditEntity.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnRemoveSelectedClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Makes no service call. The ids are passed to FilterRows, and the selection count and
            // toolbar state are then recomputed from the grid.
            IEnumerable<int> selectedIds = this.CaseGridEngine.GetRowIds();
            this.CaseGridEngine.FilterRows(c => selectedIds.Contains(c.Id));
            OnShowTotalCaseReoadCount();
        }

        private async Task RefreshCasesAsync(IEnumerable<int> caseIds)
        {
            // The current rows for these IDs go through FilterRows first, and the freshly loaded
            // copies are then handed to AddRange. The add and remove handlers use the same order,
            // so keep the two steps in this order.
            InvokeOnUiThread3(() => this.CaseGridEngine.FilterRows(c => caseIds.Contains(c.Id)));
            // The load runs on a thread-pool task. Grid calls around it go through
            // InvokeOnUiThread3.
            var loadedCases = await LoadCasesAsync(caseIds);
            InvokeOnUiThread3(() =>
            {
                this.CaseGridEngine.AddRange(loadedCases);
                this.expressGridEditEntity.UnSelectAllRow();
            });
            // Recomputes toolbar state after the rows changed.
            OnShowTotalCaseReoadCount();
        }

        private void PerformDefaultActionButtonEnableToState(bool hasSelectedRow, bool onSingleSelect)
        {
            // Uses hasSelectedRow for the remove item and onSingleSelect for the action item,
            // matching by the names given to AddBarItem.
            this.CaseGridEngine.SetColumnsVisibility(hasSelectedRow, new string[] { barButtonRemoveCaseName });
            this.CaseGridEngine.SetColumnsVisibility(onSingleSelect, new string[] { barButtoneditGridCaseActionName });
        }

        private Task<List<CaseDTO>> LoadCasesAsync(IEnumerable<int> caseIds)
        {
            // Task.Run keeps the service call off the calling thread. The service is created and
            // disposed inside the task, and the result is materialised with ToList before
            // disposal.
            return Task.Run(() =>
            {
                using (CaseService caseService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>())
                {
                    return caseService.GetCaseById(caseIds).ToList();
                }
            });
        }

        private Task<List<CaseDTO>> LoadTransactionCasesAsync(int transactionId)
        {
            return Task.Run(() =>
            {
                using (TransactionService sqlService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
                {
                    using (CaseService caseService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>())
                    {
                        // This Select is deferred, so it is evaluated only when GetCaseById
                        // enumerates it, while both services are still inside their using blocks.
                        var caseIds = sqlService.GetTransactionCases(transactionId)
                            .Select(item => item.Id);
                        return caseService.GetCaseById(caseIds).ToList();
                    }
                }
            });
        }

        internal IEnumerable<int> GetCaseIds()
        {
            // Deferred, so the ids reflect the grid's visible rows when the caller enumerates
            // them, not when this method is called.
            return this.CaseGridEngine.GetVisibleRows().Select(c => c.Id);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. Because of the SetChildIndex calls, HeaderPanel is docked first, then
        /// topPanel at the bottom, and gridPanel fills the remainder. With a 532-pixel client
        /// height, that is 4 for the header, 47 for topPanel at y 485, and 481 for the grid at y 4.
        /// btnSave and btnCancel close a modal dialog with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new PanelControl();
            this.btnCancel = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.gridPanel = new PanelControl();
            this.expressGridEditEntity = new ExpressGridEditEntity();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1303, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.btnCancel);
            this.topPanel.Controls.Add(this.btnSave);
            this.topPanel.Dock = DockStyle.Bottom;
            this.topPanel.Location = new Point(0, 485);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(1303, 47);
            this.topPanel.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Appearance.FontSizeDelta = 1;
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = Resources.cancel_oclimg16;
            this.btnCancel.Location = new Point(1197, 12);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new Size(103, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Appearance.FontSizeDelta = 1;
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.ImageOptions.Image = Resources.save_oclimg16;
            this.btnSave.Location = new Point(1062, 12);
            this.btnSave.Name = ResourceStrings.GetString2(106261);
            this.btnSave.Size = new Size(103, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.expressGridEditEntity);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 4);
            this.gridPanel.Name = ResourceStrings.GetString2(169448);
            this.gridPanel.Size = new Size(1303, 481);
            this.gridPanel.TabIndex = 2;
            // 
            // expressGridEditEntity
            // 
            this.expressGridEditEntity.CurrentReportType = default(ReportTypeEnum);
            this.expressGridEditEntity.DataSource = null;
            this.expressGridEditEntity.Dock = DockStyle.Fill;
            this.expressGridEditEntity.Location = new Point(0, 0);
            this.expressGridEditEntity.Name = ResourceStrings.GetString2(267949);
            this.expressGridEditEntity.ReadOnly = false;
            this.expressGridEditEntity.ShowRadioButtonFilters = true;
            this.expressGridEditEntity.Size = new Size(1303, 481);
            this.expressGridEditEntity.TabIndex = 0;
            // 
            // CaseGridForm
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
            this.ClientSize = new Size(1303, 532);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.Name = ResourceStrings.GetString2(267966);
            this.Text = ResourceStrings.GetString2(267997);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
