/*
 * Shows EDI billing log entries in a grid and lets the user act on the selected rows. The
 * constructor resolves the provider service, limits the command bar to export, and then loads the
 * grid. LoadEDILogSelect binds the log query through the service projection into EDILogDTO rows,
 * sets up five columns and adds an action menu with three items. EditSelectionChanged turns those
 * items on or off by selection count; it runs after loading and whenever PrintRequested fires.
 * Details and CMS1500 open BillingTransactionsForm filtered to the invoice ids of the selected
 * logs, while Summary totals claim counts per bill type.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Data = MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.BusinessLogic.Services.Billing.EDI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Views.Billing;
using GridDataSourceType = LIS.Express.Core.GridEntity2.Enum.GridDataSourceType;
using Resources = LIS.Properties.Resources;

namespace App.Billing
{
    [Area(typeof(ResourceEntry09))]
    internal class EdiBillingLogForm : GridForm
    {
        /// <summary>
        /// Assigned in the constructor and used only to create the EDILogService when the grid
        /// loads; it stays unassigned in design mode.
        /// </summary>
        private readonly IProviderService providerService;

        private const string barMoreOptions = "barMoreOptions";
        /// <summary>
        /// These names are also the Name values in the action bar tree, and EditSelectionChanged
        /// finds the items by them, so both places must match.
        /// </summary>
        private const string barDetails = "barDetails";
        private const string barSummary = "barSummary";
        private const string barcms100 = "barcms100";

        private System.ComponentModel.IContainer components;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity EditorState;

        public EdiBillingLogForm() : base()
        {
            InitializeComponent();

            // In the designer only the layout is built; the service lookup and the data load are
            // skipped.
            if (DesignMode) { return; }

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            commandBar.Permissions = CommentPermissions.Export;

            // Must come after providerService is assigned, because LoadEDILogSelect creates its
            // service from it.
            LoadEDILogSelect();
        }

        private void LoadEDILogSelect()
        {
            EDILogService service = providerService.Create<EDILogService>();
            // The query is only built here; it is bound inside the OnQueryBuilt callback, where
            // the service projection turns each entity into an EDILogDTO row.
            IQueryable<Data.Billing.EDI.BillingEDILog> query = service.GetAllEntities();

            LoadGrid<Data.Billing.EDI.BillingEDILog, EDILogDTO>(
                q => q,
                c => c.SetShowStatus(false).OnQueryBuilt(g =>
                {
                    // The Invoices column is hidden and kept out of column customization, but its
                    // ids still travel in every DTO so the Details and CMS1500 handlers can read
                    // them.
                    g.BindRows(query, service.Projection(), GridDataSourceType.FeedBack)
                        .ConfigureColumn<string>(d => d.FileName,
                            col => col.WithCaption(ResourceStrings.GetString2(395175)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<DateTime?>(d => d.CreatedDate,
                            col => col.WithCaption(ResourceStrings.GetString2(392900)).WithDisplayFormat(ResourceStrings.GetString2(392919)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(d => d.BillType,
                            col => col.WithCaption(ResourceStrings.GetString2(151146)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<int>(d => d.ClaimQuantity,
                            col => col.WithCaption(ResourceStrings.GetString2(395194)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<IList<int>>(d => d.Invoices,
                            col => col.WithCaption(ResourceStrings.GetString2(334495)).WithVisible(false).HideFromCustomization(),
                            null, null, null, false, Priority2.None, null, false)
                        .AddBarItemTree(
                            new LIS.Express.Core.BarItems.LISBarItem()
                            {
                                Name = "barActions",
                                Caption = "Actions",
                                Children = new List<LIS.Express.Core.BarItems.LISBarItem>()
                                {
                                    new LIS.Express.Core.BarItems.LISBarItem()
                                    {
                                        // Each ClickEvent points to one of the handlers below;
                                        // availability is set by name in EditSelectionChanged.
                                        Name = barDetails,
                                        Caption = "Details",
                                        Image = Resources.info_icon_16,
                                        ClickEvent = barDetails_Click
                                    },
                                    new LIS.Express.Core.BarItems.LISBarItem()
                                    {
                                        Name = barSummary,
                                        Caption = "Summary",
                                        Image = Resources.EditMultiple,
                                        ClickEvent = barSummary_Click
                                    },
                                    new LIS.Express.Core.BarItems.LISBarItem()
                                    {
                                        Name = barcms100,
                                        Caption = "CMS1500 Select Invoices",
                                        Image = Resources.Reports_16,
                                        ClickEvent = barcms1500_Click
                                    }
                                }
                            });
                }),
                null,
                true,
                true);

            // InitializeComponent sets AutoRefresh to true and runs first in the constructor, so
            // this line decides the final value.
            reportGrid.AutoRefresh = false;
            // Item availability is recomputed each time the grid raises PrintRequested.
            reportGrid.PrintRequested += reportGrid_PrintRequested;

            // Sets the items to match the selection as it stands right after loading.
            EditSelectionChanged();
        }

        public IEnumerable<EDILogDTO> GetSelectedLogs()
        {
            // Row handles are mapped to row objects, and rows not yet loaded (NotLoadedObject) are
            // dropped. Each remaining proxy is unwrapped to its original EDILogDTO, and ToList
            // fixes the result at call time.
            return reportGrid.MainGridView
                .GetSelectedRows().Select(i => reportGrid.MainGridView.GetRow(i))
                    .Where(i => !(i is DevExpress.Data.NotLoadedObject))
                    .Select(i => ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)i)?.OriginalRow as EDILogDTO).ToList();
        }

        private Dictionary<string, int> GetSelectedSummary()
        {
            // Sums claims per bill type; for example, selected rows (A, 3), (B, 2) and (A, 4) give
            // A = 7 and B = 2.
            var claims = new Dictionary<string, int>();
            foreach (EDILogDTO selected in GetSelectedLogs())
            {
                if(!claims.ContainsKey(selected.BillType))
                {
                    claims.Add(selected.BillType, selected.ClaimQuantity);
                }
                else
                {
                    claims[selected.BillType] += selected.ClaimQuantity;
                }
            }

            return claims;
        }

        private void reportGrid_PrintRequested(object sender, SelectedRowsEventArgs e)
        {
            EditSelectionChanged();
        }

        private void EditSelectionChanged()
        {
            var selectionCount = reportGrid.SelectedRowCount;
            // With one row selected all three items are enabled; with three rows Details is off
            // and Summary and CMS1500 are on; with none all three are off.
            var selectedSingle = selectionCount == 1;

            Grid.ApplyItemAvailability(selectedSingle, new string[] { barDetails });
            Grid.ApplyItemAvailability(selectionCount > 0, new string[] { barSummary, barcms100 });
        }

        private void barDetails_Click(object sender, ItemClickEventArgs e)
        {
            // The sequence is lazy, so the grid selection is read again whenever the filter below
            // enumerates it.
            IEnumerable<int> invoiceIds = GetSelectedLogs().SelectMany(s => s.Invoices);

            // The splash covers the time needed to build the dialog and is closed before the
            // dialog is shown modally.
            SplashHelper.ShowSplashForm(this, true, true, "Showing Invoice Detail", null, false, false, ParentFormState.Locked);

            bool fromBilling = false;
            // The filter keeps only transactions whose Id appears in the invoice ids collected
            // from the selected logs.
            using (BillingTransactionsForm form = new BillingTransactionsForm(fromBilling, s => invoiceIds.Contains(s.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private void barSummary_Click(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Loading Summary", null, false, false, ParentFormState.Locked);

            // Each distinct bill type becomes one SummaryViewModel row holding its summed claim
            // count.
            var claims = GetSelectedSummary();
            var dtos = new List<SummaryViewModel>();
            foreach (KeyValuePair<string, int> selected in claims)
            {
                dtos.Add(new SummaryViewModel()
                {
                    BillType = selected.Key,
                    Claims = selected.Value,
                });
            }
            // The using block disposes the summary dialog once it has closed.
            using (SummaryForm wrapper = new SummaryForm(dtos))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(wrapper, this);
            }
        }

        private void barcms1500_Click(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> invoiceIds = GetSelectedLogs().SelectMany(s => s.Invoices);

            SplashHelper.ShowSplashForm(this, true, true, "Showing Invoice Detail", null, false, false, ParentFormState.Locked);

            bool fromBilling = false;
            // Only the fourth constructor argument differs from the Details handler, which passes
            // false there.
            using (BillingTransactionsForm form = new BillingTransactionsForm(fromBilling, s => invoiceIds.Contains(s.Id), false, true, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        #region Override Methods
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists; the base dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Builds the designer layout: panel sizes, grid settings and the EditorState control
        /// docked to fill the form, with SetChildIndex fixing the z-order of the panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.EditorState = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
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
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Size = new System.Drawing.Size(1158, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 0);
            this.gridPanel.Size = new System.Drawing.Size(1158, 476);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1079, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 0);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AllowEditing = true;
            this.reportGrid.Size = new System.Drawing.Size(1158, 472);
            this.reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1158, 4);
            // 
            // EditorState
            // 
            this.EditorState.CurrentReportType = default(MIVITIX.Core.Shared.Enums.ReportTypeEnum);
            this.EditorState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditorState.Location = new System.Drawing.Point(0, 0);
            this.EditorState.Name = ResourceStrings.GetString2(184183);
            this.EditorState.ReadOnly = false;
            this.EditorState.ShowRadioButtonFilters = false;
            this.EditorState.Size = new System.Drawing.Size(1158, 476);
            this.EditorState.TabIndex = 1;
            // 
            // EdiBillingLogForm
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
            this.ClientSize = new System.Drawing.Size(1158, 476);
            this.Controls.Add(this.EditorState);
            this.MaximumSize = new System.Drawing.Size(1192, 3000);
            this.MinimumSize = new System.Drawing.Size(1192, 538);
            this.Name = ResourceStrings.GetString2(184194);
            this.Text = ResourceStrings.GetString2(127486);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.EditorState, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
