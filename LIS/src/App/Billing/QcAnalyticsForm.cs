/*
 * Shows quality-control analytic results in one of two layouts, chosen by which public constructor
 * is called. One layout hosts an existing chart filled to the form and rewrites its crosshair
 * labels from the data row behind each point. The other builds a grid entirely in code and binds
 * it to a list of result objects. The grid groups rows four levels deep by category, level,
 * analyte and index. Both constructors first run the private constructor, so the base form's
 * layout is set before any content control is added.
 */
using DevExpress.XtraCharts;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// The header panel and the two error providers used during initialization come from the
    /// ScannerForm base.
    /// </summary>
    internal class QcAnalyticsForm : ScannerForm
    {
        private IContainer components = null;

        /// <summary>
        /// Runs the layout setup that both public constructors depend on. It is not callable from
        /// outside, so every instance is built with either a chart or a list.
        /// </summary>
        private QcAnalyticsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes ownership of a chart built elsewhere. Docking it to fill and adding it to Controls
        /// moves it onto this form, and its crosshair labels are changed from then on.
        /// </summary>
        public QcAnalyticsForm(ChartControl ctlAnalyticChart) : this()
        {
            InitializeComponent();

            // Set after InitializeComponent so it replaces the caption that method assigns.
            Text = "QC Analytic Chart";
            ctlAnalyticChart.Dock = DockStyle.Fill;
            ctlAnalyticChart.Visible = true;

            // Subscribed before the chart is shown so the first hover already uses the custom
            // label text.
            ctlAnalyticChart.CustomDrawCrosshair += CtlAnalyticChart_CustomDrawCrosshair;

            Controls.Add(ctlAnalyticChart);
        }

        /// <summary>
        /// Builds the grid view, its columns, grouping and sorting in code, then binds the list.
        /// The list is used as given, so an empty list shows an empty grid.
        /// </summary>
        public QcAnalyticsForm(List<QCAnalyticResultDTO> dtoListQCAnalytic) : this()
        {
            Text = "QC Analytic Grid";

            var gridCtrl = new DevExpress.XtraGrid.GridControl();
            var gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            var columnQCIdx = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnPrompt = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnQCType = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnShift = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnQCDate = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnAnalyte = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnLotNo = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            var columnIndex = new DevExpress.XtraGrid.Columns.GridColumn();

            // Docking to fill makes the fixed location irrelevant once the grid is added to the
            // form.
            gridCtrl.Dock = DockStyle.Fill;
            gridCtrl.Location = new System.Drawing.Point(0, 0);
            gridCtrl.MainView = gridView;
            gridCtrl.Name = "gridControl";
            gridCtrl.TabIndex = 1;
            gridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView});

            // The silver Empty appearance colours the area below the last row.
            gridView.Appearance.Empty.BackColor = System.Drawing.Color.Silver;
            gridView.Appearance.Empty.Options.UseBackColor = true;
            // Even rows are Gainsboro and odd rows are White. Because both alternating appearances
            // are enabled further down, they paint over the silver base Row colour.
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

            // The order here only decides the collection order. Grouping comes from the sort list
            // below and display position from each VisibleIndex.
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            columnQCIdx,
            columnPrompt,
            columnQCType,
            columnShift,
            columnModifiedDate,
            columnQCDate,
            columnLotNo,
            columnCategory,
            columnLevel,
            columnAnalyte,
            columnIndex});
            gridView.GridControl = gridCtrl;
            // With a GroupCount of 4, the first four sort entries become nested groups: category,
            // then level, then analyte, then index.
            gridView.GroupCount = 4;
            gridView.Name = "gridView";
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            // Sort order matters. Swapping entries here changes the group nesting, because
            // GroupCount takes the leading entries.
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(columnCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(columnLevel, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(columnAnalyte, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(columnIndex, DevExpress.Data.ColumnSortOrder.Ascending)});

            // Bound but never set visible here, so its value is loaded yet not shown as a column.
            columnQCIdx.FieldName = "QCIdx";
            columnQCIdx.Name = "gcQCIdx";
            columnQCIdx.OptionsColumn.AllowEdit = false;
            columnQCIdx.OptionsColumn.ReadOnly = true;
            columnQCIdx.Width = 104;

            // Unlike the other columns, this one is not marked read-only or non-editable.
            columnPrompt.Caption = "Prompt";
            columnPrompt.FieldName = "Prompt";
            columnPrompt.Name = "gcPrompt";
            columnPrompt.Visible = true;
            columnPrompt.VisibleIndex = 0;
            columnPrompt.Width = 96;

            columnQCType.FieldName = "QCTypeName";
            columnQCType.Name = "gcQCType";
            columnQCType.OptionsColumn.AllowEdit = false;
            columnQCType.OptionsColumn.ReadOnly = true;
            columnQCType.Visible = true;
            columnQCType.VisibleIndex = 0;
            columnQCType.Width = 104;

            columnShift.FieldName = "ShiftTypeName";
            columnShift.Caption = "Shift";
            columnShift.Name = "gcShift";
            columnShift.OptionsColumn.AllowEdit = false;
            columnShift.OptionsColumn.ReadOnly = true;
            columnShift.Visible = true;
            columnShift.VisibleIndex = 1;
            columnShift.Width = 73;

            // Bound but not set visible, like the QCIdx column.
            columnModifiedDate.FieldName = "ModifiedDate";
            columnModifiedDate.Name = "gcModifiedDate";
            columnModifiedDate.OptionsColumn.AllowEdit = false;
            columnModifiedDate.OptionsColumn.ReadOnly = true;
            columnModifiedDate.Width = 77;

            // Binds to a text field rather than a date, so sorting on this column follows the
            // string value.
            columnQCDate.FieldName = "QCDateText";
            columnQCDate.Name = "gcQCDate";
            columnQCDate.OptionsColumn.AllowEdit = false;
            columnQCDate.OptionsColumn.ReadOnly = true;
            columnQCDate.Visible = true;
            columnQCDate.VisibleIndex = 2;

            columnLotNo.FieldName = "LotNumber";
            columnLotNo.Name = "gcLotNo";
            columnLotNo.OptionsColumn.AllowEdit = false;
            columnLotNo.OptionsColumn.ReadOnly = true;
            columnLotNo.Visible = true;
            columnLotNo.VisibleIndex = 3;
            columnLotNo.Width = 99;

            // This and the next three columns are the ones named in the sort list, so they appear
            // as group rows.
            columnCategory.Caption = "Category";
            columnCategory.FieldName = "CategoryCode";
            columnCategory.Name = "gcCategory";
            columnCategory.OptionsColumn.AllowEdit = false;
            columnCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            columnCategory.OptionsColumn.ReadOnly = true;
            columnCategory.Visible = true;
            columnCategory.VisibleIndex = 1;
            columnCategory.Width = 74;

            columnLevel.Caption = "Level";
            columnLevel.FieldName = "LevelCode";
            columnLevel.Name = "gcLevel";
            columnLevel.OptionsColumn.AllowEdit = false;
            columnLevel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            columnLevel.OptionsColumn.ReadOnly = true;
            columnLevel.Visible = true;
            columnLevel.VisibleIndex = 1;
            columnLevel.Width = 78;

            columnAnalyte.Caption = "Analyte";
            columnAnalyte.FieldName = "AnalyteName";
            columnAnalyte.Name = "gcAnalyte";
            columnAnalyte.OptionsColumn.AllowEdit = false;
            columnAnalyte.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            columnAnalyte.OptionsColumn.ReadOnly = true;
            columnAnalyte.Visible = true;
            columnAnalyte.VisibleIndex = 1;
            columnAnalyte.Width = 73;

            columnIndex.Caption = "Index";
            columnIndex.FieldName = "Index";
            columnIndex.Name = "gcIndex";
            columnIndex.OptionsColumn.AllowEdit = false;
            columnIndex.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            columnIndex.OptionsColumn.ReadOnly = true;
            columnIndex.Visible = true;
            columnIndex.VisibleIndex = 1;
            columnIndex.Width = 73;

            // Each FieldName above is matched against a property name of QCAnalyticResultDTO on
            // the bound list.
            gridCtrl.DataSource = dtoListQCAnalytic;

            gridCtrl.Dock = DockStyle.Fill;
            gridCtrl.Visible = true;

            Controls.Add(gridCtrl);
        }

        /// <summary>
        /// Called each time the crosshair is drawn. It replaces the default label of every element
        /// whose point carries a data row. When series are bound to a DataView, each point's Tag
        /// holds its source row.
        /// </summary>
        private void CtlAnalyticChart_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {

            foreach (CrosshairElement crosshairElement in e.CrosshairElements)
            {
                // Get the crosshair element's series point.
                SeriesPoint point = crosshairElement.SeriesPoint;
                // The type check must match exactly, so a subclass of DataRowView or any other tag
                // keeps the default label.
                if (point.Tag.GetType() == typeof(DataRowView))
                {
                    DataRowView rowView = (DataRowView)point.Tag;

                    // Columns are read by name, so the bound table must contain all four. A DBNull
                    // cell renders as empty text through ToString. The b tags mark only the Prompt
                    // value as bold.
                    string text = "QCType: " + rowView["QCTypeName"]?.ToString() + Environment.NewLine +
                        "Prompt:<b> " + rowView["Prompt"]?.ToString() + "</b>" + Environment.NewLine +
                        "LotNumber: " + rowView["LotNumber"]?.ToString() + Environment.NewLine +
                        "Index: " + rowView["Index"]?.ToString();

                    // Changes only the label text; the crosshair's position and styling stay as
                    // the chart draws them.
                    crosshairElement.LabelElement.Text = text;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null because nothing may have been placed in it. Base
            // disposal still runs on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Brackets the setup in BeginInit/EndInit and Suspend/ResumeLayout so the inherited error
        /// providers and layout apply their settings once, at the end. ResumeLayout(false) defers
        /// the layout pass. The base size is 1098 by 646. The name and caption set here are
        /// replaced by whichever constructor runs next.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(1058, 4);
            // 
            // QcAnalyticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1098, 646);
            this.Name = "QCAnalyticResultChartDetailView";
            this.Text = "QCAnalyticResultchart";
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
