/*
 * Shows two read-only grids, adjustment code details and remark code details, both fetched for the
 * account series ids passed to the constructor. The constructor builds a grid presenter for each
 * grid, and the Load handler later fills both through the same presenters. Each grid gets an edit
 * bar item that opens a dialog preloaded with the Id of every row bound in that grid. The
 * presenters must exist before Load fires, because the load methods call BindRows on them without
 * null checks.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry53))]
    internal class BillingCodesForm : ScannerForm
    {
        /// <summary>
        /// Created in InitializeRemarkCodesGrid from the remarkCodes control; LoadCharges binds
        /// rows through it, and the edit handler reads rows back from it.
        /// </summary>
        private IGridPresenter<RemarkCodeDetailsDTO> RemarkCodesExpressGridEditEntity;
        /// <summary>
        /// Created in InitializeComboBoxes from the adjustments control; LoadPaymentReciepts binds
        /// rows through it.
        /// </summary>
        private IGridPresenter<AdjustmentCodeDetailsDTO> AdjustmentExpressGridEditEntity;
        /// <summary>
        /// Stays null when the form is created in design mode, because the constructor returns
        /// before assigning it.
        /// </summary>
        private readonly IEnumerable<int> accountSeriesIds;
        private const string BtnItemDetailsName = "btnItemDetails";

        private IContainer components;
        private PanelControl panelTitle;
        private PanelControl panelAdjustments;
        private PanelControl panelRemarkCodesTitle;
        private PanelControl panelRemarkCodes;
        private ExpressGridEditEntity adjustments;
        private ExpressGridEditEntity remarkCodes;
        private LabelControl FirstCaption;
        private LabelControl SeparatorLabel;

        #region Constructor
        /// <summary>
        /// accountSeriesIds is passed unchanged to both services, so an empty sequence yields
        /// whatever the services return for no ids.
        /// </summary>
        public BillingCodesForm(IEnumerable<int> accountSeriesIds)
        {
            InitializeComponent();

            // In the designer, the Load handler and grid presenters are never wired, so no service
            // is reached while the form is only being drawn.
            if (this.DesignMode)
            {
                return;
            }

            this.accountSeriesIds = accountSeriesIds;

            this.Load += OnLoad;

            // Both presenters are created here, before Load can fire, so OnLoad always finds them
            // non-null outside design mode.
            InitializeRemarkCodesGrid();

            InitializeComboBoxes();
        }

        #endregion

        #region Private Events
        /// <summary>
        /// Async void because it is an event handler. The two loads run one after another, not in
        /// parallel. If either throws, CloseSplash still runs, so the parent form is released.
        /// </summary>
        private async void OnLoad(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            try
            {
                // Adjustments finish binding before the remark code fetch starts; swapping the two
                // calls changes only which grid fills first.
                await LoadPaymentReciepts();
                await LoadCharges();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void InitializeComboBoxes()
        {
            // Despite the method name, this builds the adjustments grid presenter, using
            // ConfigureAdjustmentsGrid for columns and the bar item.
            AdjustmentExpressGridEditEntity = this.adjustments.CreateGridBuilder<AdjustmentCodeDetailsDTO>(ConfigureAdjustmentsGrid);
            AdjustmentExpressGridEditEntity.RowSelected += AdjustmentExpressGridEditEntity_Rowselected;
        }

        private void AdjustmentExpressGridEditEntity_Rowselected(object sender, RowselectedEventArgs e)
        {
            // The name passed is the same resource key used as the edit bar item's Name, shown
            // when RowCount > 0 and hidden for 0.
            AdjustmentExpressGridEditEntity.SetColumnsVisibility(e.RowCount > 0, new string[] { ResourceStrings.GetString2(343649) });
        }

        private void InitializeRemarkCodesGrid()
        {
            RemarkCodesExpressGridEditEntity = this.remarkCodes.CreateGridBuilder<RemarkCodeDetailsDTO>(ConfigureRemarkCodesGrid);
            RemarkCodesExpressGridEditEntity.RowSelected += RemarkLinkExpressGridEditEntity_Rowselected;
        }

        private void RemarkLinkExpressGridEditEntity_Rowselected(object sender, RowselectedEventArgs e)
        {
            RemarkCodesExpressGridEditEntity.SetColumnsVisibility(e.RowCount > 0, new string[] { ResourceStrings.GetString2(343649) });
        }

        private void BtnItemDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // GetRows returns bound rows, not selected ones, so the dialog receives every
            // adjustment Id currently in the grid; for 3 bound rows with Ids 7, 5 and 2 it gets
            // [7, 5, 2].
            var serviceCodesIds = AdjustmentExpressGridEditEntity.GetRows().ToList().Select(y => y.Id).ToList();
            AdjustmentCodeForm dialog = new AdjustmentCodeForm();
            dialog.Content.SetSelectedIds(serviceCodesIds);
            DialogResult result = WinFormsHelpers.ShowDialogTracked(dialog, this.ParentForm);
        }

        private void lnEditRemarkCodes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // As with adjustments, every bound remark code row's Id is passed, regardless of
            // selection.
            var serviceCodesIds = RemarkCodesExpressGridEditEntity.GetRows().ToList().Select(y => y.Id).ToList();
            RemarkCodeForm dialog = new RemarkCodeForm();
            dialog.Content.SetSelectedIds(serviceCodesIds);
            WinFormsHelpers.ShowDialogTracked(dialog, this.ParentForm);
        }

        #endregion

        #region Private Methods
        private async Task LoadPaymentReciepts()
        {
            // The service call runs on a thread pool thread so the UI stays responsive; the await
            // resumes on the UI thread, where binding to the grid happens.
            var adjustmentCodes = await Task.Run(() =>
            {
                // The using block disposes the service once the details are returned, before
                // control leaves Task.Run.
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>())
                {
                    return service.GetAdjustmentCodeDetailsDTO(accountSeriesIds);
                }
            });

            AdjustmentExpressGridEditEntity.BindRows(adjustmentCodes);
            // Clears any row selection left after binding, so the grid starts with nothing
            // selected.
            this.adjustments.UnSelectAllRow();
        }

        private async Task LoadCharges()
        {
            // Same pattern as LoadPaymentReciepts, using the remark code service and the same
            // accountSeriesIds.
            var remarks = await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>())
                {
                    return service.GetRemarkCodeDetailsDTO(accountSeriesIds);
                }
            });

            RemarkCodesExpressGridEditEntity.BindRows(remarks);
            this.remarkCodes.UnSelectAllRow();
        }
        #endregion

        #region Expresss Grid
        private void ConfigureAdjustmentsGrid(IGridView<AdjustmentCodeDetailsDTO> view)
        {
            // An empty typed list is set first so the columns exist before data arrives; BindRows
            // later supplies the rows. The hidden Id column cannot be shown by the user, yet it
            // drives the descending sort and the ids given to the dialog.
            view.SetDataSourceWithType(GridDataSourceType.List, new List<AdjustmentCodeDetailsDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(y => y.Id, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.ChargeType, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.Charge, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.CptCode, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(410208)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.GroupCode, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(411174)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.GroupCodeDescription, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.AdjustmentCode, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(350900)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.AdjustmentCodeDescription, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.Amount, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(170995)), null, null, null, null, false, Priority2.None, null, false))
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(343649),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = BtnItemDetails_ItemClick
                })
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(y => y.Id, ColumnSortOrder.Descending);
        }

        private void ConfigureRemarkCodesGrid(IGridView<RemarkCodeDetailsDTO> view)
        {
            // Mirrors the adjustments setup with remark code columns; its bar item shares the same
            // resource key as Name, which RemarkLinkExpressGridEditEntity_Rowselected toggles.
            view.SetDataSourceWithType(GridDataSourceType.List, new List<RemarkCodeDetailsDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(y => y.Id, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.ChargeType, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.Charge, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.CptCode, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(410208)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.RemarkCode, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(171627)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(y => y.RemarkCodeDescription, cellOption => cellOption.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false))
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(343649),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = lnEditRemarkCodes_ItemClick
                })
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(y => y.Id, ColumnSortOrder.Descending);
        }
        #endregion

        /// <summary>
        /// Releases designer-created components only when disposing is true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Docking is resolved in reverse child order, so the SetChildIndex calls put
        /// panelAdjustments at index 0 and it fills whatever remains after the top and bottom
        /// panels. At the designed 600-pixel height it spans y 38 to 302, which matches its
        /// 264-pixel height. BeginInit and SuspendLayout hold back layout until every property is
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingCodesForm));
            this.panelTitle = new DevExpress.XtraEditors.PanelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.panelAdjustments = new DevExpress.XtraEditors.PanelControl();
            this.adjustments = new ExpressGridEditEntity();
            this.panelRemarkCodesTitle = new DevExpress.XtraEditors.PanelControl();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.panelRemarkCodes = new DevExpress.XtraEditors.PanelControl();
            this.remarkCodes = new ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTitle)).BeginInit();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjustments)).BeginInit();
            this.panelAdjustments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRemarkCodesTitle)).BeginInit();
            this.panelRemarkCodesTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRemarkCodes)).BeginInit();
            this.panelRemarkCodes.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1178, 4);
            // 
            // panelTitle
            // 
            this.panelTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTitle.Controls.Add(this.FirstCaption);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 4);
            this.panelTitle.Name = ResourceStrings.GetString2(343678);
            this.panelTitle.Size = new System.Drawing.Size(1178, 34);
            this.panelTitle.TabIndex = 1;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(1, 10);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(104, 16);
            this.FirstCaption.TabIndex = 0;
            this.FirstCaption.Text = ResourceStrings.GetString2(17642);
            // 
            // panelAdjustments
            // 
            this.panelAdjustments.Controls.Add(this.adjustments);
            this.panelAdjustments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdjustments.Location = new System.Drawing.Point(0, 38);
            this.panelAdjustments.Name = ResourceStrings.GetString2(343699);
            this.panelAdjustments.Size = new System.Drawing.Size(1178, 264);
            this.panelAdjustments.TabIndex = 2;
            // 
            // adjustments
            // 
            this.adjustments.CurrentReportType = default(MIVITIX.Core.Shared.Enums.ReportTypeEnum);
            this.adjustments.DataSource = null;
            this.adjustments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adjustments.Editable = false;
            this.adjustments.Location = new System.Drawing.Point(2, 2);
            this.adjustments.Name = ResourceStrings.GetString2(343720);
            this.adjustments.ReadOnly = true;
            this.adjustments.ShowRadioButtonFilters = false;
            this.adjustments.Size = new System.Drawing.Size(1174, 260);
            this.adjustments.TabIndex = 0;
            // 
            // panelRemarkCodesTitle
            // 
            this.panelRemarkCodesTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRemarkCodesTitle.Controls.Add(this.SeparatorLabel);
            this.panelRemarkCodesTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRemarkCodesTitle.Location = new System.Drawing.Point(0, 302);
            this.panelRemarkCodesTitle.Name = ResourceStrings.GetString2(343761);
            this.panelRemarkCodesTitle.Size = new System.Drawing.Size(1178, 34);
            this.panelRemarkCodesTitle.TabIndex = 3;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(1, 10);
            this.SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new System.Drawing.Size(83, 16);
            this.SeparatorLabel.TabIndex = 1;
            this.SeparatorLabel.Text = ResourceStrings.GetString2(18130);
            // 
            // panelRemarkCodes
            // 
            this.panelRemarkCodes.Controls.Add(this.remarkCodes);
            this.panelRemarkCodes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRemarkCodes.Location = new System.Drawing.Point(0, 336);
            this.panelRemarkCodes.Name = ResourceStrings.GetString2(343782);
            this.panelRemarkCodes.Size = new System.Drawing.Size(1178, 264);
            this.panelRemarkCodes.TabIndex = 4;
            // 
            // remarkCodes
            // 
            this.remarkCodes.CurrentReportType = default(MIVITIX.Core.Shared.Enums.ReportTypeEnum);
            this.remarkCodes.DataSource = null;
            this.remarkCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.remarkCodes.Editable = false;
            this.remarkCodes.Location = new System.Drawing.Point(2, 2);
            this.remarkCodes.Name = ResourceStrings.GetString2(343803);
            this.remarkCodes.ReadOnly = true;
            this.remarkCodes.ShowRadioButtonFilters = false;
            this.remarkCodes.Size = new System.Drawing.Size(1174, 260);
            this.remarkCodes.TabIndex = 1;
            // 
            // BillingCodesForm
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
            this.ClientSize = new System.Drawing.Size(1178, 600);
            this.Controls.Add(this.panelAdjustments);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.panelRemarkCodesTitle);
            this.Controls.Add(this.panelRemarkCodes);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(343836))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(343917);
            this.Text = ResourceStrings.GetString2(343312);
            this.Controls.SetChildIndex(this.panelRemarkCodes, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelRemarkCodesTitle, 0);
            this.Controls.SetChildIndex(this.panelTitle, 0);
            this.Controls.SetChildIndex(this.panelAdjustments, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTitle)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjustments)).EndInit();
            this.panelAdjustments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelRemarkCodesTitle)).EndInit();
            this.panelRemarkCodesTitle.ResumeLayout(false);
            this.panelRemarkCodesTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRemarkCodes)).EndInit();
            this.panelRemarkCodes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
