/*
 * Part of a billing form that builds a PDF report for the chosen transactions, loads transaction
 * search rows through a service, and lays out the form's panels and buttons. The report type
 * depends on whether the chosen transactions have a discharge time.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns before any splash if nothing is chosen. The summary report is shown when no
        /// chosen transaction has a discharge time, and the discharge report when all of them do.
        /// </summary>
        private void GenerateReport(Dictionary<string, object> param)
        {
            var selectedItems = GetTransactions().ToList();

            if (!selectedItems.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Locked);

            // A mix, such as two open and one discharged, matches neither branch, so the splash
            // closes and no report appears.
            if (selectedItems.All(x => x.DischargeDateTime == null))
            {
                var report = ReportFactory.Instance.CreateReport(selectedItems.Select(x => x.Id), ReportTypeEnum.BillingSummaryForHospital, ReportFormat.PDF,
                    null, null, param);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
                return;
            }

            if (selectedItems.All(x => x.DischargeDateTime != null))
            {
                var report = ReportFactory.Instance.CreateReport(selectedItems.Select(x => x.Id), ReportTypeEnum.BillingHospitalDischarge, ReportFormat.PDF,
                    null, null, param);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
                return;
            }

            SplashHelper.CloseSplash(true);
        }

        private List<TransactionSearchDTO> LoadTransactions()
        {
            using (var service = providerService.Create<TransactionService>())
            {
                // ToList reads all rows before the using block disposes the service.
                return service.GetAllTransactionSearch().ToList();
            }
        }

        /// <summary>
        /// The button panel docks to the bottom at 35 px, and the grid panel fills the remaining
        /// 354 of the 389 px client height.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            outerPanel = new PanelControl();
            bottomPanel = new PanelControl();
            reportGrid = new BillingSummaryPanel();
            buttonPanel = new PanelControl();
            closeButton = new SimpleButton();
            closeButton2 = new SimpleButton();
            contextMenu = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)outerPanel).BeginInit();
            outerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)contextMenu).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1119, 4);
            // 
            // panelControl1
            // 
            outerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            outerPanel.Controls.Add(bottomPanel);
            outerPanel.Controls.Add(buttonPanel);
            outerPanel.Dock = DockStyle.Fill;
            outerPanel.Location = new System.Drawing.Point(0, 0);
            outerPanel.Name = "panelControl1";
            outerPanel.Size = new System.Drawing.Size(1119, 389);
            outerPanel.TabIndex = 2;
            // 
            // panelControl2
            // 
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(reportGrid);
            bottomPanel.Dock = DockStyle.Fill;
            bottomPanel.Location = new System.Drawing.Point(0, 0);
            bottomPanel.Name = "panelControl2";
            bottomPanel.Size = new System.Drawing.Size(1119, 354);
            bottomPanel.TabIndex = 3;
            // 
            // gridControlSearchScreen
            // 
            reportGrid.BeforeColumnHeaderMouseClick = null;
            reportGrid.BeforeResetOrderMouseClick = null;
            reportGrid.PrimaryTextBox = null;
            reportGrid.SecondaryTextBox = null;
            reportGrid.DefaultSortingDirection = SortingDirection.Descending;
            reportGrid.Dock = DockStyle.Fill;
            reportGrid.ContentEnabled = true;
            reportGrid.SelectedRowId = null;
            reportGrid.StatusFilter = EntityStatus.Active;
            reportGrid.GridStatus = null;
            reportGrid.AllowSelection = false;
            reportGrid.IsActive = false;
            reportGrid.Location = new System.Drawing.Point(0, 0);
            reportGrid.MultiSelect = false;
            reportGrid.Name = "gridControlSearchScreen";
            reportGrid.OtherReportParams = null;
            reportGrid.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            reportGrid.ReportFormat = default(ReportFormat);
            reportGrid.ReportType = ReportTypeEnum.NH;
            reportGrid.ActiveFilter = SortOrder2.None;
            reportGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            reportGrid.ShowRowIndicator = false;
            reportGrid.Size = new System.Drawing.Size(1119, 354);
            reportGrid.TabIndex = 1;
            reportGrid.DetailItemVisible = true;
            // 
            // panelControl3
            // 
            buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonPanel.Controls.Add(closeButton);
            buttonPanel.Controls.Add(closeButton2);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 354);
            buttonPanel.Name = "panelControl3";
            buttonPanel.Size = new System.Drawing.Size(1119, 35);
            buttonPanel.TabIndex = 4;
            // 
            // PrintHospitalDischarge
            // 
            closeButton.Location = new System.Drawing.Point(1032, 6);
            closeButton.Name = "PrintHospitalDischarge";
            closeButton.Size = new System.Drawing.Size(75, 23);
            closeButton.TabIndex = 1;
            closeButton.Text = "Discharge";
            closeButton.Click += OnCancelClick;
            // 
            // PrintBillingSummary
            // 
            closeButton2.Location = new System.Drawing.Point(951, 6);
            closeButton2.Name = "PrintBillingSummary";
            closeButton2.Size = new System.Drawing.Size(75, 23);
            closeButton2.TabIndex = 0;
            closeButton2.Text = "Summary";
            closeButton2.Click += OnOkClick;
            // 
            // PrintMenu
            // 
            contextMenu.Name = "PrintMenu";
            // 
            // BillingToCompleteForHospitalForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1119, 389);
            Controls.Add(outerPanel);
            MinimumSize = new System.Drawing.Size(870, 451);
            Name = "BillingToCompleteForHospitalForm";
            Text = "Hospital Transactions";
            Controls.SetChildIndex(outerPanel, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)outerPanel).EndInit();
            outerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)contextMenu).EndInit();
            ResumeLayout(false);
        }
    }
}
