/*
 * Shows a pivot grid report in a form and lets the user keep named layouts of it, export it to
 * Excel, print-preview it and chart it. The private constructor builds the controls, creates the
 * report service and binds the pivot grid to the service's GetClinicalRange result. CreateAsync
 * must then run AssignLayout, which hooks the layout combo box's events and builds it with the
 * pivot grid's designer layout. After that, layouts pass between the combo box and the pivot grid
 * only as byte arrays, through short-lived memory streams. The toolbar buttons each act directly
 * on the same pivot grid control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Export;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing
{
    [Area(typeof(ResourceEntry10))]
    internal class VolumeReportForm : ScannerForm
    {
        /// <summary>
        /// Used only by LoadData, and released in Dispose because the form created it.
        /// </summary>
        private readonly VolumeReportService _volumeReportService;
        private IContainer components;
        private PivotGridControl pivotGridControl;
        private PivotGridField pivotGridField1;
        private PanelControl topPanel;
        private PanelControl pivotPanel;
        private SimpleButton exportItem;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private PivotGridField pivotGridField2;
        private PivotGridField pivotGridField3;
        private PivotGridField pivotGridField4;
        private PivotGridField pivotGridField5;
        private PivotGridField pivotGridField6;
        private PivotGridField pivotGridField7;
        private PivotGridField pivotGridField8;
        private PivotGridField pivotGridField9;
        /// <summary>
        /// Its ApplyLayout and GetLayout events stay unhandled until AssignLayout subscribes to
        /// them.
        /// </summary>
        private ExpressCustomLayoutComboBox expressCustomLayoutComboBox;
        private LabelControl SeparatorLabel;

        #region constructor

        /// <summary>
        /// Private so that callers go through CreateAsync, which also sets up the layout combo box.
        /// </summary>
        private VolumeReportForm()
        {
            InitializeComponent();

            _volumeReportService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<VolumeReportService>();

            // The data source is set synchronously during construction, so it is already bound
            // before any saved layout is applied.
            LoadData();
        }

        /// <summary>
        /// The combo box's Build has finished by the time the caller receives the form.
        /// </summary>
        public static async Task<VolumeReportForm> CreateAsync()
        {
            var clinicalRangeReport = new VolumeReportForm();
            // The layout combo box is only built after construction finishes, because the
            // constructor cannot await.
            await clinicalRangeReport.AssignLayout();
            return clinicalRangeReport;
        }
        #endregion

        private async Task AssignLayout()
        {
            expressCustomLayoutComboBox.ApplyLayout += ApplyLayout;
            expressCustomLayoutComboBox.GetLayout += GetLayout;
            // GetLayout() here captures the pivot layout from the designer, before any saved
            // layout has been applied.
            await expressCustomLayoutComboBox.Build(FormEnum.ClinicalRangeReport, GetLayout());
        }
        /// <summary>
        /// Replaces the pivot grid's layout with the bytes the combo box supplies. A null e.Layout
        /// would throw at e.Layout.Length, so the combo box must always pass an array.
        /// </summary>
        private void ApplyLayout(object sender, LayoutEventArgs e)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(e.Layout, 0, e.Layout.Length);
                // Rewind after writing. Otherwise the restore would start reading at the end of
                // the stream and find no layout data.
                stream.Seek(0, SeekOrigin.Begin);
                pivotGridControl.RestoreLayoutFromStream(stream);
            }
        }

        /// <summary>
        /// Lets the combo box take a snapshot of the current pivot layout, for example when the
        /// user saves a layout under a name.
        /// </summary>
        private void GetLayout(object sender, LayoutEventArgs e)
        {
            e.Layout = GetLayout();
        }


        /// <summary>
        /// Serves two callers: the event handler above, and AssignLayout, which passes the designer
        /// layout to Build.
        /// </summary>
        private byte[] GetLayout()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                pivotGridControl.SaveLayoutToStream(stream);
                // ToArray copies the whole buffer no matter where the stream position is, so no
                // Seek is needed here.
                return stream.ToArray();
            }
        }
        
        /// <summary>
        /// Assigning DataSource replaces whatever was bound before. The only caller shown is the
        /// constructor.
        /// </summary>
        private void LoadData()
        {
            pivotGridControl.DataSource = _volumeReportService.GetClinicalRange();
        }
        
        private void straRefreshButton_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The form owns the service it created in the constructor, so it disposes of it
                // here.
                _volumeReportService?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wired in InitializeComponent to exportItem's Click event, despite its name. The file
        /// filter comes from a resource string.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = ResourceStrings.GetString2(168457);
                // Only Cancel skips the export. Any other dialog result writes the file.
                if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
                {
                    string exportFilePath = saveFileDialog.FileName;
                    XlsxExportOptionsEx advOptions = new XlsxExportOptionsEx();
                    // Unbound expression fields are written as Excel formulas, not as computed
                    // values.
                    advOptions.UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula;
                    pivotGridControl.ExportToXlsx(exportFilePath, advOptions);
                }
            }
        }

        /// <summary>
        /// Opens a preview window that prints what the pivot grid currently shows.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            pivotGridControl.ShowRibbonPrintPreview();
        }

        /// <summary>
        /// Shown modally with this form as owner, so the report stays blocked until the chart
        /// closes.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // The chart form gets the live pivot control, so the chart reflects the current layout
            // and filters.
            PivotChartForm frm = new PivotChartForm(pivotGridControl);
            DialogResult result = frm.ShowDialog(this);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only pivotGridField5, in the row area, and pivotGridField8, in the data area, have an
        /// explicit Area. The other fields keep the default area, ordered by AreaIndex. With
        /// AddNewColumns and RemoveOldColumns both false, restoring a saved layout leaves the set
        /// of fields as it is, so layouts only move or hide fields. Async mode shows a loading
        /// panel after 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VolumeReportForm));
            this.pivotGridControl = new PivotGridControl();
            this.pivotGridField1 = new PivotGridField();
            this.pivotGridField2 = new PivotGridField();
            this.pivotGridField3 = new PivotGridField();
            this.pivotGridField4 = new PivotGridField();
            this.pivotGridField5 = new PivotGridField();
            this.pivotGridField6 = new PivotGridField();
            this.pivotGridField7 = new PivotGridField();
            this.pivotGridField8 = new PivotGridField();
            this.pivotGridField9 = new PivotGridField();
            this.topPanel = new PanelControl();
            this.expressCustomLayoutComboBox = new ExpressCustomLayoutComboBox();
            this.SeparatorLabel = new LabelControl();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            this.exportItem = new SimpleButton();
            this.pivotPanel = new PanelControl();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.pivotGridControl)).BeginInit();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.pivotPanel)).BeginInit();
            this.pivotPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1098, 4);
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.Dock = DockStyle.Fill;
            this.pivotGridControl.Fields.AddRange(new PivotGridField[] {
            this.pivotGridField1,
            this.pivotGridField2,
            this.pivotGridField3,
            this.pivotGridField4,
            this.pivotGridField5,
            this.pivotGridField6,
            this.pivotGridField7,
            this.pivotGridField8,
            this.pivotGridField9});
            this.pivotGridControl.Location = new Point(0, 0);
            this.pivotGridControl.Name = ResourceStrings.GetString2(168498);
            this.pivotGridControl.OptionsBehavior.LoadingPanelDelay = 100;
            this.pivotGridControl.OptionsBehavior.UseAsyncMode = true;
            this.pivotGridControl.OptionsChartDataSource.SelectionOnly = false;
            this.pivotGridControl.OptionsCustomization.AllowExpand = false;
            this.pivotGridControl.OptionsLayout.Columns.AddNewColumns = false;
            this.pivotGridControl.OptionsLayout.Columns.RemoveOldColumns = false;
            this.pivotGridControl.OptionsView.ShowColumnGrandTotalHeader = false;
            this.pivotGridControl.OptionsView.ShowColumnGrandTotals = false;
            this.pivotGridControl.OptionsView.ShowColumnTotals = false;
            this.pivotGridControl.OptionsView.ShowRowGrandTotalHeader = false;
            this.pivotGridControl.OptionsView.ShowRowGrandTotals = false;
            this.pivotGridControl.OptionsView.ShowRowTotals = false;
            this.pivotGridControl.Size = new Size(1098, 603);
            this.pivotGridControl.TabIndex = 1;
            // 
            // pivotGridField1
            // 
            this.pivotGridField1.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField1.AreaIndex = 1;
            this.pivotGridField1.Caption = ResourceStrings.GetString2(128173);
            this.pivotGridField1.FieldName = ResourceStrings.GetString2(107993);
            this.pivotGridField1.MinWidth = 100;
            this.pivotGridField1.Name = ResourceStrings.GetString2(171161);
            this.pivotGridField1.Options.AllowSort = DefaultBoolean.True;
            this.pivotGridField1.SortMode = PivotSortMode.Value;
            this.pivotGridField1.TotalsVisibility = PivotTotalsVisibility.None;
            this.pivotGridField1.Width = 250;
            // 
            // pivotGridField2
            // 
            this.pivotGridField2.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField2.AreaIndex = 2;
            this.pivotGridField2.Caption = ResourceStrings.GetString2(172760);
            this.pivotGridField2.FieldName = ResourceStrings.GetString2(173337);
            this.pivotGridField2.Name = ResourceStrings.GetString2(168650);
            this.pivotGridField2.TotalsVisibility = PivotTotalsVisibility.None;
            // 
            // pivotGridField3
            // 
            this.pivotGridField3.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField3.AreaIndex = 0;
            this.pivotGridField3.Caption = ResourceStrings.GetString2(172419);
            this.pivotGridField3.FieldName = ResourceStrings.GetString2(108043);
            this.pivotGridField3.Name = ResourceStrings.GetString2(170416);
            this.pivotGridField3.TotalsVisibility = PivotTotalsVisibility.None;
            // 
            // pivotGridField4
            // 
            this.pivotGridField4.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea | PivotGridAllowedAreas.DataArea;
            this.pivotGridField4.AreaIndex = 4;
            this.pivotGridField4.Caption = ResourceStrings.GetString2(173372);
            this.pivotGridField4.FieldName = ResourceStrings.GetString2(173387);
            this.pivotGridField4.Name = ResourceStrings.GetString2(172796);
            this.pivotGridField4.TotalsVisibility = PivotTotalsVisibility.None;
            // 
            // pivotGridField5
            // 
            this.pivotGridField5.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField5.Area = PivotArea.RowArea;
            this.pivotGridField5.AreaIndex = 0;
            this.pivotGridField5.Caption = ResourceStrings.GetString2(128415);
            this.pivotGridField5.FieldName = ResourceStrings.GetString2(30945);
            this.pivotGridField5.Name = ResourceStrings.GetString2(173418);
            this.pivotGridField5.TotalsVisibility = PivotTotalsVisibility.None;
            // 
            // pivotGridField6
            // 
            this.pivotGridField6.AreaIndex = 3;
            this.pivotGridField6.Caption = ResourceStrings.GetString2(173449);
            this.pivotGridField6.FieldName = ResourceStrings.GetString2(173472);
            this.pivotGridField6.Name = ResourceStrings.GetString2(172677);
            // 
            // pivotGridField7
            // 
            this.pivotGridField7.AreaIndex = 5;
            this.pivotGridField7.Caption = ResourceStrings.GetString2(173511);
            this.pivotGridField7.FieldName = ResourceStrings.GetString2(173546);
            this.pivotGridField7.Name = ResourceStrings.GetString2(172729);
            // 
            // pivotGridField8
            // 
            this.pivotGridField8.AllowedAreas = PivotGridAllowedAreas.DataArea;
            this.pivotGridField8.Area = PivotArea.DataArea;
            this.pivotGridField8.AreaIndex = 0;
            this.pivotGridField8.Caption = ResourceStrings.GetString2(170995);
            this.pivotGridField8.FieldName = ResourceStrings.GetString2(170995);
            this.pivotGridField8.Name = ResourceStrings.GetString2(173581);
            // 
            // pivotGridField9
            // 
            this.pivotGridField9.AreaIndex = 6;
            this.pivotGridField9.Caption = ResourceStrings.GetString2(107056);
            this.pivotGridField9.FieldName = ResourceStrings.GetString2(173612);
            this.pivotGridField9.Name = ResourceStrings.GetString2(173645);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.expressCustomLayoutComboBox);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.simpleButton2);
            this.topPanel.Controls.Add(this.simpleButton1);
            this.topPanel.Controls.Add(this.exportItem);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(1098, 39);
            this.topPanel.TabIndex = 2;
            // 
            // expressCustomLayoutComboBox
            // 
            this.expressCustomLayoutComboBox.Location = new Point(78, 9);
            this.expressCustomLayoutComboBox.Name = ResourceStrings.GetString2(169258);
            this.expressCustomLayoutComboBox.Size = new Size(301, 22);
            this.expressCustomLayoutComboBox.TabIndex = 97;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new Point(6, 13);
            this.SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new Size(61, 13);
            this.SeparatorLabel.TabIndex = 96;
            this.SeparatorLabel.Text = ResourceStrings.GetString2(169287);
            // 
            // simpleButton2
            // 
            this.simpleButton2.ImageOptions.Image = LIS.Properties.Resources.bar_graph;
            this.simpleButton2.Location = new Point(961, 8);
            this.simpleButton2.Name = ResourceStrings.GetString2(169377);
            this.simpleButton2.Size = new Size(134, 23);
            this.simpleButton2.TabIndex = 91;
            this.simpleButton2.Text = ResourceStrings.GetString2(169402);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButton1.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.ImageOptions.Image = LIS.Properties.Resources.print_oclimg16;
            this.simpleButton1.Location = new Point(681, 8);
            this.simpleButton1.Name = ResourceStrings.GetString2(167520);
            this.simpleButton1.Size = new Size(134, 23);
            this.simpleButton1.TabIndex = 90;
            this.simpleButton1.Text = ResourceStrings.GetString2(169423);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // exportItem
            // 
            this.exportItem.ImageOptions.Image = LIS.Properties.Resources.Excel;
            this.exportItem.Location = new Point(821, 8);
            this.exportItem.Name = ResourceStrings.GetString2(172827);
            this.exportItem.Size = new Size(134, 23);
            this.exportItem.TabIndex = 89;
            this.exportItem.Text = ResourceStrings.GetString2(169327);
            this.exportItem.Click += new EventHandler(this.simpleButton3_Click);
            // 
            // pivotPanel
            // 
            this.pivotPanel.BorderStyle = BorderStyles.NoBorder;
            this.pivotPanel.Controls.Add(this.pivotGridControl);
            this.pivotPanel.Dock = DockStyle.Fill;
            this.pivotPanel.Location = new Point(0, 43);
            this.pivotPanel.Name = ResourceStrings.GetString2(169448);
            this.pivotPanel.Size = new Size(1098, 603);
            this.pivotPanel.TabIndex = 3;
            // 
            // VolumeReportForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(1098, 646);
            this.Controls.Add(this.pivotPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(173676))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(173767);
            this.Text = ResourceStrings.GetString2(173824);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.pivotPanel, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.pivotGridControl)).EndInit();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.pivotPanel)).EndInit();
            this.pivotPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
