using DevExpress.XtraReports.Expressions;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class subCumulativeResult : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components = null;
        public subCumulativeResult()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            objSessionProperties = new DevExpress.XtraReports.UI.XRTable();
            tblRowSessionHeader = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            TableRow24 = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            tblRowShiftHeader = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            TableRow25 = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            tblRowAnalyzerHeader = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell42 = new DevExpress.XtraReports.UI.XRTableCell();
            TableRow27 = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            TableRow23 = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            TableRow26 = new DevExpress.XtraReports.UI.XRTableRow();
            TableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            fdtGlobalStartDate = new DevExpress.XtraReports.Parameters.Parameter();
            fdtGlobalEndDate = new DevExpress.XtraReports.Parameters.Parameter();
            _CummulativeTestResultsObjectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)objSessionProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_CummulativeTestResultsObjectDataSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { objSessionProperties });
            Detail.HeightF = 171.875F;
            Detail.MultiColumn.ColumnCount = 4;
            Detail.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.DownThenAcross;
            Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("TestCode", DevExpress.XtraReports.UI.XRColumnSortOrder.Descending) });
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // objSessionProperties
            // 
            objSessionProperties.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            objSessionProperties.Name = "objSessionProperties";
            objSessionProperties.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { tblRowSessionHeader, TableRow24, tblRowShiftHeader, TableRow25, tblRowAnalyzerHeader, TableRow27, TableRow23, TableRow26 });
            objSessionProperties.SizeF = new System.Drawing.SizeF(129.8611F, 166.6667F);
            // 
            // tblRowSessionHeader
            // 
            tblRowSessionHeader.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell38 });
            tblRowSessionHeader.Name = "tblRowSessionHeader";
            tblRowSessionHeader.Weight = 0.7680000468750029D;
            // 
            // TableCell38
            // 
            TableCell38.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            TableCell38.Name = "TableCell38";
            TableCell38.StylePriority.UseFont = false;
            TableCell38.StylePriority.UseTextAlignment = false;
            TableCell38.Text = "Session Name";
            TableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell38.Weight = 4.5399991342773225D;
            // 
            // TableRow24
            // 
            TableRow24.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell2 });
            TableRow24.Name = "TableRow24";
            TableRow24.Weight = 1.2319999531249972D;
            // 
            // TableCell2
            // 
            TableCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SessionName]") });
            TableCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            TableCell2.Multiline = true;
            TableCell2.Name = "TableCell2";
            TableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            TableCell2.StylePriority.UseFont = false;
            TableCell2.StylePriority.UseTextAlignment = false;
            TableCell2.Text = "TableCell2";
            TableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell2.Weight = 4.5399991342773225D;
            // 
            // tblRowShiftHeader
            // 
            tblRowShiftHeader.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell40 });
            tblRowShiftHeader.Name = "tblRowShiftHeader";
            tblRowShiftHeader.Weight = 0.7680000468750029D;
            // 
            // TableCell40
            // 
            TableCell40.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            TableCell40.Name = "TableCell40";
            TableCell40.StylePriority.UseFont = false;
            TableCell40.StylePriority.UseTextAlignment = false;
            TableCell40.Text = "Shift";
            TableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell40.Weight = 4.5399991342773225D;
            // 
            // tblRowAnalyzerHeader
            // 
            tblRowAnalyzerHeader.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell42 });
            tblRowAnalyzerHeader.Name = "tblRowAnalyzerHeader";
            tblRowAnalyzerHeader.Weight = 0.7680000468750029D;
            // 
            // TableCell42
            // 
            TableCell42.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            TableCell42.Name = "TableCell42";
            TableCell42.StylePriority.UseFont = false;
            TableCell42.StylePriority.UseTextAlignment = false;
            TableCell42.Text = "Analyzer";
            TableCell42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell42.Weight = 4.5399991342773225D;
            // 
            // TableRow27
            // 
            TableRow27.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell9 });
            TableRow27.Name = "TableRow27";
            TableRow27.Weight = 1.2319999531249972D;
            // 
            // TableCell9
            // 
            TableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AnalyzerName]") });
            TableCell9.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            TableCell9.Multiline = true;
            TableCell9.Name = "TableCell9";
            TableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            TableCell9.StylePriority.UseFont = false;
            TableCell9.StylePriority.UseTextAlignment = false;
            TableCell9.Text = "TableCell9";
            TableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell9.Weight = 4.5399991342773225D;
            // 
            // TableRow25
            // 
            TableRow25.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell5 });
            TableRow25.Name = "TableRow25";
            TableRow25.Weight = 1.2319999531249972D;
            // 
            // TableCell5
            // 
            TableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ShiftName]") });
            TableCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            TableCell5.Multiline = true;
            TableCell5.Name = "TableCell5";
            TableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            TableCell5.StylePriority.UseFont = false;
            TableCell5.StylePriority.UseTextAlignment = false;
            TableCell5.Text = "TableCell5";
            TableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell5.Weight = 4.5399991342773225D;
            // 
            // TableRow23
            // 
            TableRow23.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell37 });
            TableRow23.Name = "TableRow23";
            TableRow23.Weight = 0.7680000468750029D;
            // 
            // TableCell37
            // 
            TableCell37.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            TableCell37.Name = "TableCell37";
            TableCell37.StylePriority.UseFont = false;
            TableCell37.StylePriority.UseTextAlignment = false;
            TableCell37.Text = "Test";
            TableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell37.Weight = 4.5399991342773225D;
            // 
            // TableRow26
            // 
            TableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { TableCell7 });
            TableRow26.Name = "TableRow26";
            TableRow26.Weight = 1.2319999531249972D;
            // 
            // TableCell7
            // 
            TableCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TestCode]") });
            TableCell7.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            TableCell7.Multiline = true;
            TableCell7.Name = "TableCell7";
            TableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            TableCell7.StylePriority.UseFont = false;
            TableCell7.StylePriority.UseTextAlignment = false;
            TableCell7.Text = "TableCell7";
            TableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TableCell7.Weight = 4.5399991342773225D;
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
            BottomMargin.HeightF = 1.041667F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // fdtGlobalStartDate
            // 
            fdtGlobalStartDate.Description = "fdtGlobalStartDate";
            fdtGlobalStartDate.Name = "fdtGlobalStartDate";
            fdtGlobalStartDate.Type = typeof(int);
            fdtGlobalStartDate.ValueInfo = "1";
            // 
            // fdtGlobalEndDate
            // 
            fdtGlobalEndDate.Description = "fdtGlobalEndDate";
            fdtGlobalEndDate.Name = "fdtGlobalEndDate";
            fdtGlobalEndDate.Type = typeof(int);
            fdtGlobalEndDate.ValueInfo = "1";
            // 
            // _CummulativeTestResultsObjectDataSource
            // 
            _CummulativeTestResultsObjectDataSource.DataSource = typeof(ViewModels.Cummulative.CummulativeTestResultViewModel);
            _CummulativeTestResultsObjectDataSource.Name = "_CummulativeTestResultsObjectDataSource";
            // 
            // subCumulativeResult
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { _CummulativeTestResultsObjectDataSource });
            DataSource = _CummulativeTestResultsObjectDataSource;
            FilterString = "";
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 0F, 1F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { fdtGlobalStartDate, fdtGlobalEndDate });
            Version = "11.1";
            ((System.ComponentModel.ISupportInitialize)objSessionProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_CummulativeTestResultsObjectDataSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRTable objSessionProperties;
        private DevExpress.XtraReports.UI.XRTableRow tblRowSessionHeader;
        private DevExpress.XtraReports.UI.XRTableCell TableCell38;
        private DevExpress.XtraReports.UI.XRTableRow TableRow25;
        private DevExpress.XtraReports.UI.XRTableCell TableCell5;
        private DevExpress.XtraReports.UI.XRTableRow tblRowShiftHeader;
        private DevExpress.XtraReports.UI.XRTableCell TableCell40;
        private DevExpress.XtraReports.UI.XRTableRow TableRow23;
        private DevExpress.XtraReports.UI.XRTableCell TableCell37;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource _CummulativeTestResultsObjectDataSource;
        private DevExpress.XtraReports.Parameters.Parameter fdtGlobalStartDate;
        private DevExpress.XtraReports.Parameters.Parameter fdtGlobalEndDate;
        private DevExpress.XtraReports.UI.XRTableRow TableRow24;
        private DevExpress.XtraReports.UI.XRTableCell TableCell2;
        private DevExpress.XtraReports.UI.XRTableRow tblRowAnalyzerHeader;
        private DevExpress.XtraReports.UI.XRTableCell TableCell42;
        private DevExpress.XtraReports.UI.XRTableRow TableRow27;
        private DevExpress.XtraReports.UI.XRTableCell TableCell9;
        private DevExpress.XtraReports.UI.XRTableRow TableRow26;
        private DevExpress.XtraReports.UI.XRTableCell TableCell7;
    }
}
