/*
 * Builds the requisition ordering form's layout and keeps its order button in step with the data.
 * Selection changes on the lookup panel re-run the enable check, and searches for given
 * requisition ids run off the UI thread.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing;

internal partial class RequisitionForm : ScannerForm
{
    private void OnFilterChanged(object sender, CollectionChangedEventArgs e)
    {
        UpdateSelectButtonState();
    }

    private Task<List<RequisitionSearchDTO>> RunSearchAsync(IEnumerable<int> requisitionIds)
    {
        // The ids are captured in a closure whose loader runs on the thread pool, so a search does
        // not block the form.
        var task = Task.Run(new Func<List<RequisitionSearchDTO>>(new SearchClosure { RequisitionIds = requisitionIds }.LoadSearchResults));

        return task;
    }

    private void UpdateSelectButtonState()
    {
        // Enabled only when at least one id is selected and the grid has at least one row. Either
        // being empty disables it.
        selectButton.Enabled = cancellationState.SelectedIdsView.Any() &&
                               dataSource.GetRowIds().Any();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The select button starts disabled. It is re-evaluated only when the lookup panel raises
    /// SelectionChanged.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainPanel = new DevExpress.XtraEditors.PanelControl();
        this.gridPanel = new DevExpress.XtraEditors.PanelControl();
        this.footerPanel = new DevExpress.XtraEditors.PanelControl();
        this.requisitionGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
        this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
        this.searchPanel = new DevExpress.XtraEditors.PanelControl();
        this.printButton = new DevExpress.XtraEditors.SimpleButton();
        this.countLabel = new DevExpress.XtraEditors.LabelControl();
        this.actionPanel = new DevExpress.XtraEditors.PanelControl();
        this.commentLabel = new DevExpress.XtraEditors.LabelControl();
        this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
        this.selectButton = new DevExpress.XtraEditors.SimpleButton();
        this.cancellationState = new LookupPanel();
        ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
        this.mainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
        this.gridPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
        this.footerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
        this.buttonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).BeginInit();
        this.searchPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
        this.actionPanel.SuspendLayout();
        this.SuspendLayout();
        this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
        this.HeaderPanel.Appearance.Options.UseBackColor = true;
        this.HeaderPanel.Size = new System.Drawing.Size(1223, 4);
        // 
        // mainPanel
        // 
        this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.mainPanel.Controls.Add(this.gridPanel);
        this.mainPanel.Controls.Add(this.buttonPanel);
        this.mainPanel.Controls.Add(this.actionPanel);
        this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mainPanel.Location = new System.Drawing.Point(0, 4);
        this.mainPanel.Name = "c140be8b937990eb3af289fb0bce80ead";
        this.mainPanel.Padding = new System.Windows.Forms.Padding(5);
        this.mainPanel.Size = new System.Drawing.Size(1223, 612);
        this.mainPanel.TabIndex = 2;
        // 
        // gridPanel
        // 
        this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.gridPanel.Controls.Add(this.footerPanel);
        this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridPanel.Location = new System.Drawing.Point(5, 33);
        this.gridPanel.Name = "cd2d02a3b2b284273868e469ab664f481";
        this.gridPanel.Size = new System.Drawing.Size(1213, 387);
        this.gridPanel.TabIndex = 1;
        // 
        // footerPanel
        // 
        this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.footerPanel.Controls.Add(this.requisitionGrid);
        this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.footerPanel.Location = new System.Drawing.Point(0, 0);
        this.footerPanel.Name = "c6a331f86405b58d5af380a048ca6a6cc";
        this.footerPanel.Size = new System.Drawing.Size(1213, 387);
        this.footerPanel.TabIndex = 1;
        // 
        // requisitionGrid
        // 
        this.requisitionGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Template;
        this.requisitionGrid.DataSource = null;
        this.requisitionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.requisitionGrid.Location = new System.Drawing.Point(0, 0);
        this.requisitionGrid.Name = "c8ceb88898e477f3b93feaeb379f4a112";
        this.requisitionGrid.ReadOnly = false;
        this.requisitionGrid.ShowBottomBorder = true;
        this.requisitionGrid.ShowRadioButtonFilters = true;
        this.requisitionGrid.Size = new System.Drawing.Size(1213, 387);
        this.requisitionGrid.TabIndex = 0;
        // 
        // buttonPanel
        // 
        this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.buttonPanel.Controls.Add(this.searchPanel);
        this.buttonPanel.Controls.Add(this.countLabel);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.buttonPanel.Location = new System.Drawing.Point(5, 5);
        this.buttonPanel.Name = "c05470eec5f691bad6779fe8bb17ca172";
        this.buttonPanel.Size = new System.Drawing.Size(1213, 28);
        this.buttonPanel.TabIndex = 0;
        // 
        // searchPanel
        // 
        this.searchPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.searchPanel.Controls.Add(this.printButton);
        this.searchPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.searchPanel.Location = new System.Drawing.Point(807, 0);
        this.searchPanel.Name = "cdfdbb1f134ce4d40433a5847bd0b0ac3";
        this.searchPanel.Size = new System.Drawing.Size(406, 28);
        this.searchPanel.TabIndex = 30;
        // 
        // printButton
        // 
        this.printButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
        this.printButton.Location = new System.Drawing.Point(264, 2);
        this.printButton.Name = "cd4a4e579c84b419bd8e0f3f8c085920f";
        this.printButton.Size = new System.Drawing.Size(141, 23);
        this.printButton.TabIndex = 5;
        this.printButton.Text = "Search Requisitions";
        this.printButton.Click += new System.EventHandler(this.searchButton_Click);
        // 
        // countLabel
        // 
        this.countLabel.Appearance.FontSizeDelta = 1;
        this.countLabel.Appearance.Options.UseFont = true;
        this.countLabel.Location = new System.Drawing.Point(3, 7);
        this.countLabel.Name = "c600ee28e16823b6d8bc0ccb8888cca30";
        this.countLabel.Size = new System.Drawing.Size(63, 14);
        this.countLabel.TabIndex = 29;
        this.countLabel.Text = "Selection:";
        // 
        // actionPanel
        // 
        this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.actionPanel.Controls.Add(this.commentLabel);
        this.actionPanel.Controls.Add(this.commentPanel);
        this.actionPanel.Controls.Add(this.selectButton);
        this.actionPanel.Controls.Add(this.cancellationState);
        this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.actionPanel.Location = new System.Drawing.Point(5, 420);
        this.actionPanel.Name = "ca8bb1169d63a9edf9431b06dd8ec36ef";
        this.actionPanel.Size = new System.Drawing.Size(1213, 187);
        this.actionPanel.TabIndex = 1;
        // 
        // commentLabel
        // 
        this.commentLabel.Appearance.FontSizeDelta = 1;
        this.commentLabel.Appearance.Options.UseFont = true;
        this.commentLabel.Location = new System.Drawing.Point(7, 13);
        this.commentLabel.Name = "c9fc118b6a4b2e1c11b46f0c4855fdb96";
        this.commentLabel.Size = new System.Drawing.Size(104, 14);
        this.commentLabel.TabIndex = 173;
        this.commentLabel.Text = "Requisition comment:";
        // 
        // commentPanel
        // 
        this.commentPanel.CommentsText = "";
        this.commentPanel.FormattedText = "";
        this.commentPanel.IgnoredOnSearch = false;
        this.commentPanel.Location = new System.Drawing.Point(7, 35);
        this.commentPanel.Name = "cb49a1e874f5b420ed0b8236ba3ab7279";
        this.commentPanel.PlaneText = "";
        this.commentPanel.ShowCommentButton = true;
        this.commentPanel.Size = new System.Drawing.Size(508, 145);
        this.commentPanel.TabIndex = 172;
        // 
        // selectButton
        // 
        this.selectButton.Enabled = false;
        this.selectButton.Location = new System.Drawing.Point(1063, 35);
        this.selectButton.Name = "c7fa147504028cee890c6920aa4d10110";
        this.selectButton.Size = new System.Drawing.Size(149, 23);
        this.selectButton.TabIndex = 5;
        this.selectButton.Text = "Order Requisitions";
        this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
        // 
        // cancellationState
        // 
        this.cancellationState.CaptionText = "Selected Specimens";
        this.cancellationState.SelectAll = false;
        this.cancellationState.IgnoredOnSearch = true;
        this.cancellationState.Location = new System.Drawing.Point(551, 13);
        this.cancellationState.Margin = new System.Windows.Forms.Padding(0);
        this.cancellationState.Name = "cefb30adb59324e1f35a8b2043f0fbef1";
        this.cancellationState.ShowCheckPanel = true;
        this.cancellationState.ShowSelectColumn = true;
        this.cancellationState.ShowRequiredMark = true;
        this.cancellationState.Size = new System.Drawing.Size(472, 167);
        this.cancellationState.TabIndex = 2;
        this.cancellationState.ExcludeInactive = false;
        this.cancellationState.UseSelectable = false;
        this.cancellationState.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.OnFilterChanged);
        // 
        // RequisitionForm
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
        this.ClientSize = new System.Drawing.Size(1223, 616);
        this.Controls.Add(this.mainPanel);
        this.Name = "c05b54db3b86406421d74c408ffc657f4";
        this.Text = "Order Requisitions";
        this.Controls.SetChildIndex(this.HeaderPanel, 0);
        this.Controls.SetChildIndex(this.mainPanel, 0);
        ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
        this.mainPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
        this.gridPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
        this.footerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.buttonPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).EndInit();
        this.searchPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
        this.actionPanel.ResumeLayout(false);
        this.actionPanel.PerformLayout();
        this.ResumeLayout(false);

    }
}
