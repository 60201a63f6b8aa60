namespace App.Billing
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraPivotGrid;
    using LIS.Express.Controls.ExpressCustomLayoutComBox;
    using LIS.Properties;
    using System.Windows.Forms;

    internal partial class VolumeReportForm3
    {
        private PivotGridControl pvVolume;
        private DevExpress.Data.Linq.LinqServerModeSource volumeLinqServerModeSource;
        private PivotGridField piDownTime;
        private PivotGridField piReportId;
        private PivotGridField piNrOfTests;
        private PanelControl topPanel;
        private PanelControl panelControl2;
        private PivotGridField piDateTime;
        private DateRangeSelector expressFilter;
        private SimpleButton ExcelBtn;
        private PivotGridField piOrderPriority;
        private PivotGridField piVolumeTestId;
        private SimpleButton LoadBtn;
        private SimpleButton exportItem;
        private SimpleButton AdvancedFilterBtn;
        private PivotGridField piSe;
        private ExpressCustomLayoutComboBox cbCustomLayout;
        private LabelControl SeparatorLabel;
        private LabelControl FirstCaption;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeReportForm3));
            pvVolume = new PivotGridControl();
            piReportId = new PivotGridField();
            piDownTime = new PivotGridField();
            piNrOfTests = new PivotGridField();
            piDateTime = new PivotGridField();
            piOrderPriority = new PivotGridField();
            piVolumeTestId = new PivotGridField();
            piSe = new PivotGridField();
            volumeLinqServerModeSource = new DevExpress.Data.Linq.LinqServerModeSource();
            topPanel = new PanelControl();
            expressFilter = new DateRangeSelector();
            cbCustomLayout = new ExpressCustomLayoutComboBox();
            SeparatorLabel = new LabelControl();
            ExcelBtn = new SimpleButton();
            LoadBtn = new SimpleButton();
            exportItem = new SimpleButton();
            AdvancedFilterBtn = new SimpleButton();
            panelControl2 = new PanelControl();
            FirstCaption = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pvVolume).BeginInit();
            ((System.ComponentModel.ISupportInitialize)volumeLinqServerModeSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1098, 4);
            // 
            // pvVolume
            // 
            pvVolume.Dock = DockStyle.Fill;
            pvVolume.Fields.AddRange(new PivotGridField[] { piReportId, piDownTime, piNrOfTests, piDateTime, piOrderPriority, piVolumeTestId, piSe });
            pvVolume.Location = new System.Drawing.Point(0, 0);
            pvVolume.Name = "pvVolume";
            pvVolume.OptionsBehavior.LoadingPanelDelay = 100;
            pvVolume.OptionsBehavior.UseAsyncMode = true;
            pvVolume.OptionsChartDataSource.SelectionOnly = false;
            pvVolume.OptionsLayout.Columns.AddNewColumns = false;
            pvVolume.OptionsLayout.Columns.RemoveOldColumns = false;
            pvVolume.Size = new System.Drawing.Size(1098, 536);
            pvVolume.TabIndex = 1;
            pvVolume.FieldAreaChanging += TestPivotGrid_FieldAreaChanging;
            // 
            // piReportId
            // 
            piReportId.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            piReportId.AreaIndex = 1;
            piReportId.Caption = "Report ID";
            piReportId.FieldName = "ReportId";
            piReportId.MinWidth = 100;
            piReportId.Name = "piReportId";
            // 
            // piDownTime
            // 
            piDownTime.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            piDownTime.Area = PivotArea.DataArea;
            piDownTime.AreaIndex = 0;
            piDownTime.Caption = "worklistNum";
            piDownTime.FieldName = "worklistNum";
            piDownTime.Name = "worklistNum";
            piDownTime.Width = 233;
            // 
            // piNrOfTests
            // 
            piNrOfTests.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            piNrOfTests.AreaIndex = 0;
            piNrOfTests.Caption = "Install Date";
            piNrOfTests.FieldName = "InstallDate";
            piNrOfTests.MinWidth = 100;
            piNrOfTests.Name = "Install Date";
            piNrOfTests.Width = 250;
            // 
            // piDateTime
            // 
            piDateTime.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            piDateTime.AreaIndex = 2;
            piDateTime.Caption = "Date Time";
            piDateTime.FieldName = "DateTime";
            piDateTime.Name = "DateTime";
            // 
            // piOrderPriority
            // 
            piOrderPriority.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            piOrderPriority.AreaIndex = 3;
            piOrderPriority.Caption = "Priority";
            piOrderPriority.FieldName = "OrderPriority";
            piOrderPriority.Name = "OrderPriority";
            piOrderPriority.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Excel;
            // 
            // piVolumeTestId
            // 
            piVolumeTestId.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            piVolumeTestId.AreaIndex = 4;
            piVolumeTestId.Caption = "Test";
            piVolumeTestId.FieldName = "TestDefinitionName";
            piVolumeTestId.Name = "TestDefinitionName";
            piVolumeTestId.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Excel;
            // 
            // piSe
            // 
            piSe.Area = PivotArea.RowArea;
            piSe.AreaIndex = 0;
            piSe.Caption = "Seq #";
            piSe.FieldName = "Se";
            piSe.Name = "piSe";
            // 
            // topPanel
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Controls.Add(FirstCaption);
            topPanel.Controls.Add(expressFilter);
            topPanel.Controls.Add(cbCustomLayout);
            topPanel.Controls.Add(SeparatorLabel);
            topPanel.Controls.Add(ExcelBtn);
            topPanel.Controls.Add(LoadBtn);
            topPanel.Controls.Add(exportItem);
            topPanel.Controls.Add(AdvancedFilterBtn);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new System.Drawing.Point(0, 4);
            topPanel.Name = "panelControl1";
            topPanel.Size = new System.Drawing.Size(1098, 106);
            topPanel.TabIndex = 2;
            // 
            // expressFilter
            // 
            expressFilter.StartDate = null;
            expressFilter.LabelWidth = 90;
            expressFilter.EndDate = null;
            expressFilter.Location = new System.Drawing.Point(12, 27);
            expressFilter.Margin = new Padding(0);
            expressFilter.Name = "expressFilter";
            expressFilter.Size = new System.Drawing.Size(268, 50);
            expressFilter.TabIndex = 0;
            // 
            // cbCustomLayout
            // 
            cbCustomLayout.Location = new System.Drawing.Point(373, 27);
            cbCustomLayout.Name = "cbCustomLayout";
            cbCustomLayout.Size = new System.Drawing.Size(301, 22);
            cbCustomLayout.TabIndex = 97;
            // 
            // SeparatorLabel
            // 
            SeparatorLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SeparatorLabel.Appearance.Options.UseFont = true;
            SeparatorLabel.Location = new System.Drawing.Point(300, 31);
            SeparatorLabel.Name = "labelControl2";
            SeparatorLabel.Size = new System.Drawing.Size(61, 13);
            SeparatorLabel.TabIndex = 96;
            SeparatorLabel.Text = "User Layouts";
            // 
            // ExcelBtn
            // 
            ExcelBtn.ImageOptions.Image = Resources.bar_graph;
            ExcelBtn.Location = new System.Drawing.Point(920, 57);
            ExcelBtn.Name = "ExcelBtn";
            ExcelBtn.Size = new System.Drawing.Size(134, 23);
            ExcelBtn.TabIndex = 91;
            ExcelBtn.Text = "Chart";
            ExcelBtn.Click += AdvancedFilterBtn_Click;
            // 
            // LoadBtn
            // 
            LoadBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LoadBtn.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            LoadBtn.Appearance.Options.UseFont = true;
            LoadBtn.ImageOptions.Image = Resources.print_oclimg16;
            LoadBtn.Location = new System.Drawing.Point(920, 28);
            LoadBtn.Name = "LoadBtn";
            LoadBtn.Size = new System.Drawing.Size(134, 23);
            LoadBtn.TabIndex = 90;
            LoadBtn.Text = "Print";
            LoadBtn.Click += PrintBtn_Click;
            // 
            // exportItem
            // 
            exportItem.ImageOptions.Image = Resources.Excel;
            exportItem.Location = new System.Drawing.Point(768, 57);
            exportItem.Name = "PrintBtn";
            exportItem.Size = new System.Drawing.Size(134, 23);
            exportItem.TabIndex = 89;
            exportItem.Text = "Export to Excel";
            exportItem.Click += ExcelBtn_Click;
            // 
            // AdvancedFilterBtn
            // 
            AdvancedFilterBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            AdvancedFilterBtn.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            AdvancedFilterBtn.Appearance.Options.UseFont = true;
            AdvancedFilterBtn.ImageOptions.Image = Resources.search_oclimg16;
            AdvancedFilterBtn.Location = new System.Drawing.Point(768, 28);
            AdvancedFilterBtn.Name = "AdvancedFilterBtn";
            AdvancedFilterBtn.Size = new System.Drawing.Size(134, 23);
            AdvancedFilterBtn.TabIndex = 88;
            AdvancedFilterBtn.Text = "Load";
            AdvancedFilterBtn.Click += LoadBtn_Click;
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(pvVolume);
            panelControl2.Dock = DockStyle.Fill;
            panelControl2.Location = new System.Drawing.Point(0, 110);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(1098, 536);
            panelControl2.TabIndex = 3;
            // 
            // FirstCaption
            // 
            FirstCaption.Location = new System.Drawing.Point(104, 84);
            FirstCaption.Name = "labelControl1";
            FirstCaption.Size = new System.Drawing.Size(171, 13);
            FirstCaption.TabIndex = 98;
            FirstCaption.Text = "Maximun allowed time range is 90 days";
            // 
            // VolumeReportForm3
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(1098, 646);
            Controls.Add(panelControl2);
            Controls.Add(topPanel);
            IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            IconOptions.ShowIcon = false;
            Name = "VolumeReport";
            Text = "Test Volume Report";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(topPanel, 0);
            Controls.SetChildIndex(panelControl2, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)pvVolume).EndInit();
            ((System.ComponentModel.ISupportInitialize)volumeLinqServerModeSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
