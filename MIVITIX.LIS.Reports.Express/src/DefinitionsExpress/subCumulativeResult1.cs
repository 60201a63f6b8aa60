/*
 * Builds a DevExpress report bound to the cumulative test result view model through an object data
 * source. It prints only records whose ComponentType is '2' and ResultType is '1', and whose
 * Positive, TotalTest or Negative value is above zero. Each remaining record fills one 130-wide
 * table in the Detail band, and the top and bottom margins are zero. IdOrganisationUnit and IdLab
 * are integer report parameters that default to 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Lays out each record as one column of four stacked cells (Date, Total, Positive, Negative),
    /// five columns across and then down. Records are sorted by TestCategory and then Test, both
    /// descending. If a field's value is '1', its cell prints a Persian caption instead of the
    /// value, so a record with '1' in these fields acts as the column headings.
    /// </summary>
    public class subCumulativeResult1 : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Four single-cell rows of equal weight, so Date, Total, Positive and Negative each get a
        /// quarter of the table's height.
        /// </summary>
        private XRTable xrTable1;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell3;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell4;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell5;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell6;

        public subCumulativeResult1()
        {
            // Creates the bands, the bindings, the data source and the filter, so it must run
            // before the report is used.
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Runs even when disposing is false, so the base report always releases its own
            // resources.
            base.Dispose(disposing);
        }
        #region Designer generated code

        /// <summary>
        /// Designer-generated code. Change the layout through the report designer so this file and
        /// the designer stay in step.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 122.9167F;
            Detail.MultiColumn.ColumnCount = 5;
            Detail.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.AcrossThenDown;
            Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("TestCategory", DevExpress.XtraReports.UI.XRColumnSortOrder.Descending), new DevExpress.XtraReports.UI.GroupField("Test", DevExpress.XtraReports.UI.XRColumnSortOrder.Descending) });
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1, xrTableRow2, xrTableRow3, xrTableRow4 });
            xrTable1.SizeF = new System.Drawing.SizeF(130F, 102.6667F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell3 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1.2319999531249972D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforeWrite", "Text", "IIF([Date]=='1','تاریخ',[Date])") });
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "xrTableCell3";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell3.Weight = 4.5399991342773225D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell4 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1.2319999531249972D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforeWrite", "Text", "IIF([Total]=='1','وقوع',[Total])") });
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            xrTableCell4.Multiline = true;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 4.5399991342773225D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell5 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1.2319999531249972D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforeWrite", "Text", "IIF([Positive]=='1','مثبت',[Positive])") });
            xrTableCell5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "xrTableCell5";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell5.Weight = 4.5399991342773225D;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell6 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1.2319999531249972D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforeWrite", "Text", "IIF([Negative]=='1','منفی',[Negative])") });
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = "xrTableCell6";
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell6.Weight = 4.5399991342773225D;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 0F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 0F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // parameter1
            // 
            parameter1.Description = "IdOrganisationUnit";
            parameter1.Name = "IdOrganisationUnit";
            parameter1.Type = typeof(int);
            parameter1.ValueInfo = "0";
            // 
            // parameter2
            // 
            parameter2.Description = "IdLab";
            parameter2.Name = "IdLab";
            parameter2.Type = typeof(int);
            parameter2.ValueInfo = "0";
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Cummulative.CummulativeTestResultViewModel);
            objectDataSource1.Name = "CumulativeVM";
            // 
            // subCumulativeResult1
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            FilterString = "[ComponentType]== '2' and [ResultType] == '1' and (New [Positive]>0 or New [TotalTest]>0" +
    " or New [Negative]>0)";
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 0F, 0F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { parameter1, parameter2 });
            Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        #endregion
    }
}
