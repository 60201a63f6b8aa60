/*
 * Lays out the insurance payment form's panels, lookups, grids and buttons and wires click
 * handlers. It also shows a warning listing invoice conflicts, and on disposal releases the
 * components and the data loader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        private void ShowConcurrenceWarning(Dictionary<int, string> concurrences)
        {
            ErrorMessageDisplay display = new ErrorMessageDisplay();
            display.Owner = this;
            IEnumerable<int> invoiceIds = concurrences.Keys.Distinct();
            // Dictionary keys are already unique, so with three entries the message count is 3,
            // followed by each distinct description on its own line.
            List<string> descriptions = concurrences.Select(DelegateCache.Instance.GetPairValue).Distinct().ToList();
            string details = string.Join(Environment.NewLine, descriptions);
            display.Message = string.Format(LIS.Properties.Resources.InvoiceConcurrence, invoiceIds.Count()) + Environment.NewLine + details;
            InvokeOnUiThread3(display.ShowError);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The data loader is released only on explicit disposal; the null-conditional call
            // covers a loader that was never created.
            if (disposing)
            {
                dataLoader?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(..., 0) call moves its panel to the front, and that final order
        /// decides how the docked panels stack.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PaymentInsuranceForm2));
            this.topPanel = new PanelControl();
            this.insuranceGridPanel = new SearchLookUpControl();
            this.rightLabel = new LabelControl();
            this.AdjustmentCodeBinder = new SearchLookUpControl();
            this.balanceLabel = new LabelControl();
            this.insuranceGrid = new ExpressGridEditEntity();
            this.actionPanel = new PanelControl();
            this.acceptButton = new SimpleButton();
            this.clearAllButton = new SimpleButton();
            this.chargesPanel = new PanelControl();
            this.firstActionButton = new SimpleButton();
            this.applyButton = new SimpleButton();
            this.loadRequisitionButton = new SimpleButton();
            this.refundButton = new SimpleButton();
            this.bottomPanel = new PanelControl();
            this.chargesGrid2 = new ExpressGridEditEntity();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.actionPanel)).BeginInit();
            this.actionPanel.SuspendLayout();
            ((ISupportInitialize)(this.chargesPanel)).BeginInit();
            this.chargesPanel.SuspendLayout();
            ((ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1305, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.insuranceGridPanel);
            this.topPanel.Controls.Add(this.rightLabel);
            this.topPanel.Controls.Add(this.AdjustmentCodeBinder);
            this.topPanel.Controls.Add(this.balanceLabel);
            this.topPanel.Controls.Add(this.insuranceGrid);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 35);
            this.topPanel.Name = ResourceStrings.GetString2(342777);
            this.topPanel.Size = new Size(1305, 259);
            this.topPanel.TabIndex = 5;
            // 
            // insuranceGridPanel
            // 
            this.insuranceGridPanel.DesignTimeElementType = null;
            this.insuranceGridPanel.SelectedId = null;
            this.insuranceGridPanel.IgnoredOnSearch = false;
            this.insuranceGridPanel.Location = new Point(1184, 7);
            this.insuranceGridPanel.MaximumSize = new Size(1000, 24);
            this.insuranceGridPanel.MinimumSize = new Size(100, 24);
            this.insuranceGridPanel.Name = ResourceStrings.GetString2(332334);
            this.insuranceGridPanel.Size = new Size(111, 24);
            this.insuranceGridPanel.TabIndex = 7;
            this.insuranceGridPanel.ToolTipText = "";
            // 
            // rightLabel
            // 
            this.rightLabel.Location = new Point(1112, 11);
            this.rightLabel.Name = ResourceStrings.GetString2(160634);
            this.rightLabel.Size = new Size(70, 13);
            this.rightLabel.TabIndex = 4;
            this.rightLabel.Text = ResourceStrings.GetString2(18130);
            // 
            // AdjustmentCodeBinder
            // 
            this.AdjustmentCodeBinder.DesignTimeElementType = null;
            this.AdjustmentCodeBinder.SelectedId = null;
            this.AdjustmentCodeBinder.IgnoredOnSearch = false;
            this.AdjustmentCodeBinder.Location = new Point(958, 6);
            this.AdjustmentCodeBinder.MaximumSize = new Size(1000, 24);
            this.AdjustmentCodeBinder.MinimumSize = new Size(100, 24);
            this.AdjustmentCodeBinder.Name = ResourceStrings.GetString2(332375);
            this.AdjustmentCodeBinder.Size = new Size(125, 24);
            this.AdjustmentCodeBinder.TabIndex = 6;
            this.AdjustmentCodeBinder.ToolTipText = "";
            // 
            // balanceLabel
            // 
            this.balanceLabel.Location = new Point(867, 11);
            this.balanceLabel.Name = ResourceStrings.GetString2(160096);
            this.balanceLabel.Size = new Size(85, 13);
            this.balanceLabel.TabIndex = 3;
            this.balanceLabel.Text = ResourceStrings.GetString2(17642);
            // 
            // insuranceGrid
            // 
            this.insuranceGrid.CurrentReportType = default(ReportTypeEnum);
            this.insuranceGrid.DataSource = null;
            this.insuranceGrid.Dock = DockStyle.Fill;
            this.insuranceGrid.Location = new Point(0, 0);
            this.insuranceGrid.Name = ResourceStrings.GetString2(342818);
            this.insuranceGrid.ReadOnly = false;
            this.insuranceGrid.ShowBottomBorder = true;
            this.insuranceGrid.ShowFooter = true;
            this.insuranceGrid.ShowRadioButtonFilters = false;
            this.insuranceGrid.Size = new Size(1305, 259);
            this.insuranceGrid.TabIndex = 0;
            // 
            // actionPanel
            // 
            this.actionPanel.Appearance.BackColor = Color.White;
            this.actionPanel.Appearance.Options.UseBackColor = true;
            this.actionPanel.BorderStyle = BorderStyles.NoBorder;
            this.actionPanel.Controls.Add(this.acceptButton);
            this.actionPanel.Controls.Add(this.clearAllButton);
            this.actionPanel.Dock = DockStyle.Top;
            this.actionPanel.Location = new Point(0, 294);
            this.actionPanel.Name = ResourceStrings.GetString2(342843);
            this.actionPanel.Size = new Size(1305, 36);
            this.actionPanel.TabIndex = 6;
            // 
            // acceptButton
            // 
            this.acceptButton.Enabled = false;
            this.acceptButton.Location = new Point(152, 6);
            this.acceptButton.Name = ResourceStrings.GetString2(342880);
            this.acceptButton.Size = new Size(134, 23);
            this.acceptButton.TabIndex = 7;
            this.acceptButton.Text = ResourceStrings.GetString2(120370);
            this.acceptButton.Click += new EventHandler(this.OnClickSaveAsync);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Enabled = false;
            this.clearAllButton.Location = new Point(12, 7);
            this.clearAllButton.Name = ResourceStrings.GetString2(342929);
            this.clearAllButton.Size = new Size(134, 23);
            this.clearAllButton.TabIndex = 5;
            this.clearAllButton.Text = ResourceStrings.GetString2(56488);
            this.clearAllButton.Click += delegate { this.ClearSelection(); };
            // 
            // chargesPanel
            // 
            this.chargesPanel.BorderStyle = BorderStyles.NoBorder;
            this.chargesPanel.Controls.Add(this.firstActionButton);
            this.chargesPanel.Controls.Add(this.applyButton);
            this.chargesPanel.Controls.Add(this.loadRequisitionButton);
            this.chargesPanel.Controls.Add(this.refundButton);
            this.chargesPanel.Dock = DockStyle.Top;
            this.chargesPanel.Location = new Point(0, 4);
            this.chargesPanel.Name = ResourceStrings.GetString2(158770);
            this.chargesPanel.Size = new Size(1305, 31);
            this.chargesPanel.TabIndex = 11;
            // 
            // firstActionButton
            // 
            this.firstActionButton.Enabled = false;
            this.firstActionButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.firstActionButton.Location = new Point(1159, 3);
            this.firstActionButton.Name = ResourceStrings.GetString2(336612);
            this.firstActionButton.Size = new Size(134, 23);
            this.firstActionButton.TabIndex = 4;
            this.firstActionButton.Text = ResourceStrings.GetString2(329571);
            this.firstActionButton.Click += new EventHandler(this.buttonPostInsurancePayments_Click);
            // 
            // applyButton
            // 
            this.applyButton.Enabled = false;
            this.applyButton.Location = new Point(879, 3);
            this.applyButton.Name = ResourceStrings.GetString2(342948);
            this.applyButton.Size = new Size(134, 23);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = ResourceStrings.GetString2(342963);
            this.applyButton.Click += new EventHandler(this.buttonRePostInsurancePayments_Click);
            // 
            // loadRequisitionButton
            // 
            this.loadRequisitionButton.ImageOptions.Image = LIS.Properties.Resources.loadRequisition_img18x17;
            this.loadRequisitionButton.Location = new Point(1019, 3);
            this.loadRequisitionButton.Name = ResourceStrings.GetString2(183152);
            this.loadRequisitionButton.Size = new Size(134, 23);
            this.loadRequisitionButton.TabIndex = 1;
            this.loadRequisitionButton.Text = ResourceStrings.GetString2(41178);
            this.loadRequisitionButton.Click += delegate { this.OpenSelectedOrder(); };
            // 
            // refundButton
            // 
            this.refundButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.refundButton.Location = new Point(599, 3);
            this.refundButton.Name = ResourceStrings.GetString2(342972);
            this.refundButton.Size = new Size(134, 23);
            this.refundButton.TabIndex = 0;
            this.refundButton.Text = ResourceStrings.GetString2(342987);
            this.refundButton.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.chargesGrid2);
            this.bottomPanel.Dock = DockStyle.Fill;
            this.bottomPanel.Location = new Point(0, 330);
            this.bottomPanel.Name = ResourceStrings.GetString2(342996);
            this.bottomPanel.Size = new Size(1305, 399);
            this.bottomPanel.TabIndex = 3;
            // 
            // chargesGrid2
            // 
            this.chargesGrid2.CurrentReportType = default(ReportTypeEnum);
            this.chargesGrid2.DataSource = null;
            this.chargesGrid2.Dock = DockStyle.Fill;
            this.chargesGrid2.Location = new Point(0, 0);
            this.chargesGrid2.Name = ResourceStrings.GetString2(339321);
            this.chargesGrid2.ReadOnly = false;
            this.chargesGrid2.ShowBottomBorder = true;
            this.chargesGrid2.ShowRadioButtonFilters = false;
            this.chargesGrid2.Size = new Size(1305, 399);
            this.chargesGrid2.TabIndex = 2;
            // 
            // PaymentInsuranceForm2
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1305, 729);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.actionPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.chargesPanel);
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(343035));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(343126);
            this.Text = ResourceStrings.GetString2(120980);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.chargesPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.actionPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.actionPanel)).EndInit();
            this.actionPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.chargesPanel)).EndInit();
            this.chargesPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
