/*
 * Prints quality-control result records as a grid. Each record from an object data source of
 * QCResultNumericViewModel becomes one table row, under a column header that repeats on every
 * page. The constructor runs InitializeComponent, which builds all bands, cells, styles and
 * parameters. Each detail cell fills its text at print time from an expression that joins a label
 * with one field. The top margin holds a logo, set through SetLogo, beside a facility label and
 * two address labels.
 */
using Aoe;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.QCReports;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class QCGridReport : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lblFacility;
        private DevExpress.XtraReports.UI.XRPictureBox logo;
        private DevExpress.XtraReports.UI.XRLabel lblAddress2;
        private DevExpress.XtraReports.UI.XRLabel lblAddress3;
        /// <summary>
        /// Typed as int with a default value of 1, not as a date; the same holds for paramEndDate.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter paramStartDate;
        private DevExpress.XtraReports.Parameters.Parameter paramEndDate;
        private DevExpress.XtraReports.Parameters.Parameter paramPreviewModeParameter;
        /// <summary>
        /// Prints the report run time, placed at x 449 with width 313, so it ends at 762, the right
        /// edge of the grid.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo txtFooterLeft;
        /// <summary>
        /// Sits at the left edge, x 0, and sets no PageInfo kind of its own.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo txtFooterRight;
        /// <summary>
        /// Sets no group fields; RepeatEveryPage reprints its header table at the top of each page.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        /// <summary>
        /// The report binds to this source, and the designer container owns it, so Dispose releases
        /// it.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource reportsDataSource;
        private DevExpress.XtraReports.Parameters.Parameter paramObrIds;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell cellBarcode;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        /// <summary>
        /// Detail cell that prints LocationName after a "Location:" label.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellUnit;
        private DevExpress.XtraReports.UI.XRTableCell cellFacilityName;
        /// <summary>
        /// Header cell titled "QCTestName", above the detail column that prints ControlName.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellQCTestName;
        /// <summary>
        /// Header cell titled "CVDaily", above the detail column that prints the analyzer name.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellAnalyzerName;
        private DevExpress.XtraReports.UI.XRTableCell cellValues;
        /// <summary>
        /// Despite the name, this is a header cell in the repeating column header, titled
        /// "QCTestRawValues", above the Values column.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellMean;
        /// <summary>
        /// Header cell titled "QC Test Raw Values", above the date and time column.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellSD;
        private DevExpress.XtraReports.UI.XRTableCell headerBarcode;
        private DevExpress.XtraReports.UI.XRTableCell headerLocationName;
        private DevExpress.XtraReports.UI.XRTableCell headerFacilityName;
        private DevExpress.XtraReports.UI.XRTableCell headerCompanyName;
        /// <summary>
        /// Detail cell that prints ShiftTime as the date and time.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellLimit;
        private DevExpress.XtraReports.UI.XRControlStyle Title;
        private DevExpress.XtraReports.UI.XRControlStyle FieldCaption;
        private DevExpress.XtraReports.UI.XRTableCell cellCompany;
        /// <summary>
        /// Detail cell that prints the analyzer name, not a CV value.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellCVDaily;
        /// <summary>
        /// Detail cell that prints Values after a "Spot Check Limit:" label.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell cellQCTestRawValues;
        public QCGridReport()
        {
            // Creates the logo box, so SetLogo must not be called before this line has run.
            InitializeComponent();
        }

        /// <summary>
        /// Sets the image for the logo box in the top margin, which stretches it to 370 by 50.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            // Explicit conversion from DXImage to System.Drawing.Image, the type the picture box
            // takes.
            logo.Image = (Image)image;
        }

        /// <summary>
        /// Disposes the designer container, which also owns the object data source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only when disposing is true; a finalizer call
            // goes straight to the base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Builds the layout. Header row (xrTable3) and detail row (xrTable2) are both about 762
        /// wide with matching cell weights, so columns line up; change a weight in one and mirror
        /// it in the other.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            cellBarcode = new DevExpress.XtraReports.UI.XRTableCell();
            cellUnit = new DevExpress.XtraReports.UI.XRTableCell();
            cellFacilityName = new DevExpress.XtraReports.UI.XRTableCell();
            cellCompany = new DevExpress.XtraReports.UI.XRTableCell();
            cellQCTestName = new DevExpress.XtraReports.UI.XRTableCell();
            cellCVDaily = new DevExpress.XtraReports.UI.XRTableCell();
            cellQCTestRawValues = new DevExpress.XtraReports.UI.XRTableCell();
            cellLimit = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            lblFacility = new DevExpress.XtraReports.UI.XRLabel();
            logo = new DevExpress.XtraReports.UI.XRPictureBox();
            lblAddress2 = new DevExpress.XtraReports.UI.XRLabel();
            lblAddress3 = new DevExpress.XtraReports.UI.XRLabel();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            txtFooterLeft = new DevExpress.XtraReports.UI.XRPageInfo();
            txtFooterRight = new DevExpress.XtraReports.UI.XRPageInfo();
            paramStartDate = new DevExpress.XtraReports.Parameters.Parameter();
            paramEndDate = new DevExpress.XtraReports.Parameters.Parameter();
            paramPreviewModeParameter = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            headerBarcode = new DevExpress.XtraReports.UI.XRTableCell();
            headerLocationName = new DevExpress.XtraReports.UI.XRTableCell();
            headerFacilityName = new DevExpress.XtraReports.UI.XRTableCell();
            headerCompanyName = new DevExpress.XtraReports.UI.XRTableCell();
            cellAnalyzerName = new DevExpress.XtraReports.UI.XRTableCell();
            cellValues = new DevExpress.XtraReports.UI.XRTableCell();
            cellMean = new DevExpress.XtraReports.UI.XRTableCell();
            cellSD = new DevExpress.XtraReports.UI.XRTableCell();
            reportsDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            paramObrIds = new DevExpress.XtraReports.Parameters.Parameter();
            Title = new DevExpress.XtraReports.UI.XRControlStyle();
            FieldCaption = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reportsDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // Detail
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            Detail.HeightF = 18.12499F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = TextAlignment.TopLeft;
            // xrTable2
            xrTable2.Borders = BorderSide.None;
            xrTable2.Font = new DXFont("Calibri", 10F);
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.525879E-05F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable2.SizeF = new System.Drawing.SizeF(761.9997F, 18.12499F);
            xrTable2.StyleName = "FieldCaption";
            xrTable2.StylePriority.UseBorders = false;
            xrTable2.StylePriority.UseFont = false;
            xrTable2.StylePriority.UseTextAlignment = false;
            xrTable2.TextAlignment = TextAlignment.TopCenter;
            // xrTableRow2
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cellBarcode, cellUnit, cellFacilityName, cellCompany, cellQCTestName, cellCVDaily, cellQCTestRawValues, cellLimit });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // cellBarcode
            cellBarcode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Barcode: [BarCode]") });
            cellBarcode.Multiline = true;
            cellBarcode.Name = "cellBarcode";
            cellBarcode.StylePriority.UseTextAlignment = false;
            cellBarcode.Text = "cellBarcode";
            cellBarcode.TextAlignment = TextAlignment.TopLeft;
            cellBarcode.Weight = 0.6268045124516146D;
            // cellUnit
            cellUnit.CanShrink = true;
            cellUnit.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Location: [LocationName]") });
            cellUnit.Multiline = true;
            cellUnit.Name = "cellUnit";
            cellUnit.StylePriority.UseTextAlignment = false;
            cellUnit.Text = "Location Name";
            cellUnit.TextAlignment = TextAlignment.TopLeft;
            cellUnit.Weight = 0.4496393580145943D;
            // cellFacilityName
            cellFacilityName.CanShrink = true;
            cellFacilityName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "FacilityName: [FacilityName]") });
            cellFacilityName.Multiline = true;
            cellFacilityName.Name = "cellFacilityName";
            cellFacilityName.StylePriority.UseTextAlignment = false;
            cellFacilityName.Text = "FacilityName";
            cellFacilityName.TextAlignment = TextAlignment.TopLeft;
            cellFacilityName.Weight = 0.34001765543900103D;
            // cellCompany
            cellCompany.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "CompanyName: [CompanyName]") });
            cellCompany.Name = "cellCompany";
            cellCompany.StylePriority.UseTextAlignment = false;
            cellCompany.TextAlignment = TextAlignment.TopLeft;
            cellCompany.Weight = 0.20915331705534443D;
            // cellQCTestName
            cellQCTestName.CanShrink = true;
            cellQCTestName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "QC Test Name: [ControlName]") });
            cellQCTestName.Multiline = true;
            cellQCTestName.Name = "cellQCTestName";
            cellQCTestName.StylePriority.UseTextAlignment = false;
            cellQCTestName.Text = "QCTestName";
            cellQCTestName.TextAlignment = TextAlignment.TopLeft;
            cellQCTestName.Weight = 0.27333491102968704D;
            // cellCVDaily
            cellCVDaily.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Analyzer Name: [AnalyzerName]") });
            cellCVDaily.Name = "cellCVDaily";
            cellCVDaily.Text = "CVDaily";
            cellCVDaily.Weight = 0.27091584653736805D;
            // cellQCTestRawValues
            cellQCTestRawValues.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Spot Check Limit: [Values]") });
            cellQCTestRawValues.Name = "cellQCTestRawValues";
            cellQCTestRawValues.Text = "QCTestRawValues";
            cellQCTestRawValues.Weight = 0.2978169701080118D;
            // cellLimit
            cellLimit.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Date and Time: [ShiftTime]") });
            cellLimit.Name = "cellLimit";
            cellLimit.TextFormatString = " {0}";
            cellLimit.Weight = 0.5323163947961137D;
            // TopMargin
            TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lblFacility, logo, lblAddress2, lblAddress3 });
            TopMargin.HeightF = 129.0833F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // lblFacility
            lblFacility.BorderWidth = 0F;
            lblFacility.Font = new DXFont("Calibri", 24F, DXFontStyle.Bold);
            lblFacility.LocationFloat = new DevExpress.Utils.PointFloat(387.5834F, 20.00001F);
            lblFacility.Name = "lblFacility";
            lblFacility.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblFacility.SizeF = new System.Drawing.SizeF(374.4166F, 68.75F);
            lblFacility.StylePriority.UseBorderWidth = false;
            lblFacility.StylePriority.UseFont = false;
            lblFacility.StylePriority.UseTextAlignment = false;
            lblFacility.Text = "xrLabel4";
            lblFacility.TextAlignment = TextAlignment.TopRight;
            // logo
            logo.Borders = BorderSide.None;
            logo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10F);
            logo.Name = "logo";
            logo.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            logo.StylePriority.UseBorders = false;
            // lblAddress2
            lblAddress2.Font = new DXFont("Calibri", 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            lblAddress2.ForeColor = Color.SteelBlue;
            lblAddress2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60F);
            lblAddress2.Name = "lblAddress2";
            lblAddress2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblAddress2.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            lblAddress2.StylePriority.UseFont = false;
            lblAddress2.StylePriority.UseForeColor = false;
            lblAddress2.StylePriority.UseTextAlignment = false;
            lblAddress2.Text = "xrLabel2";
            lblAddress2.TextAlignment = TextAlignment.TopCenter;
            // lblAddress3
            lblAddress3.Font = new DXFont("Calibri", 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            lblAddress3.ForeColor = Color.SteelBlue;
            lblAddress3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75.20834F);
            lblAddress3.Name = "lblAddress3";
            lblAddress3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblAddress3.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            lblAddress3.StylePriority.UseFont = false;
            lblAddress3.StylePriority.UseForeColor = false;
            lblAddress3.StylePriority.UseTextAlignment = false;
            lblAddress3.Text = "xrLabel1";
            lblAddress3.TextAlignment = TextAlignment.TopCenter;
            // BottomMargin
            BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { txtFooterLeft, txtFooterRight });
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.StyleName = "FieldCaption";
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // txtFooterLeft
            txtFooterLeft.Font = new DXFont("Calibri", 8F);
            txtFooterLeft.LocationFloat = new DevExpress.Utils.PointFloat(449F, 67.00001F);
            txtFooterLeft.Name = "txtFooterLeft";
            txtFooterLeft.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            txtFooterLeft.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            txtFooterLeft.SizeF = new System.Drawing.SizeF(313F, 23F);
            txtFooterLeft.StylePriority.UseFont = false;
            txtFooterLeft.TextAlignment = TextAlignment.TopRight;
            txtFooterLeft.TextFormatString = "Report Run Date: {0:dd\\/MM\\/yyyy hh\\:mm tt}";
            // txtFooterRight
            txtFooterRight.Font = new DXFont("Calibri", 8F);
            txtFooterRight.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.00001F);
            txtFooterRight.Name = "txtFooterRight";
            txtFooterRight.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            txtFooterRight.SizeF = new System.Drawing.SizeF(313F, 23F);
            txtFooterRight.StylePriority.UseFont = false;
            // paramStartDate
            paramStartDate.Description = "StartDate";
            paramStartDate.Name = "paramStartDate";
            paramStartDate.Type = typeof(int);
            paramStartDate.ValueInfo = "1";
            // paramEndDate
            paramEndDate.Description = "EndDate";
            paramEndDate.Name = "paramEndDate";
            paramEndDate.Type = typeof(int);
            paramEndDate.ValueInfo = "1";
            // paramPreviewModeParameter
            paramPreviewModeParameter.Description = "PreviewParameter";
            paramPreviewModeParameter.Name = "paramPreviewModeParameter";
            // GroupHeader1
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable3 });
            GroupHeader1.HeightF = 21.04165F;
            GroupHeader1.Name = "GroupHeader1";
            GroupHeader1.RepeatEveryPage = true;
            // xrTable3
            xrTable3.BackColor = Color.FromArgb(189, 217, 247);
            xrTable3.BorderColor = Color.Silver;
            xrTable3.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom | BorderSide.Left;
            xrTable3.Font = new DXFont("Calibri", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow3 });
            xrTable3.SizeF = new System.Drawing.SizeF(761.9998F, 21.04165F);
            xrTable3.StylePriority.UseBackColor = false;
            xrTable3.StylePriority.UseBorderColor = false;
            xrTable3.StylePriority.UseBorders = false;
            xrTable3.StylePriority.UseFont = false;
            xrTable3.StylePriority.UseTextAlignment = false;
            xrTable3.TextAlignment = TextAlignment.TopCenter;
            // xrTableRow3
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { headerBarcode, headerLocationName, headerFacilityName, headerCompanyName, cellAnalyzerName, cellValues, cellMean, cellSD });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1D;
            // headerBarcode
            headerBarcode.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            headerBarcode.Name = "headerBarcode";
            headerBarcode.StylePriority.UseFont = false;
            headerBarcode.StylePriority.UseTextAlignment = false;
            headerBarcode.Text = "Barcode";
            headerBarcode.TextAlignment = TextAlignment.TopLeft;
            headerBarcode.Weight = 0.6268043788733163D;
            // headerLocationName
            headerLocationName.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            headerLocationName.Name = "headerLocationName";
            headerLocationName.StylePriority.UseFont = false;
            headerLocationName.StylePriority.UseTextAlignment = false;
            headerLocationName.Text = "Location Name";
            headerLocationName.TextAlignment = TextAlignment.TopLeft;
            headerLocationName.Weight = 0.4496394763165248D;
            // headerFacilityName
            headerFacilityName.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            headerFacilityName.Name = "headerFacilityName";
            headerFacilityName.StylePriority.UseFont = false;
            headerFacilityName.StylePriority.UseTextAlignment = false;
            headerFacilityName.Text = "FacilityName";
            headerFacilityName.TextAlignment = TextAlignment.TopLeft;
            headerFacilityName.Weight = 0.3400176545098458D;
            // headerCompanyName
            headerCompanyName.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            headerCompanyName.Name = "headerCompanyName";
            headerCompanyName.StylePriority.UseFont = false;
            headerCompanyName.StylePriority.UseTextAlignment = false;
            headerCompanyName.Text = "CompanyName";
            headerCompanyName.TextAlignment = TextAlignment.TopLeft;
            headerCompanyName.Weight = 0.20915356400992208D;
            // cellAnalyzerName
            cellAnalyzerName.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            cellAnalyzerName.Multiline = true;
            cellAnalyzerName.Name = "cellAnalyzerName";
            cellAnalyzerName.StylePriority.UseFont = false;
            cellAnalyzerName.StylePriority.UseTextAlignment = false;
            cellAnalyzerName.Text = "QCTestName";
            cellAnalyzerName.TextAlignment = TextAlignment.TopLeft;
            cellAnalyzerName.Weight = 0.27333491807929133D;
            // cellValues
            cellValues.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            cellValues.Name = "cellValues";
            cellValues.StylePriority.UseFont = false;
            cellValues.Text = "CVDaily";
            cellValues.Weight = 0.2709158442603169D;
            // cellMean
            cellMean.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            cellMean.Name = "cellMean";
            cellMean.StylePriority.UseFont = false;
            cellMean.Text = "QCTestRawValues";
            cellMean.Weight = 0.2978169644355084D;
            // cellSD
            cellSD.Font = new DXFont("Calibri", 12F, DXFontStyle.Bold);
            cellSD.Multiline = true;
            cellSD.Name = "cellSD";
            cellSD.StylePriority.UseFont = false;
            cellSD.Text = "QC Test Raw Values";
            cellSD.Weight = 0.5323168158834302D;
            // paramObrIds
            paramObrIds.Description = "paramObrIds";
            paramObrIds.Name = "paramObrIds";
            // reportsDataSource
            reportsDataSource.DataSource = typeof(QCResultNumericViewModel);
            reportsDataSource.Name = "reportsDataSource";
            // Title
            Title.BackColor = Color.FromArgb(224, 224, 224);
            Title.BorderColor = Color.FromArgb(192, 192, 192);
            Title.BorderDashStyle = BorderDashStyle.Solid;
            Title.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            Title.Name = "Title";
            // FieldCaption
            FieldCaption.BackColor = Color.FromArgb(255, 255, 255);
            FieldCaption.BorderColor = Color.FromArgb(192, 192, 192);
            FieldCaption.BorderDashStyle = BorderDashStyle.Solid;
            FieldCaption.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            FieldCaption.Name = "FieldCaption";
            // QCGridReport
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            GroupHeader1});
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { reportsDataSource });
            DataSource = reportsDataSource;
            Margins = new DXMargins(45F, 43F, 129F, 100F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            paramStartDate,
            paramEndDate,
            paramPreviewModeParameter,
            paramObrIds});
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            FieldCaption,
            Title});
            Version = "13.1";
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(reportsDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
