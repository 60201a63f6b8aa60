/*
 * Builds the form's nested panels, lookups, date pickers and report grid, and wires their button
 * events.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        /// <summary>
        /// Layout is suspended while children are added and docked, then resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequisitionScanForm));
            toolStripSeparator = new ToolStripSeparator();
            mainBar = new DevExpress.XtraBars.Bar();
            headerPanel = new DevExpress.XtraEditors.PanelControl();
            billingGrid = new LookupPanel();
            calculatorGrid = new MultiSelectLookUp();
            totalLabel = new DevExpress.XtraEditors.LabelControl();
            closeButton = new DevExpress.XtraEditors.SimpleButton();
            fromDate = new DateTimeSelector();
            endDateEdit = new DateTimeSelector();
            dateLabel = new DevExpress.XtraEditors.LabelControl();
            buttonPanel = new DevExpress.XtraEditors.PanelControl();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            feeGrid = new BillingReportControl();
            footerPanel = new DevExpress.XtraEditors.PanelControl();
            saveButton = new DevExpress.XtraEditors.SimpleButton();
            busyIndicator = new CommentButton();
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            actionBar = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)headerPanel).BeginInit();
            headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
            footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb((byte)(204), (byte)(204), (byte)(204));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1148, 4);
            // 
            // toolStripSeparator
            // 
            toolStripSeparator.Name = ResourceStrings.GetString2(278429);
            toolStripSeparator.Size = new System.Drawing.Size(130, 6);
            // 
            // mainBar
            // 
            mainBar.BarName = ResourceStrings.GetString2(65475);
            mainBar.DockCol = 0;
            mainBar.DockRow = 0;
            mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            mainBar.FloatLocation = new System.Drawing.Point(655, 387);
            mainBar.Text = ResourceStrings.GetString2(65475);
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(billingGrid);
            headerPanel.Controls.Add(calculatorGrid);
            headerPanel.Controls.Add(totalLabel);
            headerPanel.Controls.Add(closeButton);
            headerPanel.Controls.Add(fromDate);
            headerPanel.Controls.Add(endDateEdit);
            headerPanel.Controls.Add(dateLabel);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            headerPanel.Location = new System.Drawing.Point(0, 351);
            headerPanel.Name = ResourceStrings.GetString2(209034);
            headerPanel.Size = new System.Drawing.Size(1148, 163);
            headerPanel.TabIndex = 816;
            // 
            // billingGrid
            // 
            billingGrid.CaptionText = ResourceStrings.GetString2(19044);
            billingGrid.SelectAll = false;
            billingGrid.IgnoredOnSearch = true;
            billingGrid.Location = new System.Drawing.Point(232, 12);
            billingGrid.Margin = new System.Windows.Forms.Padding(0);
            billingGrid.Name = ResourceStrings.GetString2(278448);
            billingGrid.ShowCheckPanel = true;
            billingGrid.ShowSelectColumn = true;
            billingGrid.ShowRequiredMark = true;
            billingGrid.Size = new System.Drawing.Size(389, 144);
            billingGrid.TabIndex = 2;
            billingGrid.ExcludeInactive = false;
            billingGrid.UseSelectable = false;
            // 
            // calculatorGrid
            // 
            calculatorGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            calculatorGrid.Caption = ResourceStrings.GetString2(121997);
            calculatorGrid.DesignTimeElementType = null;
            calculatorGrid.Location = new System.Drawing.Point(629, 12);
            calculatorGrid.Name = ResourceStrings.GetString2(278485);
            calculatorGrid.RequiredVisible = true;
            calculatorGrid.Size = new System.Drawing.Size(389, 144);
            calculatorGrid.TabIndex = 3;
            // 
            // totalLabel
            // 
            totalLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            totalLabel.Location = new System.Drawing.Point(0, 13);
            totalLabel.Name = ResourceStrings.GetString2(278516);
            totalLabel.Size = new System.Drawing.Size(97, 13);
            totalLabel.TabIndex = 0;
            totalLabel.Text = ResourceStrings.GetString2(107246);
            // 
            // closeButton
            // 
            closeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            closeButton.Enabled = false;
            closeButton.ImageOptions.Image = global::LIS.Properties.Resources.loadRequisition_img18x17;
            closeButton.Location = new System.Drawing.Point(1038, 133);
            closeButton.Name = ResourceStrings.GetString2(278549);
            closeButton.Size = new System.Drawing.Size(110, 23);
            closeButton.TabIndex = 170;
            closeButton.Text = ResourceStrings.GetString2(278582);
            closeButton.Click += OnDeactivated;
            // 
            // fromDate
            // 
            fromDate.AllowEmptyDate = true;
            fromDate.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            fromDate.LastHourOfDay = false;
            fromDate.Location = new System.Drawing.Point(0, 80);
            fromDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            fromDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            fromDate.Name = ResourceStrings.GetString2(278615);
            fromDate.TimeVisible = true;
            fromDate.Size = new System.Drawing.Size(210, 24);
            fromDate.TabIndex = 1;
            fromDate.Tag = ResourceStrings.GetString2(152820);
            // 
            // endDateEdit
            // 
            endDateEdit.AllowEmptyDate = true;
            endDateEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            endDateEdit.LastHourOfDay = false;
            endDateEdit.Location = new System.Drawing.Point(0, 33);
            endDateEdit.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            endDateEdit.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            endDateEdit.Name = ResourceStrings.GetString2(278644);
            endDateEdit.TimeVisible = true;
            endDateEdit.Size = new System.Drawing.Size(210, 24);
            endDateEdit.TabIndex = 1;
            endDateEdit.Tag = ResourceStrings.GetString2(152820);
            // 
            // dateLabel
            // 
            dateLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            dateLabel.Location = new System.Drawing.Point(0, 60);
            dateLabel.Name = ResourceStrings.GetString2(278677);
            dateLabel.Size = new System.Drawing.Size(95, 13);
            dateLabel.TabIndex = 0;
            dateLabel.Text = ResourceStrings.GetString2(107324);
            // 
            // buttonPanel
            // 
            buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonPanel.Controls.Add(bottomPanel);
            buttonPanel.Controls.Add(footerPanel);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonPanel.Location = new System.Drawing.Point(0, 0);
            buttonPanel.Name = ResourceStrings.GetString2(105724);
            buttonPanel.Size = new System.Drawing.Size(1148, 351);
            buttonPanel.TabIndex = 814;
            // 
            // bottomPanel
            // 
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(feeGrid);
            bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            bottomPanel.Location = new System.Drawing.Point(0, 33);
            bottomPanel.Name = ResourceStrings.GetString2(220420);
            bottomPanel.Size = new System.Drawing.Size(1148, 318);
            bottomPanel.TabIndex = 817;
            // 
            // feeGrid
            // 
            feeGrid.BeforeColumnHeaderMouseClick = null;
            feeGrid.BeforeResetOrderMouseClick = null;
            feeGrid.ControlFieldSearchLeft = null;
            feeGrid.ControlFieldSearchRight = null;
            feeGrid.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Asc;
            feeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            feeGrid.SearchPanelEnabled = true;
            feeGrid.SelectedId = null;
            feeGrid.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            feeGrid.GridStatus = null;
            feeGrid.IgnoreActiveCheckedChange = false;
            feeGrid.IsLeft = false;
            feeGrid.Location = new System.Drawing.Point(0, 0);
            feeGrid.MultiSelect = false;
            feeGrid.Name = ResourceStrings.GetString2(8803);
            feeGrid.OtherReportParams = null;
            feeGrid.RunEnabled = true;
            feeGrid.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.Default;
            feeGrid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Default;
            feeGrid.ReportOptions = SortOrder2.None;
            feeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            feeGrid.HeaderPanelVisible = true;
            feeGrid.ShowRowIndicator = false;
            feeGrid.Size = new System.Drawing.Size(1148, 318);
            feeGrid.TabIndex = 813;
            feeGrid.PrimaryButtonVisible = true;
            feeGrid.AutoRefresh = false;
            // 
            // footerPanel
            // 
            footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            footerPanel.Controls.Add(saveButton);
            footerPanel.Controls.Add(busyIndicator);
            footerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            footerPanel.Location = new System.Drawing.Point(0, 0);
            footerPanel.Name = ResourceStrings.GetString2(169448);
            footerPanel.Size = new System.Drawing.Size(1148, 33);
            footerPanel.TabIndex = 815;
            // 
            // saveButton
            // 
            saveButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            saveButton.Location = new System.Drawing.Point(1038, 7);
            saveButton.Name = ResourceStrings.GetString2(169358);
            saveButton.Size = new System.Drawing.Size(110, 23);
            saveButton.TabIndex = 816;
            saveButton.Text = ResourceStrings.GetString2(61887);
            saveButton.Click += OnActivated;
            // 
            // busyIndicator
            // 
            busyIndicator.ButtonText = ResourceStrings.GetString2(17804);
            busyIndicator.Location = new System.Drawing.Point(922, 7);
            busyIndicator.Name = ResourceStrings.GetString2(148343);
            busyIndicator.Size = new System.Drawing.Size(110, 23);
            busyIndicator.TabIndex = 816;
            busyIndicator.UseAsyncLoad = false;
            busyIndicator.AfterSave += OnSearchAsync;
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add(buttonPanel);
            gridPanel.Controls.Add(headerPanel);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPanel.Location = new System.Drawing.Point(0, 0);
            gridPanel.Name = ResourceStrings.GetString2(176901);
            gridPanel.Size = new System.Drawing.Size(1148, 514);
            gridPanel.TabIndex = 815;
            // 
            // actionBar
            // 
            actionBar.BarName = ResourceStrings.GetString2(209097);
            actionBar.DockCol = 0;
            actionBar.DockRow = 0;
            actionBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            actionBar.Text = ResourceStrings.GetString2(209097);
            // 
            // RequisitionScanForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1148, 514);
            Controls.Add(gridPanel);
            IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(278706))));
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(1250, 3000);
            Name = ResourceStrings.GetString2(278767);
            Text = ResourceStrings.GetString2(17028);
            Controls.SetChildIndex(gridPanel, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)headerPanel).EndInit();
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
            footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
