/*
 * Builds a fixed-size dialog for running a consolidated report on one bill-to client and,
 * optionally, some of its child clients. The constructor resolves the client service, loads every
 * client into the bill-to lookup and binds the child grid. Picking a bill-to client enables the
 * grid and narrows it to that client's children; clearing the pick disables the grid again. Search
 * checks that a bill-to client is chosen, then packs the bill-to id, the checked child ids, the
 * date range and the radio choice into one config. The report is built behind a locking splash,
 * shown modally, and the error flags are cleared afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using MIVITIX.LIS.ExpressBasicForm;
using FormState = DevExpress.XtraSplashScreen.ParentFormState;


namespace App.Billing
{
    /// <summary>
    /// A dialog that builds a consolidated statement for one bill-to client and its child clients
    /// over a date range, then shows it for preview.
    /// </summary>
    internal class ConsolidatedReportForm : ScannerForm
    {
        #region Fields

        /// <summary>
        /// Null until InitializeBusinessLogic runs in the constructor; it is then used both to fill
        /// the bill-to lookup and to fetch children each time the bill-to choice changes.
        /// </summary>
        private ClientService _clientService;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl clientsPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl billToPanel;
        private SearchLookUpControl icbParentClient;
        protected LookupPanel ClientGrid;
        private DevExpress.XtraEditors.RadioGroup rgSortType;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DateRangeSelector cefParameter;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        #endregion // Fields

        #region Properties
        /// <summary>
        /// Passed unchanged to ReportFactory on every search; if the caller never sets it, the
        /// enum's default value is used.
        /// </summary>
        public ReportTypeEnum CurrentReportType { get; internal set; }
        #endregion // Properties

        #region Initialize - Dispose

        public ConsolidatedReportForm()
        {
            InitializeComponent();
            // This runs before InitializeUserInterface, which reads _clientService to load the
            // bill-to list.
            InitializeBusinessLogic();
            InitializeUserInterface();
            // Binding runs last and leaves the designer's Enabled = false on the grid, so it stays
            // disabled until the bill-to handler enables it.
            InitializeDataSource();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // Initialize - Dispose

        #region BusinessLogic

        private void InitializeBusinessLogic()
        {
            _clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
        }
        #endregion // BusinessLogic

        #region UserInterface

        private void InitializeUserInterface()
        {
            // The client list is read once, here, and handed to the lookup as its source; the
            // handlers below never read it again.
            var clients = _clientService.GetAll();
            icbParentClient.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(editor => editor
                .SetSource(clients, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(p => p.Code, null, null, null, null)
                .AddColumn(p => p.Name, null, null, null, null)
                .AddColumn(p => p.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            icbParentClient.Delete();
        }

        #endregion // UserInterface

        #region DataSource

        private void InitializeDataSource()
        {
            var relation = new ClientRelation { ListIds = new List<int>() };
            // Both sort passes use the same columns in descending order.
            ClientGrid.SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending))
                .Configure<ClientSummary>(grid => grid
                    .AddColumn(p => p.Code, null, null, null, null)
                    .AddColumn(p => p.Name, null, null, null, null));
            ClientGrid.RefreshLayout();
            // The mark and the check panel are turned off after binding, overriding the designer
            // values of true.
            ClientGrid.ShowRequiredMark = false;
            ClientGrid.ShowCheckPanel = false;
        }
        #endregion // DataSource

        #region Events


        /// <summary>
        /// Wired to ValueChanged in InitializeComponent, so it runs on every change, including the
        /// change to no selection.
        /// </summary>
        private void IcbParentClient_ItemEditValueChanged(object sender, EventArgs e)
        {
            // A null id means the lookup was cleared, which takes the else branch.
            var clientId = icbParentClient.SelectedId;
            if (clientId.HasValue)
            {
                ClientGrid.Enabled = true;
                // Only children billed to the selected client stay visible in the grid. The grid
                // is enabled only while a bill-to client is selected.
                var childIds = _clientService.GetClientsByBillto(clientId.Value);
                ClientGrid.FilterItems<ClientSummary, ClientEditForm>(p => childIds.Contains(p.Id));
            }
            else
            {
                // Clearing the bill-to client drops any child selection before the grid is
                // disabled, so stale ids are not kept.
                ClientGrid.ReloadSelection();
                ClientGrid.Enabled = false;
            }
        }

        /// <summary>
        /// The report needs a bill-to client, so without one the field is flagged and the search
        /// stops.
        /// </summary>
        private bool ValidateChildClient()
        {
            if (!icbParentClient.SelectedId.HasValue)
            {
                SetFieldError(icbParentClient, ReviewStage.Submitted
                    , Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                return false;
            }
            return true;
        }

        private void DoSearch()
        {
            // When this fails the flagged field error is left in place; it is cleared only by a
            // later search that reaches the preview, or by Clear.
            if (!ValidateChildClient()) return;

            // An empty child selection is allowed. The parent id alone still builds a config.
            var childIds = ClientGrid.SelectedIdsView;


            var clientId = icbParentClient.SelectedId;
            // This guard runs only after validation, so a bill-to client is always selected by
            // this point.
            if (clientId == null && !childIds.Any())
                return;

            // The splash locks the form while the report is built. It is closed before the preview
            // dialog opens, so the preview is not covered.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(180835), false, false, FormState.Locked);
            // Assigned only inside the try; if CreateReport throws, the finally block still closes
            // the splash and the exception leaves this method before any dialog opens.
            ScannerForm report;
            try
            {
                // The radio items are added as value 1 first and value 0 second, so index 0 sets
                // OpenBalance true and AllTransactions false, and index 1 does the reverse. The
                // designer's EditValue of 1 selects index 0 at start. With no item selected (index
                // -1), both flags are false.
                IEnumerable<ConsolidateReportConfig> configs = new[]
                {
                    new  ConsolidateReportConfig()
                    {
                        // Value cannot throw here, because ValidateChildClient has already returned
                        // false for an empty selection.
                        ParentClientId=clientId.Value,
                        ChildclientIds=childIds
                       ,StarDate=cefParameter.StartDate
                       ,EndDate=cefParameter.EndDate
                       ,AllTransactions=rgSortType.SelectedIndex==1
                       ,OpenBalance=rgSortType.SelectedIndex==0
                    }
                };
                // The single config is passed to the factory along with the report type and HTML
                // as the format.
                report = ReportFactory.Instance
                              .CreateReport(configs, CurrentReportType, ReportFormat.HTML, null, null, null);
            }
            finally
            {
                // Kept in finally so the form is unlocked even when building the report fails.
                SplashHelper.CloseSplash(true);
            }

            // The preview is modal, so validation errors stay visible until the user closes it.
            DialogResult result = WinFormsHelpers.ShowDialogTracked(report, this);

            // Clears any field error set by an earlier failed search, once the preview has closed.
            RequiredErrorProvider.Clear();
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            // Search logic lives in DoSearch, which this handler simply calls.
            DoSearch();
        }

        /// <summary>
        /// This restores the state the designer sets: no dates, no child selection, grid disabled
        /// and no bill-to client.
        /// </summary>
        private void InitializeSearchForm()
        {
            cefParameter.ResetDates();
            ClientGrid.ReloadSelection();
            // Set here as well as by the bill-to handler, so the grid is disabled even if the
            // lookup change below does not raise ValueChanged.
            ClientGrid.Enabled = false;
            icbParentClient.CancelEdit();
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            InitializeSearchForm();
            // Also drops the bill-to field error left behind by a failed search, which
            // InitializeSearchForm alone does not clear.
            RequiredErrorProvider.Clear();
        }
        #endregion Events

        #region Designer

        /// <summary>
        /// The SetChildIndex calls leave clientsPanel at the front and topPanel at the back, so the
        /// panels dock from the back forward. topPanel sits at y 4 with height 40, ending at 44.
        /// bottomPanel sits at 392 with height 34, ending at 426, which is the client height.
        /// billToPanel sits above it at 293 with height 99. clientsPanel fills what remains, from
        /// 44 to 293, which is its height of 249. The minimum and maximum sizes are equal, so the
        /// dialog cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.icbParentClient = new SearchLookUpControl();
            this.clientsPanel = new DevExpress.XtraEditors.PanelControl();
            this.ClientGrid = new LookupPanel();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.billToPanel = new DevExpress.XtraEditors.PanelControl();
            this.cefParameter = new DateRangeSelector();
            this.rgSortType = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientsPanel)).BeginInit();
            this.clientsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.billToPanel)).BeginInit();
            this.billToPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgSortType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(403, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.icbParentClient);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new System.Drawing.Size(403, 40);
            this.topPanel.TabIndex = 1;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(7, 14);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(30, 14);
            this.FirstCaption.TabIndex = 45;
            this.FirstCaption.Text = ResourceStrings.GetString2(147337);
            // 
            // icbParentClient
            // 
            this.icbParentClient.DesignTimeElementType = null;
            this.icbParentClient.SelectedId = null;
            this.icbParentClient.IgnoredOnSearch = false;
            this.icbParentClient.Location = new System.Drawing.Point(43, 10);
            this.icbParentClient.MaximumSize = new System.Drawing.Size(1000, 24);
            this.icbParentClient.MinimumSize = new System.Drawing.Size(100, 24);
            this.icbParentClient.Name = ResourceStrings.GetString2(268123);
            this.icbParentClient.Size = new System.Drawing.Size(355, 24);
            this.icbParentClient.TabIndex = 3;
            this.icbParentClient.ToolTipText = "";
            this.icbParentClient.ValueChanged += new SearchLookUpControl.ValueChangedEventHandler(this.IcbParentClient_ItemEditValueChanged);
            // 
            // clientsPanel
            // 
            this.clientsPanel.BorderStyle = BorderStyles.NoBorder;
            this.clientsPanel.Controls.Add(this.ClientGrid);
            this.clientsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientsPanel.Location = new System.Drawing.Point(0, 44);
            this.clientsPanel.Name = ResourceStrings.GetString2(169448);
            this.clientsPanel.Padding = new System.Windows.Forms.Padding(5);
            this.clientsPanel.Size = new System.Drawing.Size(403, 249);
            this.clientsPanel.TabIndex = 2;
            // 
            // ClientGrid
            // 
            this.ClientGrid.CaptionText = ResourceStrings.GetString2(17756);
            this.ClientGrid.SelectAll = false;
            this.ClientGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientGrid.Enabled = false;
            this.ClientGrid.IgnoredOnSearch = true;
            this.ClientGrid.Location = new System.Drawing.Point(5, 5);
            this.ClientGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ClientGrid.Name = ResourceStrings.GetString2(108914);
            this.ClientGrid.ShowCheckPanel = true;
            this.ClientGrid.ShowSelectColumn = true;
            this.ClientGrid.ShowRequiredMark = true;
            this.ClientGrid.Size = new System.Drawing.Size(393, 239);
            this.ClientGrid.TabIndex = 846;
            this.ClientGrid.ExcludeInactive = false;
            this.ClientGrid.UseSelectable = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.btnClear);
            this.bottomPanel.Controls.Add(this.btnSearch);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 392);
            this.bottomPanel.Name = ResourceStrings.GetString2(176901);
            this.bottomPanel.Size = new System.Drawing.Size(403, 34);
            this.bottomPanel.TabIndex = 3;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(242, 6);
            this.btnClear.Name = ResourceStrings.GetString2(108433);
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = ResourceStrings.GetString2(108456);
            this.btnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(323, 6);
            this.btnSearch.Name = ResourceStrings.GetString2(135146);
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = ResourceStrings.GetString2(149529);
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // billToPanel
            // 
            this.billToPanel.BorderStyle = BorderStyles.NoBorder;
            this.billToPanel.Controls.Add(this.rgSortType);
            this.billToPanel.Controls.Add(this.cefParameter);
            this.billToPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.billToPanel.Location = new System.Drawing.Point(0, 293);
            this.billToPanel.Name = ResourceStrings.GetString2(209034);
            this.billToPanel.Size = new System.Drawing.Size(403, 99);
            this.billToPanel.TabIndex = 4;
            // 
            // cefParameter
            // 
            this.cefParameter.LabelWidth = 65;
            this.cefParameter.EndDate = null;
            this.cefParameter.Location = new System.Drawing.Point(7, 11);
            this.cefParameter.Margin = new System.Windows.Forms.Padding(0);
            this.cefParameter.Name = ResourceStrings.GetString2(268150);
            this.cefParameter.Size = new System.Drawing.Size(262, 74);
            this.cefParameter.StartDate = null;
            this.cefParameter.TabIndex = 41;
            // 
            // rgSortType
            // 
            this.rgSortType.EditValue = (short)1;
            this.rgSortType.Location = new System.Drawing.Point(280, 31);
            this.rgSortType.Name = ResourceStrings.GetString2(268169);
            this.rgSortType.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rgSortType.Properties.Columns = 1;
            this.rgSortType.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.rgSortType.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem((short)1, ResourceStrings.GetString2(268222)),
                new RadioGroupItem((short)0, ResourceStrings.GetString2(108576))});
            this.rgSortType.Size = new System.Drawing.Size(111, 60);
            this.rgSortType.TabIndex = 0;
            // 
            // ConsolidatedReportForm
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
            this.ClientSize = new System.Drawing.Size(403, 426);
            this.Controls.Add(this.clientsPanel);
            this.Controls.Add(this.billToPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.MaximumSize = new System.Drawing.Size(437, 488);
            this.MinimumSize = new System.Drawing.Size(437, 488);
            this.Name = ResourceStrings.GetString2(268247);
            this.Text = ResourceStrings.GetString2(268306);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.billToPanel, 0);
            this.Controls.SetChildIndex(this.clientsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientsPanel)).EndInit();
            this.clientsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.billToPanel)).EndInit();
            this.billToPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgSortType.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion // Designer
    }
}
