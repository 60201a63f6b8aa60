/*
 * Windows Forms screen that lists patient credits in a read-only grid, optionally narrowed by a
 * start and end date. The constructor builds the grid through a builder callback and then clears
 * the filters. Search validates the date range, fetches rows on a background thread through a
 * service created per call, and binds them. Reset empties the dates, errors and grid rows.
 * Selecting exactly one row reveals an account-management item that opens a modal dialog for that
 * row's id, and the grid's data-changed callback reloads every credit with no date bounds.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountCredits;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry42))]
    internal class AccountCreditsForm : ScannerForm
    {
        /// <summary>
        /// Presenter returned by CreateGridBuilder, used to bind rows, read selected row ids and
        /// toggle named items. It is assigned only in InitializeGrids, so every method using it
        /// depends on the constructor having run outside design mode.
        /// </summary>
        private IGridPresenter<PatientCreditsDTO> entityCache;

        #region Constants
        /// <summary>
        /// Name of the parent "more options" bar item whose child holds the account-management
        /// entry.
        /// </summary>
        private const string BAR_MORE_OPTIOSN = "barMoreOptions";
        private const string BTN_ACCOUNT_MANAGEMENT_NAME = "btnAccountManagement";
        #endregion

        #region Components
        private IContainer components;

        private PanelControl MainPanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expressGridEditEntity;
        private PanelControl pnlOption;
        private LabeledStatusBox chkEndDate;
        private LabeledStatusBox chkStartDate;
        private SimpleButton btnSearch;
        private DateTimeSelector deEndDate;
        private DateTimeSelector deStartDate;
        private SimpleButton btnReset;
        #endregion

        public AccountCreditsForm() : base()
        {
            InitializeComponent();
            // In design mode construction stops after layout, leaving entityCache null and the
            // filters untouched.
            if (DesignMode)
                return;

            // The grid must be built before RefreshFilterControls runs, because that method calls
            // entityCache.SetColumnsVisibility.
            InitializeGrids();
            RefreshFilterControls();
        }

        private void InitializeGrids()
        {
            entityCache = expressGridEditEntity.CreateGridBuilder<PatientCreditsDTO>(ConfigureCreditsGrid);
            expressGridEditEntity.RowSelected += _expressGrid_RowSelected;
        }
        
        /// <summary>
        /// Returns the screen to its initial state: both dates empty, no error icons, no grid rows,
        /// and the account-management entry hidden until a single row is selected again.
        /// </summary>
        private void RefreshFilterControls()
        {
            deStartDate.SetValue(null);
            deEndDate.SetValue(null);

            ClearFilterErrors();

            expressGridEditEntity.Clear();
            entityCache.SetColumnsVisibility(false, new[] { BTN_ACCOUNT_MANAGEMENT_NAME });
        }

        /// <summary>
        /// Fails only when both dates are set and the start is later than the end; an empty date
        /// passes, so open-ended ranges are allowed. The comparison is strict, so a start equal to
        /// the end is valid.
        /// </summary>
        private bool ValidateFilters()
        {
            // Errors from an earlier failed check are cleared first so they do not linger once the
            // user corrects the range.
            ClearFilterErrors();

            bool valid = true;
            if(deStartDate.Value != null && deEndDate.Value != null)
            {
                if (deStartDate.Value.Value > deEndDate.Value.Value)
                {
                    SetFieldError(deStartDate, ReviewStage.Submitted, global::LIS.Properties.Resources.DateRangeStartDateGreaterThanEndDate, ErrorIconAlignment.MiddleLeft);
                    SetFieldError(deEndDate, ReviewStage.Submitted, global::LIS.Properties.Resources.DateRangeStartDateGreaterThanEndDate, ErrorIconAlignment.MiddleLeft);
                    valid = false;
                }
            }

            return valid;
        }

        private void ClearFilterErrors()
        {
            ClearFieldError(deStartDate);
            ClearFieldError(deEndDate);
        }

        /// <summary>
        /// Invoked by the grid's data-changed callback; passing null for both bounds requests all
        /// credits. The splash is closed in finally even if the load throws.
        /// </summary>
        private async void LoadAllCredits()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            try
            {
                var credits = await GetResult(null, null);
                entityCache.BindRows(credits);
                // Clears any selection carried over from the previous row set.
                expressGridEditEntity.UnSelectAllRow();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The service call runs on the thread pool so the UI thread stays responsive; a service
        /// instance is created and disposed inside each call, and a null bound means no limit on
        /// that side.
        /// </summary>
        private async Task<List<PatientCreditsDTO>> GetResult(DateTime? startDate, DateTime? endDate)
        {
            return await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AccountCreditsService>())
                {
                    return service.GetPatientCredits(startDate, endDate);
                }
            });
        }

        #region Event Handlers
        private void btnReset_Click(object sender, EventArgs e)
        {
            RefreshFilterControls();
        }

        private async void btnSearch_Click(object sender, EventArgs e)
        {
            // An invalid range returns before the splash appears, so the error icons stay visible
            // and no query is made.
            if (!ValidateFilters())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            try
            {
                var credits = await GetResult(deStartDate.Value, deEndDate.Value);
                entityCache.BindRows(credits);
                expressGridEditEntity.UnSelectAllRow();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void barButtonAccountManagement_ItemClick(object sender, ItemClickEventArgs e)
        {
            // GetRowIds yields nothing when no row is selected, and FirstOrDefault then gives 0,
            // which is treated as no selection.
            var selectedPatientSampleID = entityCache.GetRowIds().FirstOrDefault();
            if (selectedPatientSampleID is 0)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var frmAccountManagement = new AccountManagementPatientForm(selectedPatientSampleID);

            // The splash covers the dialog's construction and is closed before ShowDialog, which
            // blocks until the dialog closes; the using block then disposes the dialog.
            using (frmAccountManagement)
            {
                SplashHelper.CloseSplash(true);
                frmAccountManagement.ShowDialog(this);
            }
        }

        private void _expressGrid_RowSelected(object sender, RowselectedEventArgs e)
        {
            // Exactly one selected row shows the account-management entry; zero or several rows
            // hide it.
            bool isEnabled = e.RowCount == 1;
            entityCache.SetColumnsVisibility(isEnabled, new string[] { BTN_ACCOUNT_MANAGEMENT_NAME });
        }
        #endregion

        /// <summary>
        /// Occurs when the component is disposed by a call to the Dispose method
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing 
                && components != null)
            {
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Initialize the components in the component
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new DevExpress.XtraEditors.PanelControl();
            this.expressGridEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.pnlOption = new DevExpress.XtraEditors.PanelControl();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.deEndDate = new DateTimeSelector();
            this.deStartDate = new DateTimeSelector();
            this.chkEndDate = new LabeledStatusBox();
            this.chkStartDate = new LabeledStatusBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).BeginInit();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOption)).BeginInit();
            this.pnlOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1068, 4);
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.MainPanel.Controls.Add(this.expressGridEditEntity);
            this.MainPanel.Location = new System.Drawing.Point(0, 89);
            this.MainPanel.Name = "panelControlBrowse";
            this.MainPanel.Size = new System.Drawing.Size(1068, 563);
            this.MainPanel.TabIndex = 1;
            // 
            // expressGridEditEntity
            // 
            this.expressGridEditEntity.CurrentReportType = ReportTypeEnum.None;
            this.expressGridEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressGridEditEntity.Editable = false;
            this.expressGridEditEntity.Location = new System.Drawing.Point(2, 2);
            this.expressGridEditEntity.Name = "expressGridEdit";
            this.expressGridEditEntity.ReadOnly = true;
            this.expressGridEditEntity.ShowRadioButtonFilters = false;
            this.expressGridEditEntity.Size = new System.Drawing.Size(1064, 559);
            this.expressGridEditEntity.TabIndex = 0;
            // 
            // pnlOption
            // 
            this.pnlOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOption.Controls.Add(this.btnReset);
            this.pnlOption.Controls.Add(this.deEndDate);
            this.pnlOption.Controls.Add(this.deStartDate);
            this.pnlOption.Controls.Add(this.chkEndDate);
            this.pnlOption.Controls.Add(this.chkStartDate);
            this.pnlOption.Controls.Add(this.btnSearch);
            this.pnlOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOption.Location = new System.Drawing.Point(0, 4);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(1068, 85);
            this.pnlOption.TabIndex = 2;
            // 
            // btnReset
            // 
            this.btnReset.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.btnReset.Location = new System.Drawing.Point(990, 48);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // deEndDate
            // 
            this.deEndDate.AllowEmptyDate = true;
            this.deEndDate.Location = new System.Drawing.Point(96, 51);
            this.deEndDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.deEndDate.MinDate = new System.DateTime(0);
            this.deEndDate.Name = "deEndDate";
            this.deEndDate.TimeVisible = false;
            this.deEndDate.Size = new System.Drawing.Size(240, 22);
            this.deEndDate.TabIndex = 6;
            this.deEndDate.Tag = "Save";
            // 
            // deStartDate
            // 
            this.deStartDate.AllowEmptyDate = true;
            this.deStartDate.Location = new System.Drawing.Point(96, 23);
            this.deStartDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.deStartDate.MinDate = new System.DateTime(0);
            this.deStartDate.Name = "deStartDate";
            this.deStartDate.TimeVisible = false;
            this.deStartDate.Size = new System.Drawing.Size(240, 22);
            this.deStartDate.TabIndex = 5;
            this.deStartDate.Tag = "Save";
            // 
            // chkEndDate
            // 
            this.chkEndDate.LabelText = ResourceStrings.GetString2(193120);
            this.chkEndDate.Location = new System.Drawing.Point(6, 51);
            this.chkEndDate.Name = "chkEndDate";
            this.chkEndDate.BadgeVisible = false;
            this.chkEndDate.Size = new System.Drawing.Size(84, 26);
            this.chkEndDate.TabIndex = 4;
            this.chkEndDate.TabStop = false;
            // 
            // chkStartDate
            // 
            this.chkStartDate.LabelText = ResourceStrings.GetString2(193156);
            this.chkStartDate.Location = new System.Drawing.Point(6, 25);
            this.chkStartDate.Name = "chkStartDate";
            this.chkStartDate.BadgeVisible = false;
            this.chkStartDate.Size = new System.Drawing.Size(84, 26);
            this.chkStartDate.TabIndex = 3;
            this.chkStartDate.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.btnSearch.Location = new System.Drawing.Point(990, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // Appearance
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // AccountCreditsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1068, 652);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.pnlOption);
            this.Name = "AccountCreditsBrowser";
            this.Text = "Credits and Refunds";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlOption, 0);
            this.Controls.SetChildIndex(this.MainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).EndInit();
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOption)).EndInit();
            this.pnlOption.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Builder callback passed to CreateGridBuilder. It starts from an empty list source and
        /// adds a hidden Id column (also hidden from customization), plus name, date of birth and a
        /// formatted amount column. It enables the group panel, disables auto-filter, hooks
        /// LoadAllCredits to data changes, and nests the account-management entry under the options
        /// item.
        /// </summary>
        private void ConfigureCreditsGrid(IGridView<PatientCreditsDTO> gridView)
        {
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<PatientCreditsDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(x => x.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.DoB, column => column.WithCaption(ResourceStrings.GetString2(406431)), null, null, null, null, false, Priority2.None, null, false)
                    .AddFormattedTextColumn(x => x.Amount, column => column.WithCaption(ResourceStrings.GetString2(170995)), null, null, null))
                .SetShowGroupPanel(true)
                .OnDataChanged(LoadAllCredits)
                .AddBarItem(new LISBarItem
                {
                    Name = BAR_MORE_OPTIOSN,
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // This name is the key that RefreshFilterControls and the row-selected
                            // handler pass to SetColumnsVisibility.
                            Name = BTN_ACCOUNT_MANAGEMENT_NAME,
                            Caption = ResourceStrings.GetString2(119186),
                            Image = global::LIS.Properties.Resources.Account,
                            ClickEvent = barButtonAccountManagement_ItemClick
                        }
                    }
                })
                .SetAutoFilter(false);
        }
    }
}
