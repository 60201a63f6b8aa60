namespace App.Billing {
    #region using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.Data.Filtering;
    using DevExpress.Data.Linq;
    using DevExpress.Export;
    using DevExpress.LookAndFeel;
    using DevExpress.Printing.ExportHelpers;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraPivotGrid;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrintingLinks;
    using LIS.Express.Controls.ExpressCustomLayoutComBox;
    using LIS.Express.Forms.Tools.Reports;
    using MIVITIX.Core.BusinessLogic.Services.Reports;
    using MIVITIX.Core.DataTransferObjects.Reports.Volume;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    #endregion

    [Area(typeof(ResourceEntry10))]
    internal class VolumeReportForm2 : ScannerForm
    {
        private readonly VolumeReportService _service;
        private IContainer                   components;
        private PivotGridControl             _pivotGridControl;
        private LinqServerModeSource         _linqServerModeSource;
        private PivotGridField               _pivotGridField1;
        private PivotGridField               _pivotGridField2;
        private PivotGridField               _pivotGridField3;
        private PanelControl                 topPanel;
        private PanelControl                 _panelControlGrid;
        private PivotGridField               _pivotGridField4;
        private DateRangeSelector            _dateRangeSelector;
        private SimpleButton                 _buttonPreview;
        private PivotGridField               _pivotGridField5;
        private PivotGridField               _pivotGridField6;
        private SimpleButton                 exportItem;
        private SimpleButton                 _buttonPivotBar;
        private SimpleButton                 _buttonPrint;
        private PivotGridField               _fieldDate;
        private ExpressCustomLayoutComboBox  _expressCustomLayoutComboBox;
        private LabelControl                 SeparatorLabel;
        private PivotGridField               _pivotGridField7;
        private PivotGridField               _pivotGridField8;
        private PivotGridField               _pivotGridField9;
        private PivotGridField               _pivotGridField10;

        #region constructors and destructors

        private VolumeReportForm2()
        {
            InitializeComponent();

            _service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                .Create<VolumeReportService>();

            Fill();
        }

        #endregion

        private void SetGridControlDefaultDate()
        {
            _dateRangeSelector.StartDate = DateTime.Now.Date;
            _dateRangeSelector.EndDate   = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
            _fieldDate.Visible           = false;
        }

        private void SetFilter()
        {
            SetGridControlDefaultDate();
            ApplyFilter();

            if (_pivotGridControl.DataSource == null)
            {
                _pivotGridControl.DataSource = _linqServerModeSource;
            }
        }

        public static async Task<VolumeReportForm2> CreateAsync()
        {
            var view = new VolumeReportForm2();

            await view.FillExtendsAsync();

            view.SetFilter();

            return view;
        }

        private async Task FillExtendsAsync()
        {
            _expressCustomLayoutComboBox.ApplyLayout     += (sender, args) => UnpackLayout(args.Layout);
            _expressCustomLayoutComboBox.GetLayout       += (sender, args) => args.Layout                    = Layout();

            await _expressCustomLayoutComboBox
                .Build(
                    FormEnum.VolumeReport,
                    Layout()
                );
        }

        private void UnpackLayout(byte[] layout)
        {
            using var stream = new MemoryStream();

            stream.Write(layout, 0, layout.Length);
            stream.Seek(0, SeekOrigin.Begin);

            _pivotGridControl.RestoreLayoutFromStream(stream);

            ApplyFilter();
        }

        private byte[] Layout()
        {
            var liveCriteria = _pivotGridControl.ActiveFilterCriteria;
            _pivotGridControl.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(
                _pivotGridControl.ActiveFilterCriteria,
                _fieldDate.PrefilterColumnName ?? ""
            );

            var stream = new MemoryStream();

            _pivotGridControl.SaveLayoutToStream(stream);
            _pivotGridControl.ActiveFilterCriteria = liveCriteria;

            return stream.ToArray();
        }

        /// <summary>
        /// Fills the data about tests to display.
        /// </summary>
        private void Fill()
        {
            var tests = _service.GetValidPivotTests();

            var dtoForPivotTable = _service.Projection()
                .Invoke(tests);

            _linqServerModeSource.QueryableSource = dtoForPivotTable;
        }

        private void OnPreviewClick(object sender, EventArgs e)
        {
            _pivotGridControl.LoadingPanelVisible = true;
            ApplyFilter();
            _pivotGridControl.LoadingPanelVisible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                _service?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void gridViewVolumeReport_SaveToXlsxFile(object sender, EventArgs e)
        {
            using var saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = ResourceStrings.GetString2(168457);

            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            var filename = saveFileDialog.FileName;


            XlsxExportOptionsEx exportOptions = new()
            {
                UnboundExpressionExportMode = UnboundExpressionExportMode.AsValue
            };

            if (_dateRangeSelector.StartDate.HasValue || _dateRangeSelector.EndDate.HasValue)
            {
                exportOptions.CustomizeSheetHeader += gridView1_CustomizeSheetHeader;
            }

            _pivotGridControl.ExportToXlsx(filename, exportOptions);
        }

        private void gridView1_CustomizeSheetHeader(ContextEventArgs e)
        {
            ISheetHeaderFooterExportContext header = e.ExportContext;

            CellObject[] rangeHeaderCells = new[]
            {
                new CellObject
                {
                    Value = ResourceStrings.GetString2(168338),
                },
                new CellObject
                {
                    Value = $"{(_dateRangeSelector.StartDate.HasValue ? _dateRangeSelector.StartDate.Value.ToString() : "All")} - {(_dateRangeSelector.EndDate.HasValue ? _dateRangeSelector.EndDate.Value.ToString() : "All")}"
                }
            };

            header.AddRow(rangeHeaderCells);
        }

        private void VolumeReportView_PrintClick(object sender, EventArgs e)
        {
            var linkControlVolumeReport = new CompositeLink(new PrintingSystem());

            var pglVolumeReport = new PrintableComponentLink
            {
                Component = _pivotGridControl
            };

            if (_dateRangeSelector.StartDate.HasValue || _dateRangeSelector.EndDate.HasValue)
            {
                var link = new Link();
                link.CreateDetailArea += Link_CreateDetailArea;

                linkControlVolumeReport.Links.Add(link);
            }

            linkControlVolumeReport.Links.Add(pglVolumeReport);

            linkControlVolumeReport.ShowRibbonPreviewDialog(UserLookAndFeel.Default);
        }

        private void Link_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            e.Graph.BorderWidth = 0;

            e.Graph.DrawString(
                $"{ResourceStrings.GetString2(168338)}{(_dateRangeSelector.StartDate.HasValue ? _dateRangeSelector.StartDate.Value.ToString() : "All")} - {(_dateRangeSelector.EndDate.HasValue ? _dateRangeSelector.EndDate.Value.ToString() : "All")}",
                new RectangleF(0, 0, 400, 20)
            );
        }

        private void buttonPivotBar_Click(object sender, EventArgs e)
        {
            using var pivotChartForm = new PivotChartForm(_pivotGridControl);

            pivotChartForm.ShowDialog(this);
        }

        private void ApplyFilter()
        {
            var firstDate  = _dateRangeSelector.StartDate;
            var secondDate = _dateRangeSelector.EndDate;

            var first  = firstDate.HasValue  ? this.CriteriaValue(firstDate.Value,  true)  : string.Empty;
            var second = secondDate.HasValue ? this.CriteriaValue(secondDate.Value, false) : string.Empty;

            if (!string.IsNullOrEmpty(first) && !string.IsNullOrEmpty(second))
            {
                _pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse($"{first} AND {second}");
                return;
            }

            _pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(first + second);
        }

        private string CriteriaValue(DateTime date, bool direction) =>
            date.Ticks != 0
                ? $"{_fieldDate.PrefilterColumnName}{ResourceStrings.GetString2(6227)}{(direction ? ">=" : "<=")}#{Convert.ToString(date, System.Globalization.CultureInfo.InvariantCulture)}#"
                : "";

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VolumeReportForm2));
            _pivotGridControl             = new PivotGridControl();
            _pivotGridField1              = new PivotGridField();
            _pivotGridField2              = new PivotGridField();
            _pivotGridField3              = new PivotGridField();
            _pivotGridField4              = new PivotGridField();
            _pivotGridField5              = new PivotGridField();
            _pivotGridField6              = new PivotGridField();
            _fieldDate                    = new PivotGridField();
            _pivotGridField7              = new PivotGridField();
            _pivotGridField8              = new PivotGridField();
            _pivotGridField9              = new PivotGridField();
            _pivotGridField10             = new PivotGridField();
            _linqServerModeSource         = new LinqServerModeSource();
            topPanel                      = new PanelControl();
            _expressCustomLayoutComboBox  = new ExpressCustomLayoutComboBox();
            SeparatorLabel                = new LabelControl();
            _buttonPivotBar               = new SimpleButton();
            _buttonPrint                  = new SimpleButton();
            exportItem                    = new SimpleButton();
            _buttonPreview                = new SimpleButton();
            _dateRangeSelector            = new DateRangeSelector();
            _panelControlGrid             = new PanelControl();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)_pivotGridControl).BeginInit();
            ((ISupportInitialize)_linqServerModeSource).BeginInit();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)_panelControlGrid).BeginInit();
            _panelControlGrid.SuspendLayout();
            SuspendLayout();

            HeaderPanel.Appearance.BackColor            = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size                            = new Size(1098, 4);

            _pivotGridControl.Dock = DockStyle.Fill;
            _pivotGridControl.Fields.AddRange(new PivotGridField[]
            {
                _pivotGridField1,
                _pivotGridField2,
                _pivotGridField3,
                _pivotGridField4,
                _pivotGridField5,
                _pivotGridField6,
                _fieldDate,
                _pivotGridField7,
                _pivotGridField9,
                _pivotGridField10,
                _pivotGridField8
            });
            _pivotGridControl.Location                                 = new Point(0, 0);
            _pivotGridControl.Name                                     = ResourceStrings.GetString2(168498);
            _pivotGridControl.OptionsBehavior.LoadingPanelDelay        = 100;
            _pivotGridControl.OptionsBehavior.UseAsyncMode             = true;
            _pivotGridControl.OptionsChartDataSource.SelectionOnly     = false;
            _pivotGridControl.OptionsLayout.Columns.AddNewColumns      = false;
            _pivotGridControl.OptionsLayout.Columns.RemoveOldColumns   = false;
            _pivotGridControl.Size                                     = new Size(1098, 536);
            _pivotGridControl.TabIndex                                 = 1;

            _pivotGridField1.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField1.AreaIndex    = 1;
            _pivotGridField1.Caption      = ResourceStrings.GetString2(147337);
            _pivotGridField1.FieldName    = ResourceStrings.GetString2(106844);
            _pivotGridField1.MinWidth     = 100;
            _pivotGridField1.Name         = ResourceStrings.GetString2(170416);

            _pivotGridField2.AllowedAreas = PivotGridAllowedAreas.DataArea;
            _pivotGridField2.Area         = PivotArea.DataArea;
            _pivotGridField2.AreaIndex    = 0;
            _pivotGridField2.Caption      = ResourceStrings.GetString2(170995);
            _pivotGridField2.FieldName    = ResourceStrings.GetString2(170995);
            _pivotGridField2.Name         = ResourceStrings.GetString2(168650);
            _pivotGridField2.Width        = 233;

            _pivotGridField3.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField3.AreaIndex    = 0;
            _pivotGridField3.Caption      = ResourceStrings.GetString2(128173);
            _pivotGridField3.FieldName    = ResourceStrings.GetString2(107993);
            _pivotGridField3.MinWidth     = 100;
            _pivotGridField3.Name         = ResourceStrings.GetString2(171161);
            _pivotGridField3.Width        = 250;

            _pivotGridField4.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField4.AreaIndex    = 2;
            _pivotGridField4.Caption      = ResourceStrings.GetString2(107156);
            _pivotGridField4.FieldName    = ResourceStrings.GetString2(172660);
            _pivotGridField4.Name         = ResourceStrings.GetString2(172677);

            _pivotGridField5.AllowedAreas                  = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField5.AreaIndex                     = 3;
            _pivotGridField5.Caption                       = ResourceStrings.GetString2(13842);
            _pivotGridField5.FieldName                     = ResourceStrings.GetString2(172708);
            _pivotGridField5.Name                          = ResourceStrings.GetString2(172729);
            _pivotGridField5.Options.FieldFilterPopupMode  = FieldFilterPopupMode.Excel;

            _pivotGridField6.AllowedAreas                  = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField6.AreaIndex                     = 4;
            _pivotGridField6.Caption                       = ResourceStrings.GetString2(172760);
            _pivotGridField6.FieldName                     = ResourceStrings.GetString2(172779);
            _pivotGridField6.Name                          = ResourceStrings.GetString2(172796);
            _pivotGridField6.Options.FieldFilterPopupMode  = FieldFilterPopupMode.Excel;

            _fieldDate.AllowedAreas = PivotGridAllowedAreas.FilterArea;
            _fieldDate.AreaIndex    = 5;
            _fieldDate.Caption      = ResourceStrings.GetString2(168681);
            _fieldDate.FieldName    = ResourceStrings.GetString2(50456);
            _fieldDate.Name         = ResourceStrings.GetString2(171856);

            _pivotGridField7.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField7.AreaIndex    = 6;
            _pivotGridField7.Caption      = ResourceStrings.GetString2(169798);
            _pivotGridField7.FieldName    = ResourceStrings.GetString2(169798);
            _pivotGridField7.Name         = ResourceStrings.GetString2(169809);

            _pivotGridField8.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField8.AreaIndex    = 6;
            _pivotGridField8.Caption      = ResourceStrings.GetString2(169848);
            _pivotGridField8.FieldName    = ResourceStrings.GetString2(169848);
            _pivotGridField8.Name         = ResourceStrings.GetString2(169857);

            _pivotGridField9.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField9.AreaIndex    = 6;
            _pivotGridField9.Caption      = ResourceStrings.GetString2(172080);
            _pivotGridField9.FieldName    = ResourceStrings.GetString2(172080);
            _pivotGridField9.Name         = ResourceStrings.GetString2(172095);

            _pivotGridField10.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            _pivotGridField10.AreaIndex    = 6;
            _pivotGridField10.Caption      = ResourceStrings.GetString2(172163);
            _pivotGridField10.FieldName    = ResourceStrings.GetString2(172163);
            _pivotGridField10.Name         = ResourceStrings.GetString2(177135);

            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Controls.Add(_dateRangeSelector);
            topPanel.Controls.Add(_expressCustomLayoutComboBox);
            topPanel.Controls.Add(SeparatorLabel);
            topPanel.Controls.Add(_buttonPivotBar);
            topPanel.Controls.Add(_buttonPrint);
            topPanel.Controls.Add(exportItem);
            topPanel.Controls.Add(_buttonPreview);
            topPanel.Dock     = DockStyle.Top;
            topPanel.Location = new Point(0, 4);
            topPanel.Name     = ResourceStrings.GetString2(105724);
            topPanel.Size     = new Size(1098, 106);
            topPanel.TabIndex = 2;

            _expressCustomLayoutComboBox.Location = new Point(373, 27);
            _expressCustomLayoutComboBox.Name     = ResourceStrings.GetString2(169258);
            _expressCustomLayoutComboBox.Size     = new Size(301, 22);
            _expressCustomLayoutComboBox.TabIndex = 97;

            SeparatorLabel.Appearance.Font            = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            SeparatorLabel.Appearance.Options.UseFont = true;
            SeparatorLabel.Location                   = new Point(300, 31);
            SeparatorLabel.Name                       = ResourceStrings.GetString2(160634);
            SeparatorLabel.Size                       = new Size(61, 13);
            SeparatorLabel.TabIndex                   = 96;
            SeparatorLabel.Text                       = ResourceStrings.GetString2(169287);

            _buttonPivotBar.ImageOptions.Image = global::LIS.Properties.Resources.bar_graph;
            _buttonPivotBar.Location           = new Point(920, 57);
            _buttonPivotBar.Name               = ResourceStrings.GetString2(169377);
            _buttonPivotBar.Size               = new Size(134, 23);
            _buttonPivotBar.TabIndex           = 91;
            _buttonPivotBar.Text               = ResourceStrings.GetString2(169402);
            _buttonPivotBar.Click             += buttonPivotBar_Click;

            _buttonPrint.Anchor                     = AnchorStyles.Top | AnchorStyles.Right;
            _buttonPrint.Appearance.Font            = new Font(ResourceStrings.GetString2(89793), 9.25F);
            _buttonPrint.Appearance.Options.UseFont = true;
            _buttonPrint.ImageOptions.Image         = global::LIS.Properties.Resources.print_oclimg16;
            _buttonPrint.Location                   = new Point(920, 28);
            _buttonPrint.Name                       = ResourceStrings.GetString2(167520);
            _buttonPrint.Size                       = new Size(134, 23);
            _buttonPrint.TabIndex                   = 90;
            _buttonPrint.Text                       = ResourceStrings.GetString2(169423);
            _buttonPrint.Click                     += VolumeReportView_PrintClick;

            exportItem.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            exportItem.Location           = new Point(768, 57);
            exportItem.Name               = ResourceStrings.GetString2(172827);
            exportItem.Size               = new Size(134, 23);
            exportItem.TabIndex           = 89;
            exportItem.Text               = ResourceStrings.GetString2(169327);
            exportItem.Click             += gridViewVolumeReport_SaveToXlsxFile;

            _buttonPreview.Anchor                     = AnchorStyles.Top | AnchorStyles.Right;
            _buttonPreview.Appearance.Font            = new Font(ResourceStrings.GetString2(89793), 9.25F);
            _buttonPreview.Appearance.Options.UseFont = true;
            _buttonPreview.ImageOptions.Image         = global::LIS.Properties.Resources.search_oclimg16;
            _buttonPreview.Location                   = new Point(768, 28);
            _buttonPreview.Name                       = ResourceStrings.GetString2(169358);
            _buttonPreview.Size                       = new Size(134, 23);
            _buttonPreview.TabIndex                   = 88;
            _buttonPreview.Text                       = ResourceStrings.GetString2(61887);
            _buttonPreview.Click                     += OnPreviewClick;

            _dateRangeSelector.LabelWidth = 90;
            _dateRangeSelector.EndDate    = null;
            _dateRangeSelector.Location   = new Point(12, 27);
            _dateRangeSelector.Margin     = new Padding(0);
            _dateRangeSelector.Name       = ResourceStrings.GetString2(169223);
            _dateRangeSelector.Size       = new Size(268, 50);
            _dateRangeSelector.StartDate  = null;
            _dateRangeSelector.TabIndex   = 0;

            _panelControlGrid.BorderStyle = BorderStyles.NoBorder;
            _panelControlGrid.Controls.Add(_pivotGridControl);
            _panelControlGrid.Dock     = DockStyle.Fill;
            _panelControlGrid.Location = new Point(0, 110);
            _panelControlGrid.Name     = ResourceStrings.GetString2(169448);
            _panelControlGrid.Size     = new Size(1098, 536);
            _panelControlGrid.TabIndex = 3;

            Appearance.BackColor                = Color.White;
            Appearance.ForeColor                = Color.Black;
            Appearance.Options.UseBackColor     = true;
            Appearance.Options.UseFont          = true;
            Appearance.Options.UseForeColor     = true;
            Appearance.Options.UseTextOptions   = true;
            Appearance.TextOptions.HAlignment   = HorzAlignment.Far;
            AutoScaleDimensions                 = new SizeF(6F, 13F);
            ClientSize                          = new Size(1098, 646);
            Controls.Add(_panelControlGrid);
            Controls.Add(topPanel);
            IconOptions.Icon     = (Icon)resources.GetObject(ResourceStrings.GetString2(177172));
            IconOptions.ShowIcon = false;
            Name                 = ResourceStrings.GetString2(177237);
            Text                 = ResourceStrings.GetString2(177268);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(topPanel, 0);
            Controls.SetChildIndex(_panelControlGrid, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)_pivotGridControl).EndInit();
            ((ISupportInitialize)_linqServerModeSource).EndInit();
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((ISupportInitialize)_panelControlGrid).EndInit();
            _panelControlGrid.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
