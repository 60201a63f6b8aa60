/*
 * Shows quality-control results either as a chart supplied by the caller or as a read-only grid
 * built in code over a list of QCResult entities, on a ScannerForm. Both data constructors chain
 * to the parameterless one, so InitializeComponent first sets the size, name and a default title.
 * Each constructor then replaces the title and adds its one control, docked to fill the form. The
 * chart path hooks crosshair drawing so that hover labels show fields from the DataRowView carried
 * in each series point's Tag. The grid path nests its rows into groups through its sort order.
 */
using DevExpress.XtraCharts;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Extensions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// RequiredErrorProvider, RecommendedErrorProvider and HeaderPanel, which InitializeComponent
    /// configures, are not declared here and come from ScannerForm.
    /// </summary>
    internal class QualityResultsForm : ScannerForm
    {
        /// <summary>
        /// Designer container for components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Produces a form with only the base layout and the default title; the other constructors
        /// chain here so that this layout is in place before they add content.
        /// </summary>
        public QualityResultsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller creates and fills the chart; this constructor only docks it, shows it, hooks
        /// its crosshair labels and adds it as a child control, so the form's control tree takes
        /// over its disposal.
        /// </summary>
        public QualityResultsForm(DevExpress.XtraCharts.ChartControl chart) : this()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, which sets its own Text, so this title replaces
            // the default one.
            this.Text = ResourceStrings.GetString2(264606);
            chart.Dock = System.Windows.Forms.DockStyle.Fill;
            chart.Visible = true;
            // Once subscribed, each crosshair label the chart draws passes through
            // Chart_CustomDrawCrosshair before it is shown.
            chart.CustomDrawCrosshair += Chart_CustomDrawCrosshair;

            this.Controls.Add(chart);          
        }

        /// <summary>
        /// Builds the whole grid in code: it creates eleven columns, configures them, binds
        /// dataSource and adds the grid docked to fill. Because the list is bound directly, each
        /// column's FieldName must match a QCResult property name for its cells to show data.
        /// </summary>
        public QualityResultsForm(List<MIVITIX.Core.Domain.Data.Entities.QC.QCResult> dataSource) : this()
        {            
            this.Text = ResourceStrings.GetString2(264657);
            var gridControl = new GridControl();
            var gridView = new GridView();            
            var dateAnalyzedColoumn = new GridColumn();
            var resultNameColoumn = new GridColumn();
            var resultColoumn = new GridColumn();
            var pointColoumn = new GridColumn();
            var valueColoumn = new GridColumn();
            var levelColoumn = new GridColumn();
            var lotColoumn = new GridColumn();
            var levelGroupColoumn = new GridColumn();
            var lotGroupColoumn = new GridColumn();
            var dateAnalyzedGroupColoumn = new GridColumn();
            var testNameGroupColoumn = new GridColumn();

            // 
            // gridControl
            // 
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.Location = new System.Drawing.Point(0, 0);
            // The view must be both MainView and registered in ViewCollection for the grid to
            // display and own it.
            gridControl.MainView = gridView;
            gridControl.Name = ResourceStrings.GetString2(8803);
            gridControl.TabIndex = 1;
            gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Appearance.Empty.BackColor = System.Drawing.Color.Silver;
            gridView.Appearance.Empty.Options.UseBackColor = true;
            gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            gridView.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            gridView.Appearance.GroupPanel.Options.UseBackColor = true;
            gridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridView.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
            gridView.Appearance.FooterPanel.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.Row.BackColor = System.Drawing.Color.Silver;
            gridView.Appearance.Row.Options.UseBackColor = true;
            // All eleven columns are registered here. Once GroupCount takes effect, the four group
            // columns appear as group rows rather than as cells.
            gridView.Columns.AddRange(new GridColumn[] { dateAnalyzedColoumn, resultNameColoumn, resultColoumn, pointColoumn, valueColoumn, levelColoumn, lotColoumn, levelGroupColoumn, lotGroupColoumn, dateAnalyzedGroupColoumn, testNameGroupColoumn });
            gridView.GridControl = gridControl;
            // GroupCount 4 groups rows by the first four SortInfo entries, so rows nest by level
            // group, then lot group, then date group, then test name group, each ascending.
            // Reordering SortInfo changes this hierarchy.
            gridView.GroupCount = 4;
            gridView.Name = ResourceStrings.GetString2(263636);
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(levelGroupColoumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new GridColumnSortInfo(lotGroupColoumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new GridColumnSortInfo(dateAnalyzedGroupColoumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new GridColumnSortInfo(testNameGroupColoumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // dateAnalyzedColoumn
            // 
            dateAnalyzedColoumn.FieldName = ResourceStrings.GetString2(82514);
            // Visible is not set for this column, so it starts hidden; valueColoumn below is the
            // same.
            dateAnalyzedColoumn.Name = ResourceStrings.GetString2(263655);
            dateAnalyzedColoumn.OptionsColumn.AllowEdit = false;
            dateAnalyzedColoumn.OptionsColumn.ReadOnly = true;
            dateAnalyzedColoumn.Width = 104;
            // 
            // resultNameColoumn
            // 
            resultNameColoumn.Caption = ResourceStrings.GetString2(166433);
            // Caption and FieldName use the same resource id, so the header text equals the bound
            // field name.
            resultNameColoumn.FieldName = ResourceStrings.GetString2(166433);
            resultNameColoumn.Name = ResourceStrings.GetString2(264091);
            resultNameColoumn.Visible = true;
            resultNameColoumn.VisibleIndex = 0;
            resultNameColoumn.Width = 96;
            // 
            // resultColoumn
            // 
            resultColoumn.FieldName = ResourceStrings.GetString2(6419);
            resultColoumn.Name = ResourceStrings.GetString2(263666);
            resultColoumn.OptionsColumn.AllowEdit = false;
            resultColoumn.OptionsColumn.ReadOnly = true;
            resultColoumn.Visible = true;
            resultColoumn.VisibleIndex = 0;
            resultColoumn.Width = 104;
            // 
            // pointColoumn
            // 
            pointColoumn.FieldName = ResourceStrings.GetString2(263685);
            pointColoumn.Caption = ResourceStrings.GetString2(145293);
            pointColoumn.Name = ResourceStrings.GetString2(263706);
            pointColoumn.OptionsColumn.AllowEdit = false;
            pointColoumn.OptionsColumn.ReadOnly = true;
            pointColoumn.Visible = true;
            pointColoumn.VisibleIndex = 1;
            pointColoumn.Width = 73;
            // 
            // valueColoumn
            // 
            valueColoumn.FieldName = ResourceStrings.GetString2(8854);
            valueColoumn.Name = ResourceStrings.GetString2(263721);
            valueColoumn.OptionsColumn.AllowEdit = false;
            valueColoumn.OptionsColumn.ReadOnly = true;
            valueColoumn.Width = 77;
            // 
            // levelColoumn
            // 
            levelColoumn.FieldName = ResourceStrings.GetString2(264706);
            levelColoumn.Name = ResourceStrings.GetString2(264729);
            levelColoumn.OptionsColumn.AllowEdit = false;
            levelColoumn.OptionsColumn.ReadOnly = true;
            levelColoumn.Visible = true;
            levelColoumn.VisibleIndex = 2;
            // 
            // lotColoumn
            // 
            lotColoumn.FieldName = ResourceStrings.GetString2(263765);
            lotColoumn.Name = ResourceStrings.GetString2(263798);
            lotColoumn.OptionsColumn.AllowEdit = false;
            lotColoumn.OptionsColumn.ReadOnly = true;
            lotColoumn.Visible = true;
            lotColoumn.VisibleIndex = 3;
            lotColoumn.Width = 99;
            // 
            // levelGroupColoumn
            // 
            levelGroupColoumn.Caption = ResourceStrings.GetString2(128173);
            levelGroupColoumn.FieldName = ResourceStrings.GetString2(267159);
            levelGroupColoumn.Name = ResourceStrings.GetString2(263837);
            levelGroupColoumn.OptionsColumn.AllowEdit = false;
            // AllowGroup True lets users drag this column to and from the group panel; together
            // with the three group columns below it forms the grouping set by GroupCount.
            levelGroupColoumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            levelGroupColoumn.OptionsColumn.ReadOnly = true;
            levelGroupColoumn.Visible = true;
            levelGroupColoumn.VisibleIndex = 1;
            levelGroupColoumn.Width = 74;
            // 
            // lotGroupColoumn
            // 
            lotGroupColoumn.Caption = ResourceStrings.GetString2(263860);
            lotGroupColoumn.FieldName = ResourceStrings.GetString2(267188);
            lotGroupColoumn.Name = ResourceStrings.GetString2(263910);
            lotGroupColoumn.OptionsColumn.AllowEdit = false;
            lotGroupColoumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            lotGroupColoumn.OptionsColumn.ReadOnly = true;
            lotGroupColoumn.Visible = true;
            lotGroupColoumn.VisibleIndex = 1;
            lotGroupColoumn.Width = 78;
            // 
            // dateAnalyzedGroupColoumn
            // 
            dateAnalyzedGroupColoumn.Caption = ResourceStrings.GetString2(263945);
            dateAnalyzedGroupColoumn.FieldName = ResourceStrings.GetString2(267219);
            dateAnalyzedGroupColoumn.Name = ResourceStrings.GetString2(263987);
            dateAnalyzedGroupColoumn.OptionsColumn.AllowEdit = false;
            dateAnalyzedGroupColoumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            dateAnalyzedGroupColoumn.OptionsColumn.ReadOnly = true;
            dateAnalyzedGroupColoumn.Visible = true;
            dateAnalyzedGroupColoumn.VisibleIndex = 1;
            dateAnalyzedGroupColoumn.Width = 73;
            // 
            // testNameGroupColoumn
            // 
            testNameGroupColoumn.Caption = ResourceStrings.GetString2(264022);
            testNameGroupColoumn.FieldName = ResourceStrings.GetString2(267258);
            testNameGroupColoumn.Name = ResourceStrings.GetString2(264066);
            testNameGroupColoumn.OptionsColumn.AllowEdit = false;
            testNameGroupColoumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            testNameGroupColoumn.OptionsColumn.ReadOnly = true;
            testNameGroupColoumn.Visible = true;
            testNameGroupColoumn.VisibleIndex = 1;
            testNameGroupColoumn.Width = 73;
            // 
            gridControl.DataSource = dataSource;
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.Visible = true;

            this.Controls.Add(gridControl);
        }

        /// <summary>
        /// Rewrites the label of each crosshair element whose series point Tag is exactly a
        /// DataRowView; the exact type check skips derived types. Other elements keep their default
        /// label. The new text joins four resource-string prefixes, each followed by one column
        /// value of that row, and each column is looked up by a resource-string name.
        /// </summary>
        private void Chart_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            foreach (CrosshairElement element in e.CrosshairElements)
            {
                SeriesPoint point = element.SeriesPoint;                
                if (point.Tag.GetType() == typeof(DataRowView))
                {
                    // This cast cannot yield null here, because the type check above already
                    // matched.
                    DataRowView analysisResult = point.Tag as DataRowView;
                    // A column name missing from the row makes the DataRowView indexer throw, and
                    // a DBNull cell contributes an empty string through ToString.
                    string customText = ResourceStrings.GetString2(263296) + analysisResult[ResourceStrings.GetString2(262374)].ToString() +
                    ResourceStrings.GetString2(263323) + analysisResult[ResourceStrings.GetString2(166433)].ToString() +
                    ResourceStrings.GetString2(263340) + analysisResult[ResourceStrings.GetString2(6419)].ToString() +
                    ResourceStrings.GetString2(263363) + analysisResult[ResourceStrings.GetString2(145293)].ToString();
                    element.LabelElement.Text = customText;
                }
            }
        }

        /// <summary>
        /// Standard form disposal: it releases the components container when disposing and it
        /// exists, then lets the base form dispose its controls, including the chart or grid added
        /// by the constructors.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit on the two inherited error providers and
        /// SuspendLayout/ResumeLayout(false) bracket the property changes, so they apply together
        /// without forcing an immediate layout pass. It sets a 1098 by 646 client area, a 1058 by 4
        /// header panel, and a default name and title that the data constructors then overwrite
        /// with their own titles.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            this.SuspendLayout();
            this.HeaderPanel.Size = new System.Drawing.Size(1058, 4);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1098, 646);
            this.Name = ResourceStrings.GetString2(264510);
            this.Text = ResourceStrings.GetString2(264553);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
