/*
 * Copies call rules from one source client to one or more target clients, with options to also
 * copy contacts and physicians. The constructor creates the services, builds the rule grid and
 * target-client list, starts loading the source-client lookup without awaiting it, and then wires
 * the buttons. Picking a source client reloads its active rules into the grid off the UI thread.
 * The copy runs on a worker thread using values read from the controls beforehand. If it returns
 * any summaries, the user can open them in a summary dialog.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Owns both services and the grid presenter. Dispose releases them, so they must not be used
    /// after the form is disposed.
    /// </summary>
    internal class CallRuleCopierForm : ScannerForm
    {
        #region Fields

        private CallRuleService _entityService;
        private ClientService _clientService;
        private IGridPresenter<CallRuleDTO> _bindDataSource;
        private System.ComponentModel.IContainer components;
        private PanelControl pnlTop;
        private SimpleButton btnClear;
        private SimpleButton btnCopy;
        private LabeledStatusBox lblClient;
        private SearchLookUpControl cmbClient;
        private LookupPanel lstClients;
        private BillingSummaryPanel dgrdData;
        private CheckEdit cbxCopyContacts;
        private CheckEdit cbxCopyPhysicians;
        private GroupControl grpTargetClients;
        private GroupControl grpSourceClient;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// InitializeServices must run before SetupDataGrid, because SetupDataGrid queries
        /// _entityService to build the grid's initial rows.
        /// </summary>
        public CallRuleCopierForm(int? clientId)
        {
            InitializeComponent();
            InitializeServices();

            SetupDataGrid(clientId);
            SetupClient();

            // LoadData starts on the UI thread and its awaits resume there, so the
            // source-client lookup is bound and preselected on the UI thread once the query completes.
            _ = LoadData(clientId);
            SetupForm();
        }

        #endregion

        #region Events

#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
        private async void BtnCopy_Click(object sender, EventArgs e)
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
        {
            // Only the source client and target list are checked here. The copy button stays
            // disabled until the grid reports at least one selected row.
            if (!IsValidForm()) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Control state is read into locals on the UI thread, so the Task.Run lambda never
            // touches the controls.
            IEnumerable<int> selectedRuleIds = dgrdData.SelectedRowHandles;
            IEnumerable<int> selectedClientIds = lstClients.SelectedIdsView;
            bool copyContacts = cbxCopyContacts.Checked;
            bool copyPhysicians = cbxCopyPhysicians.Checked;

            List<CallRuleCopierSummaryDTO> copyResult = await Task.Run(() => _entityService.Copy(selectedRuleIds, selectedClientIds, copyContacts, copyPhysicians));
            
            // Respuestas...
            SplashHelper.CloseSplash(true);
            // An empty result closes the splash without showing any message.
            if (copyResult.Any())
            {
                // A Yes answer opens the summary form. The splash covers its loading and is closed
                // before the modal dialog appears.
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.CallRuleCopierSuccess, null, LIS.Properties.Resources.Summary, LIS.Properties.Resources.Ok, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", ParentForm, SwitchState.Off) == DialogResult.Yes)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    using var ruleCopierCallSummaryForm = new CallRuleCopierSummaryForm();
                    ruleCopierCallSummaryForm.LoadSummaries(copyResult);
                    
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(ruleCopierCallSummaryForm, this);
                }
            }
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Handles the grid's PrintRequested event (wired in SetupDataGrid). Copy is enabled only
        /// while one or more rows are selected, so zero rows disables it again.
        /// </summary>
        private void DgrdData_RowSelected(object sender, SelectedRowsEventArgs e)
        {
            btnCopy.Enabled = e.SelectedRows > 0;
        }

#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
        /// <summary>
        /// A null selection becomes 0 through GetValueOrDefault, which passes the guard and
        /// refreshes with client 0. Only negative ids are skipped. The disposal check stops a late
        /// value change from touching a grid that is being torn down.
        /// </summary>
        private async void CmbClient_ValueChanged(object sender, EventArgs e)
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
        {
            if (dgrdData.IsDisposed || dgrdData.Disposing) return;

            int clientId = cmbClient.SelectedId.GetValueOrDefault();
            if (clientId < 0) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await RefreshData(clientId);
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #region Transactions

        /// <summary>
        /// Runs from the constructor without being awaited. The client query runs on a worker
        /// thread, and the lookup is then bound after the await.
        /// </summary>
        private async Task LoadData(int? clientId)
        {
            IQueryable<ClientDTO> clients = await Task.Run(() => _clientService.GetAll());
            cmbClient.SetFormType(typeof(ClientEditForm))
                .BindList<ClientDTO>(lookup => ConfigureClientGrid(lookup, clients));
            cmbClient.Delete();

            // The preselection happens before ValueChanged is subscribed, so setting SelectedId
            // here does not reload the grid. The grid keeps the rows SetupDataGrid bound for this
            // client id.
            if (clientId.HasValue)
            {
                await cmbClient.LoadAsync();
                cmbClient.SelectedId = clientId.Value;
            }
            cmbClient.ValueChanged += CmbClient_ValueChanged;
        }

        /// <summary>
        /// GetActives is filtered and materialized with ToList on the worker thread, so only the
        /// finished list is handed to the UI thread for BindRows.
        /// </summary>
        private async Task RefreshData(int clientId)
        {
            List<CallRuleDTO> results = await Task.Run(() => _entityService.GetActives()
                .Where(x => x.ClientId == clientId).ToList());
            InvokeOnUiThread3(() => _bindDataSource.BindRows(results));
        }

#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
        /// <summary>
        /// Registered as the grid's build action. It repeats the value-changed refresh for the
        /// currently selected source client, with the same null-to-0 and negative-id rules.
        /// </summary>
        private async void ReloadGrid()
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
        {
            if (dgrdData.IsDisposed || dgrdData.Disposing) return;

            int clientId = cmbClient.SelectedId.GetValueOrDefault();
            if (clientId < 0) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await RefreshData(clientId);
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #region Overridables

        /// <summary>
        /// The designer components are released only on an explicit dispose. The services and
        /// presenter are disposed on every call and then nulled, so a second call finds them null
        /// and skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            _entityService?.Dispose();
            _entityService = null;
            _clientService?.Dispose();
            _clientService = null;
            _bindDataSource?.Dispose();
            _bindDataSource = null;
            base.Dispose(disposing);
        }

        #endregion

        #region Utilities

        private void InitializeServices()
        {
            _clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
            _entityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CallRuleService>();
        }

        /// <summary>
        /// Rows with no contacts and no physicians are highlighted in red; a null list counts the
        /// same as an empty one. With a client id only that client's rules are bound; without one,
        /// every rule is bound.
        /// </summary>
        private void SetupDataGrid(int? clientId)
        {
            Func<CallRuleDTO, bool> ruleFilter = rule =>
                (rule.Contacts == null || !rule.Contacts.Any())
                && (rule.Physicians == null || !rule.Physicians.Any());
            Func<CallRuleDTO, Color> colorSelector = rule => Color.Red;

            IQueryable<CallRule> rules = clientId.HasValue
                ? _entityService.GetAllEntities().Where(x => x.ClientId == clientId)
                : _entityService.GetAllEntities();

            _bindDataSource = dgrdData.CreateDataSource<CallRule, CallRuleDTO>(grid => grid
                .WithMultiSelect(true)
                .EnableMasterView(false)
                .HighlightRows(ruleFilter, colorSelector)
                .BindRows(rules, CallRuleService.ProjectionGrid(), GridDataSourceType.List)
                .ConfigureColumn<string>(x => x.Code,
                    column => column.WithCaption(ResourceStrings.GetString2(160893)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(x => x.Name,
                    column => column.WithCaption(ResourceStrings.GetString2(160931)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(x => x.ActiveDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, false, Priority2.None, null, false)
                .WithBuildAction(ReloadGrid));

            // Drives the copy button's enabled state through DgrdData_RowSelected.
            dgrdData.PrintRequested += DgrdData_RowSelected;
        }

        /// <summary>
        /// The relation starts with an empty id list, so no target clients are preselected. Both
        /// sort levels use Code, Name and active state in descending order.
        /// </summary>
        private void SetupClient()
        {
            var relation = new ClientRelation { ListIds = new List<int>() };

            lstClients.SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), query => query
                    .SortBy(columns => columns
                        .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn<string>(x => x.ActiveDisplay,
                            column => column.WithCaption(ResourceStrings.GetString2(13842)),
                            null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn<string>(x => x.ActiveDisplay,
                            column => column.WithCaption(ResourceStrings.GetString2(13842)),
                            null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending))
                .Configure<ClientSummary>(grid => grid
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null));

            lstClients.RefreshLayout();
        }

        /// <summary>
        /// Overrides designer values: it hides the target list's check panel and required mark and
        /// shows the grid's row indicator. The copy button starts disabled until rows are selected.
        /// </summary>
        private void SetupForm()
        {
            lstClients.ShowCheckPanel = false;
            lstClients.ShowRequiredMark = false;
            dgrdData.ShowRowIndicator = true;

            btnCopy.Click += BtnCopy_Click;
            btnClear.Click += BtnClear_Click;
            btnCopy.Enabled = false;
        }

        /// <summary>
        /// Static so it depends only on its arguments. The display and value members come from
        /// resource strings, the same as the column captions.
        /// </summary>
        private static void ConfigureClientGrid(LookupEditor<ClientDTO> lookup, IQueryable<ClientDTO> clients)
        {
            lookup.SetSource(clients, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(x => x.Code, null, null, null, null)
                .AddColumn<string>(x => x.Name, null, null, null, null)
                .AddColumn<string>(x => x.ActiveDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null);
        }

        /// <summary>
        /// Both checks always run, so a missing source client and an empty target list are flagged
        /// together rather than stopping at the first error.
        /// </summary>
        private bool IsValidForm()
        {
            bool isValid = true;
            RequiredErrorProvider.Clear();

            if (!cmbClient.SelectedId.HasValue)
            {
                SetFieldError(cmbClient, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            if (!lstClients.SelectedIdsView.Any())
            {
                SetFieldError(lstClients, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Resets the options, target selection, source edit and error marks. The rule grid's rows
        /// are left as they are.
        /// </summary>
        private void ClearForm()
        {
            cbxCopyContacts.Checked = false;
            cbxCopyPhysicians.Checked = false;
            lstClients.ReloadSelection();
            cmbClient.CancelEdit();
            RequiredErrorProvider.Clear();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer layout: each BeginInit and SuspendLayout is matched by EndInit or ResumeLayout
        /// at the end. Control names and captions come from resource strings. The SetChildIndex
        /// calls leave the fill-docked grid at index 0, so it is docked last and takes the space
        /// below the top panel.
        /// </summary>
        private void InitializeComponent()
        {
            lblClient = new LabeledStatusBox();
            cmbClient = new SearchLookUpControl();
            lstClients = new LookupPanel();
            pnlTop = new PanelControl();
            grpTargetClients = new GroupControl();
            grpSourceClient = new GroupControl();
            cbxCopyPhysicians = new CheckEdit();
            cbxCopyContacts = new CheckEdit();
            btnClear = new SimpleButton();
            btnCopy = new SimpleButton();
            dgrdData = new BillingSummaryPanel();
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlTop)).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpTargetClients)).BeginInit();
            grpTargetClients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpSourceClient)).BeginInit();
            grpSourceClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cbxCopyPhysicians.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbxCopyContacts.Properties)).BeginInit();
            SuspendLayout();

            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(879, 4);

            lblClient.LabelText = ResourceStrings.GetString2(147337);
            lblClient.Location = new Point(9, 27);
            lblClient.Name = ResourceStrings.GetString2(147350);
            lblClient.BadgeVisible = false;
            lblClient.Size = new Size(42, 26);
            lblClient.TabIndex = 1;
            lblClient.TabStop = false;

            cmbClient.DesignTimeElementType = null;
            cmbClient.SelectedId = null;
            cmbClient.IgnoredOnSearch = false;
            cmbClient.Location = new Point(56, 24);
            cmbClient.MaximumSize = new Size(1000, 24);
            cmbClient.MinimumSize = new Size(100, 24);
            cmbClient.Name = ResourceStrings.GetString2(268123);
            cmbClient.Size = new Size(295, 24);
            cmbClient.TabIndex = 0;
            cmbClient.ToolTipText = "";

            lstClients.CaptionText = ResourceStrings.GetString2(17756);
            lstClients.SelectAll = false;
            lstClients.Dock = DockStyle.Fill;
            lstClients.IgnoredOnSearch = true;
            lstClients.Location = new Point(2, 20);
            lstClients.Margin = new System.Windows.Forms.Padding(0);
            lstClients.Name = ResourceStrings.GetString2(315877);
            lstClients.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            lstClients.ShowCheckPanel = true;
            lstClients.ShowSelectColumn = true;
            lstClients.ShowRequiredMark = true;
            lstClients.Size = new Size(364, 195);
            lstClients.TabIndex = 0;
            lstClients.ExcludeInactive = false;
            lstClients.UseSelectable = false;

            pnlTop.BorderStyle = BorderStyles.NoBorder;
            pnlTop.Controls.Add(grpTargetClients);
            pnlTop.Controls.Add(grpSourceClient);
            pnlTop.Controls.Add(btnClear);
            pnlTop.Controls.Add(btnCopy);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 4);
            pnlTop.Name = ResourceStrings.GetString2(158335);
            pnlTop.Size = new Size(879, 239);
            pnlTop.TabIndex = 3;

            grpTargetClients.Controls.Add(lstClients);
            grpTargetClients.Location = new Point(398, 9);
            grpTargetClients.Name = ResourceStrings.GetString2(315900);
            grpTargetClients.Size = new Size(368, 217);
            grpTargetClients.TabIndex = 1;
            grpTargetClients.Text = ResourceStrings.GetString2(153334);

            grpSourceClient.Controls.Add(cmbClient);
            grpSourceClient.Controls.Add(lblClient);
            grpSourceClient.Controls.Add(cbxCopyPhysicians);
            grpSourceClient.Controls.Add(cbxCopyContacts);
            grpSourceClient.Location = new Point(13, 9);
            grpSourceClient.Name = ResourceStrings.GetString2(315929);
            grpSourceClient.Size = new Size(368, 131);
            grpSourceClient.TabIndex = 0;
            grpSourceClient.Text = ResourceStrings.GetString2(153370);

            cbxCopyPhysicians.Location = new Point(9, 93);
            cbxCopyPhysicians.Name = ResourceStrings.GetString2(315948);
            cbxCopyPhysicians.Properties.Caption = ResourceStrings.GetString2(315971);
            cbxCopyPhysicians.Size = new Size(75, 19);
            cbxCopyPhysicians.TabIndex = 2;

            cbxCopyContacts.Location = new Point(9, 68);
            cbxCopyContacts.Name = ResourceStrings.GetString2(315988);
            cbxCopyContacts.Properties.Caption = ResourceStrings.GetString2(316011);
            cbxCopyContacts.Size = new Size(126, 19);
            cbxCopyContacts.TabIndex = 1;

            btnClear.Location = new Point(792, 49);
            btnClear.Name = ResourceStrings.GetString2(108433);
            btnClear.Size = new Size(75, 23);
            btnClear.TabIndex = 3;
            btnClear.Text = ResourceStrings.GetString2(158215);

            btnCopy.Location = new Point(792, 20);
            btnCopy.Name = ResourceStrings.GetString2(264814);
            btnCopy.Size = new Size(75, 23);
            btnCopy.TabIndex = 2;
            btnCopy.Text = ResourceStrings.GetString2(180228);

            dgrdData.BeforeColumnHeaderMouseClick = null;
            dgrdData.BeforeResetOrderMouseClick = null;
            dgrdData.PrimaryTextBox = null;
            dgrdData.SecondaryTextBox = null;
            dgrdData.DefaultSortingDirection = SortingDirection.Ascending;
            dgrdData.Dock = DockStyle.Fill;
            dgrdData.ContentEnabled = true;
            dgrdData.SelectedRowId = null;
            dgrdData.StatusFilter = EntityStatus.Active;
            dgrdData.GridStatus = null;
            dgrdData.AllowSelection = false;
            dgrdData.IsActive = false;
            dgrdData.Location = new Point(0, 243);
            dgrdData.MultiSelect = false;
            dgrdData.Name = ResourceStrings.GetString2(8803);
            dgrdData.OtherReportParams = null;
            dgrdData.ReportFormat = ReportFormat.Pdf;
            dgrdData.ReportType = ReportTypeEnum.None;
            dgrdData.ActiveFilter = SortOrder2.None;
            dgrdData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgrdData.ShowRowIndicator = false;
            dgrdData.Size = new Size(879, 347);
            dgrdData.TabIndex = 4;
            dgrdData.DetailItemVisible = true;

            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(879, 590);
            Controls.Add(dgrdData);
            Controls.Add(pnlTop);
            Name = ResourceStrings.GetString2(316044);
            Text = ResourceStrings.GetString2(16521);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(pnlTop, 0);
            Controls.SetChildIndex(dgrdData, 0);
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlTop)).EndInit();
            pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpTargetClients)).EndInit();
            grpTargetClients.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpSourceClient)).EndInit();
            grpSourceClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(cbxCopyPhysicians.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbxCopyContacts.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
