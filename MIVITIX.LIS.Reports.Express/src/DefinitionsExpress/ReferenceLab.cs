 /*
  * Defines a DevExpress report whose whole layout is built in code by InitializeComponent, which
  * the constructor runs. That method creates every band and control, binds them to one
  * ObjectDataSource typed to ReferenceLabViewModel, registers that source in ComponentStorage and
  * hooks BeforePrint. When printing starts, BeforePrint reads the view models back from
  * ComponentStorage and hands their combined bills to the insurance subreport. SetLogo is called
  * from outside through ILogoSettable and reads the hidden HeaderAddressAlign parameter, so that
  * parameter needs its value first.
  */
 using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using ImageAlignment = DevExpress.XtraPrinting.ImageAlignment;
using PointFloat = DevExpress.Utils.PointFloat;
using SizeF = System.Drawing.SizeF;
using Color = System.Drawing.Color;


namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Reference-lab requisition report: one client/patient group per page, the ordered tests as a
    /// detail report, and an insurance subreport filled at print time.
    /// </summary>
    public class ReferenceLab : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel25;
        private XRPictureBox xrPictureBox1;
        private XRLabel xrLabel26;
        private XRLabel xrLabel27;
        /// <summary>
        /// Outer group (Level 1), sorted ascending on two fields. It repeats on every page and
        /// breaks the page after itself. It is also xrPageInfo2's running band, so that page info
        /// is counted per group rather than across the whole document.
        /// </summary>
        private GroupHeaderBand GroupHeaderClientInfo;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        /// <summary>
        /// Inner group (Level 0) on the same field as the second outer group field, repeated on
        /// every page; it carries xrTable2 with the barcode block and the captions in xrTable4.
        /// </summary>
        private GroupHeaderBand GroupHeader1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell3;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell11;
        private XRTable xrTable2;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell12;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell2;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell22;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell19;
        private XRTable xrTable3;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell21;
        /// <summary>
        /// Nested report over a data member of ReferenceLabDataSource, with one Detail1 row per
        /// item, GroupHeader2 as captions and DetailReport1 nested under each row. Detail1 and
        /// GroupHeader2 use the same cell weights (1, 0.8587, 0.6413, 0.5), so the captions line up
        /// with the values.
        /// </summary>
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private XRTable xrTable7;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable6;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell38;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable8;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell44;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell46;
        private Parameter Address;
        private Parameter Fax;
        private Parameter Phone;
        private Parameter Url;
        /// <summary>
        /// Holds only the view-model type as its schema. The report, both detail reports and
        /// BeforePrint all read from this one instance, so view models have to be supplied to it
        /// before printing.
        /// </summary>
        private ObjectDataSource ReferenceLabDataSource;
        private XRLabel xrLabel8;
        private XRLabel xrLabel7;
        private XRLabel xrLabel6;
        private XRLabel xrLabel1;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell54;
        private XRTableCell xrTableCell55;
        /// <summary>
        /// Code128 barcode bound to the same expression as xrTableCell21, so the text cell above it
        /// and the bars carry one value; AutoModule fits the bar width to the control.
        /// </summary>
        private XRBarCode xrBarCode1;
        private XRLabel xrLabel9;
        private XRLabel xrLabel11;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRLabel xrLabel15;
        private XRLabel xrLabel16;
        /// <summary>
        /// Embeds a SubInsurance instance whose two parameters are bound to the two outer group
        /// fields; BeforePrint replaces its data source.
        /// </summary>
        private XRSubreport xrSubreport1;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell5;
        private XRPanel xrPanel1;
        private XRLabel xrLabel10;
        private XRLabel xrLabel14;
        private XRLabel xrLabel17;
        private XRLabel xrLabel18;
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private XRLabel xrLabel19;
        private SubBand SubBand1;
        private XRLabel xrLabel21;
        private XRLabel xrLabel47;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrLabel22;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell25;
        private XRTable xrTable4;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell57;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell59;
        private XRRichText xrRichText1;
        private XRRichText xrRichText2;
        private XRRichText xrRichText3;
        /// <summary>
        /// Hidden parameter that SetLogo looks up by the literal name "HeaderAddressAlign", so its
        /// Name has to stay exactly that text.
        /// </summary>
        private Parameter HeaderAddressAlign;

        public ReferenceLab()
        {
            // Has to run first, because SetLogo and BeforePrint dereference controls and the data
            // source that only this call creates.
            InitializeComponent();
        }
        /// <summary>
        /// Sets the header logo for ILogoSettable. Call it after the HeaderAddressAlign parameter has
        /// its value, since the alignment is read here only once.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            this.xrPictureBox1.Image = image;

            // A missing parameter or a null value gives null here and falls through to the
            // centered alignment below.
            var align = this.Parameters["HeaderAddressAlign"]?.Value?.ToString();

            // The match is exact and case-sensitive: only "Left" and "Right" move the logo, and
            // any other text, such as "left", centers it. This overrides the BottomLeft alignment
            // set in InitializeComponent.
            this.xrPictureBox1.ImageAlignment =
                align == "Left" ? ImageAlignment.MiddleLeft :
                align == "Right" ? ImageAlignment.MiddleRight :
                ImageAlignment.MiddleCenter;

        }

        /// <summary>
        /// Runs once before the report prints.
        /// </summary>
        private void ReferenceLab_BeforePrint(object sender, CancelEventArgs e)
        {
            // Pulls the view models straight out of ComponentStorage, where InitializeComponent
            // registers exactly one ObjectDataSource. SingleOrDefault throws if a second
            // ObjectDataSource is ever added there.
            var datasource = ComponentStorage.Cast<ObjectDataSource>()
                .ToList()
                .SingleOrDefault()
                .Cast<MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab.ReferenceLabViewModel>()
                .ToList();

            // Bills from every view model are flattened into one sequence, so the insurance
            // subreport receives all bills rather than only those of the current row.
            var allBills = datasource.SelectMany(c => c.bills);
            // Replaces the data source of the SubInsurance instance created in
            // InitializeComponent. This has to happen in BeforePrint so that the bills are in
            // place before any page is laid out.
            xrSubreport1.ReportSource.DataSource =  allBills;
        }

        /// <summary>
        /// Disposes the container only when disposing and when it is present, then defers to the
        /// base report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tables, rich texts, the data source and the report are wrapped in BeginInit/EndInit so
        /// their settings apply as one batch. The margins 25, 29, 119 and 74 match
        /// TopMargin.HeightF 119 and BottomMargin.HeightF 74. Cell widths are weights within a row.
        /// In xrTable1 the rows weighted 3 + 0.575 + 1.425 and 1 + 1.458 + 0.542 + 2 both sum to 5,
        /// the weight of the single title cell, so every row spans the same width.
        /// </summary>
        private void InitializeComponent()
        {
            Code128Generator code128Generator1 = new Code128Generator();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReferenceLab));
            this.Detail = new DetailBand();
            this.xrPanel1 = new XRPanel();
            this.xrLabel10 = new XRLabel();
            this.xrLabel14 = new XRLabel();
            this.xrLabel17 = new XRLabel();
            this.xrLabel18 = new XRLabel();
            this.xrLabel9 = new XRLabel();
            this.xrLabel11 = new XRLabel();
            this.xrLabel12 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.xrLabel15 = new XRLabel();
            this.xrLabel16 = new XRLabel();
            this.xrSubreport1 = new XRSubreport();
            this.TopMargin = new TopMarginBand();
            this.xrLabel25 = new XRLabel();
            this.xrPictureBox1 = new XRPictureBox();
            this.xrLabel26 = new XRLabel();
            this.xrLabel27 = new XRLabel();
            this.BottomMargin = new BottomMarginBand();
            this.xrLabel47 = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrPageInfo2 = new XRPageInfo();
            this.GroupHeaderClientInfo = new GroupHeaderBand();
            this.xrLabel22 = new XRLabel();
            this.xrLabel8 = new XRLabel();
            this.xrLabel7 = new XRLabel();
            this.xrLabel6 = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.xrLabel4 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.xrLabel1 = new XRLabel();
            this.Url = new Parameter();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow8 = new XRTableRow();
            this.xrTableCell12 = new XRTableCell();
            this.xrTable1 = new XRTable();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell30 = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.xrTableRow22 = new XRTableRow();
            this.xrTableCell54 = new XRTableCell();
            this.xrTableCell55 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTable3 = new XRTable();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell21 = new XRTableCell();
            this.xrBarCode1 = new XRBarCode();
            this.xrLabel21 = new XRLabel();
            this.xrTableRow10 = new XRTableRow();
            this.xrTableCell25 = new XRTableCell();
            this.xrTable4 = new XRTable();
            this.xrTableRow14 = new XRTableRow();
            this.xrTableCell57 = new XRTableCell();
            this.xrTableCell58 = new XRTableCell();
            this.xrTableCell59 = new XRTableCell();
            this.DetailReport = new DetailReportBand();
            this.Detail1 = new DetailBand();
            this.xrTable7 = new XRTable();
            this.xrTableRow17 = new XRTableRow();
            this.xrTableCell39 = new XRTableCell();
            this.xrTableCell40 = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell41 = new XRTableCell();
            this.SubBand1 = new SubBand();
            this.xrRichText1 = new XRRichText();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrTable6 = new XRTable();
            this.xrTableRow16 = new XRTableRow();
            this.xrTableCell36 = new XRTableCell();
            this.xrTableCell37 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell38 = new XRTableCell();
            this.DetailReport1 = new DetailReportBand();
            this.Detail2 = new DetailBand();
            this.xrLabel19 = new XRLabel();
            this.ReferenceLabDataSource = new ObjectDataSource();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrTable8 = new XRTable();
            this.xrTableRow18 = new XRTableRow();
            this.xrTableCell42 = new XRTableCell();
            this.xrTableCell43 = new XRTableCell();
            this.xrTableCell44 = new XRTableCell();
            this.xrTableRow19 = new XRTableRow();
            this.xrTableCell46 = new XRTableCell();
            this.xrRichText3 = new XRRichText();
            this.xrRichText2 = new XRRichText();
            this.Address = new Parameter();
            this.Fax = new Parameter();
            this.Phone = new Parameter();
            this.HeaderAddressAlign = new Parameter();
            ((ISupportInitialize)(this.xrTable2)).BeginInit();
            ((ISupportInitialize)(this.xrTable1)).BeginInit();
            ((ISupportInitialize)(this.xrTable3)).BeginInit();
            ((ISupportInitialize)(this.xrTable4)).BeginInit();
            ((ISupportInitialize)(this.xrTable7)).BeginInit();
            ((ISupportInitialize)(this.xrRichText1)).BeginInit();
            ((ISupportInitialize)(this.xrTable6)).BeginInit();
            ((ISupportInitialize)(this.ReferenceLabDataSource)).BeginInit();
            ((ISupportInitialize)(this.xrTable8)).BeginInit();
            ((ISupportInitialize)(this.xrRichText3)).BeginInit();
            ((ISupportInitialize)(this.xrRichText2)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
            this.xrPanel1,
            this.xrLabel9,
            this.xrLabel11,
            this.xrLabel12,
            this.xrLabel13,
            this.xrLabel15,
            this.xrLabel16,
            this.xrSubreport1});
            this.Detail.HeightF = 129.5834F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPanel1
            // 
            this.xrPanel1.Controls.AddRange(new XRControl[] {
            this.xrLabel10,
            this.xrLabel14,
            this.xrLabel17,
            this.xrLabel18});
            this.xrPanel1.LocationFloat = new PointFloat(2.083333F, 98.95834F);
            this.xrPanel1.Name = StringLookup.Get(16796);
            this.xrPanel1.SizeF = new SizeF(387.767F, 30.62502F);
            // 
            // xrLabel10
            // 
            this.xrLabel10.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(67702))});
            this.xrLabel10.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel10.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel10.Name = StringLookup.Get(6314);
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(223.9583F, 23F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            this.xrLabel14.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(67781))});
            this.xrLabel14.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel14.LocationFloat = new PointFloat(0F, 23F);
            this.xrLabel14.Name = StringLookup.Get(7614);
            this.xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(162.25F, 18F);
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            this.xrLabel14.Text = StringLookup.Get(67919);
            this.xrLabel14.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel17
            // 
            this.xrLabel17.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(68004))});
            this.xrLabel17.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel17.LocationFloat = new PointFloat(0F, 41.00001F);
            this.xrLabel17.Name = StringLookup.Get(20487);
            this.xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel17.SizeF = new SizeF(367.9723F, 18F);
            this.xrLabel17.StylePriority.UseFont = false;
            this.xrLabel17.StylePriority.UseTextAlignment = false;
            this.xrLabel17.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel18
            // 
            this.xrLabel18.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(68089))});
            this.xrLabel18.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel18.LocationFloat = new PointFloat(0F, 59.00001F);
            this.xrLabel18.Name = StringLookup.Get(27914);
            this.xrLabel18.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel18.SizeF = new SizeF(367.9723F, 18F);
            this.xrLabel18.StylePriority.UseFont = false;
            this.xrLabel18.StylePriority.UseTextAlignment = false;
            this.xrLabel18.Text = StringLookup.Get(68245);
            this.xrLabel18.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel9
            // 
            this.xrLabel9.BackColor = Color.FromArgb(189, 217, 247);
            this.xrLabel9.Borders = BorderSide.None;
            this.xrLabel9.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrLabel9.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel9.Name = StringLookup.Get(6922);
            this.xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new SizeF(796.0001F, 29.79167F);
            this.xrLabel9.StylePriority.UseBackColor = false;
            this.xrLabel9.StylePriority.UseBorders = false;
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UsePadding = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            this.xrLabel9.Text = StringLookup.Get(68366);
            this.xrLabel9.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel11
            // 
            this.xrLabel11.BackColor = Color.FromArgb(189, 217, 247);
            this.xrLabel11.Borders = BorderSide.None;
            this.xrLabel11.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrLabel11.LocationFloat = new PointFloat(0F, 68.68235F);
            this.xrLabel11.Name = StringLookup.Get(7414);
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(389.8504F, 27.98436F);
            this.xrLabel11.StylePriority.UseBackColor = false;
            this.xrLabel11.StylePriority.UseBorders = false;
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UsePadding = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = StringLookup.Get(68395);
            this.xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            this.xrLabel12.Borders = BorderSide.None;
            this.xrLabel12.LocationFloat = new PointFloat(389.8504F, 68.68235F);
            this.xrLabel12.Name = StringLookup.Get(6654);
            this.xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(11.45831F, 27.98437F);
            this.xrLabel12.StylePriority.UseBorders = false;
            this.xrLabel12.StylePriority.UsePadding = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel13
            // 
            this.xrLabel13.BackColor = Color.FromArgb(189, 217, 247);
            this.xrLabel13.Borders = BorderSide.None;
            this.xrLabel13.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrLabel13.LocationFloat = new PointFloat(401.3087F, 68.68235F);
            this.xrLabel13.Name = StringLookup.Get(6572);
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(394.6914F, 27.98436F);
            this.xrLabel13.StylePriority.UseBackColor = false;
            this.xrLabel13.StylePriority.UseBorders = false;
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UsePadding = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = StringLookup.Get(68414);
            this.xrLabel13.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            this.xrLabel15.Borders = BorderSide.None;
            this.xrLabel15.LocationFloat = new PointFloat(389.8504F, 96.66672F);
            this.xrLabel15.Name = StringLookup.Get(19142);
            this.xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel15.SizeF = new SizeF(11.45831F, 32.91663F);
            this.xrLabel15.StylePriority.UseBorders = false;
            this.xrLabel15.StylePriority.UsePadding = false;
            this.xrLabel15.StylePriority.UseTextAlignment = false;
            this.xrLabel15.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel16
            // 
            this.xrLabel16.Borders = BorderSide.None;
            this.xrLabel16.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58006))});
            this.xrLabel16.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrLabel16.LocationFloat = new PointFloat(401.3087F, 96.66672F);
            this.xrLabel16.Name = StringLookup.Get(27199);
            this.xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel16.SizeF = new SizeF(394.6914F, 32.91663F);
            this.xrLabel16.StylePriority.UseBorders = false;
            this.xrLabel16.StylePriority.UseFont = false;
            this.xrLabel16.StylePriority.UsePadding = false;
            this.xrLabel16.StylePriority.UseTextAlignment = false;
            this.xrLabel16.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrSubreport1
            // 
            this.xrSubreport1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(68431))});
            this.xrSubreport1.LocationFloat = new PointFloat(0F, 29.79164F);
            this.xrSubreport1.Name = StringLookup.Get(10433);
            this.xrSubreport1.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(10458), null, StringLookup.Get(7296)));
            this.xrSubreport1.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(68504), null, StringLookup.Get(68515)));
            this.xrSubreport1.ReportSource = new SubInsurance();
            this.xrSubreport1.SizeF = new SizeF(796F, 38.89071F);
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.xrLabel25,
            this.xrPictureBox1,
            this.xrLabel26,
            this.xrLabel27});
            this.TopMargin.HeightF = 119F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel25
            // 
            this.xrLabel25.BorderWidth = 0F;
            this.xrLabel25.Font = new DXFont(StringLookup.Get(5930), 20F, DXFontStyle.Bold);
            this.xrLabel25.ForeColor = Color.Black;
            this.xrLabel25.LocationFloat = new PointFloat(421.5834F, 41.39585F);
            this.xrLabel25.Name = StringLookup.Get(13379);
            this.xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel25.SizeF = new SizeF(374.4166F, 39F);
            this.xrLabel25.StylePriority.UseBorderWidth = false;
            this.xrLabel25.StylePriority.UseFont = false;
            this.xrLabel25.StylePriority.UseForeColor = false;
            this.xrLabel25.StylePriority.UseTextAlignment = false;
            this.xrLabel25.Text = StringLookup.Get(68542);
            this.xrLabel25.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(57673), StringLookup.Get(68573))});
            this.xrPictureBox1.ImageAlignment = ImageAlignment.BottomLeft;
            this.xrPictureBox1.LocationFloat = new PointFloat(0F, 22.06252F);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(370.0556F, 58.33334F);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel26
            // 
            this.xrLabel26.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(68608)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel26.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel26.ForeColor = Color.SteelBlue;
            this.xrLabel26.LocationFloat = new PointFloat(0F, 80.4375F);
            this.xrLabel26.Name = StringLookup.Get(6107);
            this.xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel26.SizeF = new SizeF(347.3056F, 15.20834F);
            this.xrLabel26.StylePriority.UseFont = false;
            this.xrLabel26.StylePriority.UseForeColor = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel27
            // 
            this.xrLabel27.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel27.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel27.ForeColor = Color.SteelBlue;
            this.xrLabel27.LocationFloat = new PointFloat(0F, 95.64581F);
            this.xrLabel27.Name = StringLookup.Get(5941);
            this.xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel27.SizeF = new SizeF(347.3056F, 13.54166F);
            this.xrLabel27.StylePriority.UseFont = false;
            this.xrLabel27.StylePriority.UseForeColor = false;
            this.xrLabel27.StylePriority.UseTextAlignment = false;
            this.xrLabel27.Text = StringLookup.Get(68655);
            this.xrLabel27.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrLabel47,
            this.xrPageInfo1,
            this.xrPageInfo2});
            this.BottomMargin.HeightF = 74F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel47
            // 
            this.xrLabel47.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.xrLabel47.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel47.ForeColor = Color.Navy;
            this.xrLabel47.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel47.Name = StringLookup.Get(13525);
            this.xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel47.SizeF = new SizeF(275.9478F, 18F);
            this.xrLabel47.StylePriority.UseFont = false;
            this.xrLabel47.StylePriority.UseForeColor = false;
            this.xrLabel47.StylePriority.UseTextAlignment = false;
            this.xrLabel47.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfo1.LocationFloat = new PointFloat(283.2813F, 0F);
            this.xrPageInfo1.Name = StringLookup.Get(6405);
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.PageInfo = PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new SizeF(226.052F, 18F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleCenter;
            this.xrPageInfo1.TextFormatString = StringLookup.Get(13429);
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfo2.LocationFloat = new PointFloat(518.9633F, 0F);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.RunningBand = this.GroupHeaderClientInfo;
            this.xrPageInfo2.SizeF = new SizeF(276.87F, 18F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleRight;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6428);
            // 
            // GroupHeaderClientInfo
            // 
            this.GroupHeaderClientInfo.Controls.AddRange(new XRControl[] {
            this.xrLabel22,
            this.xrLabel8,
            this.xrLabel7,
            this.xrLabel6,
            this.xrLabel5,
            this.xrLabel4,
            this.xrLabel2,
            this.xrLabel3,
            this.xrLabel1});
            this.GroupHeaderClientInfo.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(68515), XRColumnSortOrder.Ascending),
            new GroupField(StringLookup.Get(7296), XRColumnSortOrder.Ascending)});
            this.GroupHeaderClientInfo.HeightF = 73.95834F;
            this.GroupHeaderClientInfo.Level = 1;
            this.GroupHeaderClientInfo.Name = StringLookup.Get(57114);
            this.GroupHeaderClientInfo.PageBreak = PageBreak.AfterBand;
            this.GroupHeaderClientInfo.RepeatEveryPage = true;
            this.GroupHeaderClientInfo.StylePriority.UseTextAlignment = false;
            this.GroupHeaderClientInfo.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel22
            // 
            this.xrLabel22.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(68764))});
            this.xrLabel22.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel22.LocationFloat = new PointFloat(518.9634F, 49.00001F);
            this.xrLabel22.Name = StringLookup.Get(32406);
            this.xrLabel22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel22.SizeF = new SizeF(277.0367F, 23F);
            this.xrLabel22.StylePriority.UseFont = false;
            this.xrLabel22.StylePriority.UseTextAlignment = false;
            this.xrLabel22.Text = StringLookup.Get(32406);
            this.xrLabel22.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel8
            // 
            this.xrLabel8.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33339))});
            this.xrLabel8.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.xrLabel8.LocationFloat = new PointFloat(695.8333F, 22.99999F);
            this.xrLabel8.Name = StringLookup.Get(7262);
            this.xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(100F, 23F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = StringLookup.Get(6710);
            this.xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            this.xrLabel7.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel7.LocationFloat = new PointFloat(595.8333F, 22.99999F);
            this.xrLabel7.Name = StringLookup.Get(7338);
            this.xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(100F, 23F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = StringLookup.Get(23749);
            this.xrLabel7.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel6
            // 
            this.xrLabel6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(55881))});
            this.xrLabel6.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.xrLabel6.LocationFloat = new PointFloat(695.8333F, 0F);
            this.xrLabel6.Name = StringLookup.Get(7142);
            this.xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new SizeF(100F, 23F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.Text = StringLookup.Get(6710);
            this.xrLabel6.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            this.xrLabel5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.xrLabel5.LocationFloat = new PointFloat(0F, 54F);
            this.xrLabel5.Name = StringLookup.Get(7016);
            this.xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(336.7499F, 18F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = StringLookup.Get(68811);
            this.xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel4
            // 
            this.xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(68924))});
            this.xrLabel4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.xrLabel4.LocationFloat = new PointFloat(0F, 36F);
            this.xrLabel4.Name = StringLookup.Get(7384);
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(336.7499F, 18F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = StringLookup.Get(6822);
            this.xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel2.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel2.Name = StringLookup.Get(6778);
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(336.7499F, 18F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = StringLookup.Get(68977);
            this.xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            this.xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(69068))});
            this.xrLabel3.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.xrLabel3.LocationFloat = new PointFloat(0F, 18F);
            this.xrLabel3.Name = StringLookup.Get(6822);
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(336.7499F, 18F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = StringLookup.Get(6822);
            this.xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel1.LocationFloat = new PointFloat(595.8333F, 0F);
            this.xrLabel1.Name = StringLookup.Get(6710);
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(100F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = StringLookup.Get(69105);
            this.xrLabel1.TextAlignment = TextAlignment.MiddleRight;
            // 
            // Url
            // 
            this.Url.Description = StringLookup.Get(2380);
            this.Url.Name = StringLookup.Get(2380);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrTable2});
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(7296), XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 272.7082F;
            this.GroupHeader1.Name = StringLookup.Get(6614);
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable2.Name = StringLookup.Get(7874);
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow8,
            this.xrTableRow10});
            this.xrTable2.SizeF = new SizeF(795.8333F, 267.4998F);
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell12,
            this.xrTableCell17,
            this.xrTableCell19});
            this.xrTableRow8.Name = StringLookup.Get(12364);
            this.xrTableRow8.Weight = 0.6031837885559059D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.xrTableCell12.Name = StringLookup.Get(11759);
            this.xrTableCell12.Weight = 1.9092838297628614D;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable1.Name = StringLookup.Get(7650);
            this.xrTable1.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow7,
            this.xrTableRow1,
            this.xrTableRow2,
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5,
            this.xrTableRow6,
            this.xrTableRow22});
            this.xrTable1.SizeF = new SizeF(561.2499F, 200F);
            this.xrTable1.StylePriority.UsePadding = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell7});
            this.xrTableRow7.Name = StringLookup.Get(12659);
            this.xrTableRow7.Weight = 1D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell7.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell7.Name = StringLookup.Get(7972);
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = StringLookup.Get(57493);
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell7.Weight = 5D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell30,
            this.xrTableCell28});
            this.xrTableRow1.Name = StringLookup.Get(7667);
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(13816))});
            this.xrTableCell3.Font = new DXFont(StringLookup.Get(33384), 16F, DXFontStyle.Bold);
            this.xrTableCell3.Name = StringLookup.Get(7762);
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.Text = StringLookup.Get(7762);
            this.xrTableCell3.Weight = 3D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.xrTableCell30.Name = StringLookup.Get(17435);
            this.xrTableCell30.StylePriority.UseFont = false;
            this.xrTableCell30.Text = StringLookup.Get(33988);
            this.xrTableCell30.Weight = 0.5751339882526639D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24290))});
            this.xrTableCell28.Font = new DXFont(StringLookup.Get(33384), 16F, DXFontStyle.Bold);
            this.xrTableCell28.Name = StringLookup.Get(17381);
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.Weight = 1.424866011747336D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell6,
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10});
            this.xrTableRow2.Name = StringLookup.Get(7891);
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell6.Name = StringLookup.Get(7914);
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.Text = StringLookup.Get(57532);
            this.xrTableCell6.Weight = 1D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34407))});
            this.xrTableCell8.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell8.Name = StringLookup.Get(8026);
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.Text = StringLookup.Get(8026);
            this.xrTableCell8.Weight = 2D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.xrTableCell9.Name = StringLookup.Get(8076);
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.Text = StringLookup.Get(57555);
            this.xrTableCell9.Weight = 0.4730554466860921D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Name = StringLookup.Get(8144);
            this.xrTableCell10.Weight = 1.5269445533139079D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell2,
            this.xrTableCell4,
            this.xrTableCell11});
            this.xrTableRow3.Name = StringLookup.Get(11160);
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell1.Name = StringLookup.Get(7690);
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.Text = StringLookup.Get(33835);
            this.xrTableCell1.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24327))});
            this.xrTableCell2.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell2.Name = StringLookup.Get(7724);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.Text = StringLookup.Get(7724);
            this.xrTableCell2.Weight = 1.4583332824707032D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell4.Name = StringLookup.Get(7796);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.Text = StringLookup.Get(33940);
            this.xrTableCell4.Weight = 0.5416667175292968D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33951))});
            this.xrTableCell11.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell11.Name = StringLookup.Get(11732);
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.Text = StringLookup.Get(11732);
            this.xrTableCell11.Weight = 2D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell13,
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell16});
            this.xrTableRow4.Name = StringLookup.Get(11501);
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell13.Name = StringLookup.Get(11786);
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.Text = StringLookup.Get(57595);
            this.xrTableCell13.Weight = 1D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33907))});
            this.xrTableCell14.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell14.Name = StringLookup.Get(12719);
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.Text = StringLookup.Get(12719);
            this.xrTableCell14.Weight = 1.4583332824707032D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell15.Name = StringLookup.Get(12746);
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.Text = StringLookup.Get(33999);
            this.xrTableCell15.Weight = 0.5416667175292968D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34012))});
            this.xrTableCell16.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell16.Name = StringLookup.Get(12927);
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.Text = StringLookup.Get(12927);
            this.xrTableCell16.Weight = 2D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell18,
            this.xrTableCell22});
            this.xrTableRow5.Name = StringLookup.Get(11855);
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell18.Name = StringLookup.Get(12451);
            this.xrTableCell18.StylePriority.UseFont = false;
            this.xrTableCell18.Text = StringLookup.Get(34129);
            this.xrTableCell18.Weight = 1D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34166))});
            this.xrTableCell22.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell22.Name = StringLookup.Get(12337);
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.Text = StringLookup.Get(12337);
            this.xrTableCell22.Weight = 4D;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell23,
            this.xrTableCell24});
            this.xrTableRow6.Name = StringLookup.Get(11709);
            this.xrTableRow6.Weight = 1D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell23.Name = StringLookup.Get(16586);
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.Text = StringLookup.Get(34043);
            this.xrTableCell23.Weight = 1D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30336))});
            this.xrTableCell24.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell24.Name = StringLookup.Get(17102);
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.Text = StringLookup.Get(17102);
            this.xrTableCell24.Weight = 4D;
            // 
            // xrTableRow22
            // 
            this.xrTableRow22.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell54,
            this.xrTableCell55});
            this.xrTableRow22.Name = StringLookup.Get(15674);
            this.xrTableRow22.Weight = 1D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell54.Name = StringLookup.Get(15852);
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.Text = StringLookup.Get(69128);
            this.xrTableCell54.Weight = 1D;
            // 
            // xrTableCell55
            // 
            this.xrTableCell55.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell55.Name = StringLookup.Get(15879);
            this.xrTableCell55.StylePriority.UseFont = false;
            this.xrTableCell55.Text = StringLookup.Get(69163);
            this.xrTableCell55.Weight = 4D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Name = StringLookup.Get(12424);
            this.xrTableCell17.Weight = 0.07299811340068452D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.Controls.AddRange(new XRControl[] {
            this.xrTable3,
            this.xrBarCode1,
            this.xrLabel21});
            this.xrTableCell19.Name = StringLookup.Get(12632);
            this.xrTableCell19.Weight = 0.7250176254043383D;
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable3.Name = StringLookup.Get(11484);
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow9});
            this.xrTable3.SizeF = new SizeF(213.125F, 25F);
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell21});
            this.xrTableRow9.Name = StringLookup.Get(12069);
            this.xrTableRow9.Weight = 1D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell21.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(39334))});
            this.xrTableCell21.Font = new DXFont(StringLookup.Get(5930), 11F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrTableCell21.Name = StringLookup.Get(12156);
            this.xrTableCell21.StylePriority.UseBackColor = false;
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.Text = StringLookup.Get(12156);
            this.xrTableCell21.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell21.Weight = 1D;
            // 
            // xrBarCode1
            // 
            this.xrBarCode1.AutoModule = true;
            this.xrBarCode1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(39334))});
            this.xrBarCode1.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.xrBarCode1.LocationFloat = new PointFloat(13.12523F, 35.41667F);
            this.xrBarCode1.Name = StringLookup.Get(10795);
            this.xrBarCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
            this.xrBarCode1.SizeF = new SizeF(189.9998F, 77.08333F);
            this.xrBarCode1.StylePriority.UseFont = false;
            this.xrBarCode1.StylePriority.UseTextAlignment = false;
            this.xrBarCode1.Symbology = code128Generator1;
            this.xrBarCode1.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel21
            // 
            this.xrLabel21.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrLabel21.LocationFloat = new PointFloat(10.00016F, 125F);
            this.xrLabel21.Name = StringLookup.Get(42540);
            this.xrLabel21.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel21.SizeF = new SizeF(183.2916F, 25F);
            this.xrLabel21.StylePriority.UseFont = false;
            this.xrLabel21.Text = StringLookup.Get(57825);
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell25});
            this.xrTableRow10.Name = StringLookup.Get(20991);
            this.xrTableRow10.Weight = 0.11260899090483066D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.Controls.AddRange(new XRControl[] {
            this.xrTable4});
            this.xrTableCell25.Name = StringLookup.Get(17129);
            this.xrTableCell25.Weight = 2.7072995685678842D;
            // 
            // xrTable4
            // 
            this.xrTable4.LocationFloat = new PointFloat(2.083333F, 0F);
            this.xrTable4.Name = StringLookup.Get(11838);
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow14});
            this.xrTable4.SizeF = new SizeF(793.75F, 41.45823F);
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell57,
            this.xrTableCell58,
            this.xrTableCell59});
            this.xrTableRow14.Name = StringLookup.Get(18566);
            this.xrTableRow14.Weight = 1.6583283740958448D;
            // 
            // xrTableCell57
            // 
            this.xrTableCell57.BackColor = Color.Transparent;
            this.xrTableCell57.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell57.Multiline = true;
            this.xrTableCell57.Name = StringLookup.Get(16052);
            this.xrTableCell57.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell57.StylePriority.UseBackColor = false;
            this.xrTableCell57.StylePriority.UseFont = false;
            this.xrTableCell57.StylePriority.UsePadding = false;
            this.xrTableCell57.StylePriority.UseTextAlignment = false;
            this.xrTableCell57.Text = StringLookup.Get(57210);
            this.xrTableCell57.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell57.Weight = 1.0400045254968266D;
            // 
            // xrTableCell58
            // 
            this.xrTableCell58.BackColor = Color.Transparent;
            this.xrTableCell58.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell58.Multiline = true;
            this.xrTableCell58.Name = StringLookup.Get(16167);
            this.xrTableCell58.StylePriority.UseBackColor = false;
            this.xrTableCell58.StylePriority.UseFont = false;
            this.xrTableCell58.StylePriority.UseTextAlignment = false;
            this.xrTableCell58.Text = StringLookup.Get(57311);
            this.xrTableCell58.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell58.Weight = 0.8795935863082481D;
            // 
            // xrTableCell59
            // 
            this.xrTableCell59.BackColor = Color.Transparent;
            this.xrTableCell59.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell59.Multiline = true;
            this.xrTableCell59.Name = StringLookup.Get(15539);
            this.xrTableCell59.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell59.StylePriority.UseBackColor = false;
            this.xrTableCell59.StylePriority.UseFont = false;
            this.xrTableCell59.StylePriority.UsePadding = false;
            this.xrTableCell59.StylePriority.UseTextAlignment = false;
            this.xrTableCell59.Text = StringLookup.Get(57396);
            this.xrTableCell59.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell59.Weight = 1.0804018881949249D;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new Band[] {
            this.Detail1,
            this.GroupHeader2,
            this.DetailReport1});
            this.DetailReport.DataMember = StringLookup.Get(8216);
            this.DetailReport.DataSource = this.ReferenceLabDataSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = StringLookup.Get(8227);
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new XRControl[] {
            this.xrTable7});
            this.Detail1.HeightF = 25F;
            this.Detail1.Name = StringLookup.Get(8252);
            this.Detail1.SubBands.AddRange(new SubBand[] {
            this.SubBand1});
            // 
            // xrTable7
            // 
            this.xrTable7.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable7.Name = StringLookup.Get(17984);
            this.xrTable7.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow17});
            this.xrTable7.SizeF = new SizeF(795.9999F, 25F);
            // 
            // xrTableRow17
            // 
            this.xrTableRow17.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell39,
            this.xrTableCell40,
            this.xrTableCell20,
            this.xrTableCell41});
            this.xrTableRow17.Name = StringLookup.Get(16027);
            this.xrTableRow17.Weight = 1D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.BackColor = Color.Transparent;
            this.xrTableCell39.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.xrTableCell39.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell39.Name = StringLookup.Get(22734);
            this.xrTableCell39.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell39.StylePriority.UseBackColor = false;
            this.xrTableCell39.StylePriority.UseFont = false;
            this.xrTableCell39.StylePriority.UsePadding = false;
            this.xrTableCell39.StylePriority.UseTextAlignment = false;
            this.xrTableCell39.Text = StringLookup.Get(7715);
            this.xrTableCell39.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell39.Weight = 1D;
            // 
            // xrTableCell40
            // 
            this.xrTableCell40.BackColor = Color.Transparent;
            this.xrTableCell40.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58133))});
            this.xrTableCell40.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell40.Name = StringLookup.Get(19982);
            this.xrTableCell40.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell40.StylePriority.UseBackColor = false;
            this.xrTableCell40.StylePriority.UseFont = false;
            this.xrTableCell40.StylePriority.UsePadding = false;
            this.xrTableCell40.StylePriority.UseTextAlignment = false;
            this.xrTableCell40.Text = StringLookup.Get(58170);
            this.xrTableCell40.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell40.Weight = 0.8586683200346704D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.BackColor = Color.Transparent;
            this.xrTableCell20.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(69218))});
            this.xrTableCell20.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell20.Name = StringLookup.Get(12129);
            this.xrTableCell20.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell20.StylePriority.UseBackColor = false;
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UsePadding = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell20.Weight = 0.6413316799653296D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.BackColor = Color.Transparent;
            this.xrTableCell41.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(69265))});
            this.xrTableCell41.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell41.Name = StringLookup.Get(25669);
            this.xrTableCell41.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell41.StylePriority.UseBackColor = false;
            this.xrTableCell41.StylePriority.UseFont = false;
            this.xrTableCell41.StylePriority.UsePadding = false;
            this.xrTableCell41.StylePriority.UseTextAlignment = false;
            this.xrTableCell41.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell41.Weight = 0.5D;
            // 
            // SubBand1
            // 
            this.SubBand1.Controls.AddRange(new XRControl[] {
            this.xrRichText1});
            this.SubBand1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(69290))});
            this.SubBand1.HeightF = 23.00002F;
            this.SubBand1.Name = StringLookup.Get(7570);
            // 
            // xrRichText1
            // 
            this.xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(69409))});
            this.xrRichText1.Font = new DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText1.LocationFloat = new PointFloat(2.079995F, 0F);
            this.xrRichText1.Name = StringLookup.Get(11394);
            this.xrRichText1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText1.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.xrRichText1.SizeF = new SizeF(793.9199F, 23.00002F);
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrTable6});
            this.GroupHeader2.HeightF = 25F;
            this.GroupHeader2.Name = StringLookup.Get(6897);
            // 
            // xrTable6
            // 
            this.xrTable6.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable6.Name = StringLookup.Get(17839);
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow16});
            this.xrTable6.SizeF = new SizeF(795.9999F, 25F);
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell36,
            this.xrTableCell37,
            this.xrTableCell5,
            this.xrTableCell38});
            this.xrTableRow16.Name = StringLookup.Get(15906);
            this.xrTableRow16.Weight = 1D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell36.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell36.Name = StringLookup.Get(17729);
            this.xrTableCell36.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell36.StylePriority.UseBackColor = false;
            this.xrTableCell36.StylePriority.UseFont = false;
            this.xrTableCell36.StylePriority.UsePadding = false;
            this.xrTableCell36.StylePriority.UseTextAlignment = false;
            this.xrTableCell36.Text = StringLookup.Get(7715);
            this.xrTableCell36.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell36.Weight = 1D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell37.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell37.Name = StringLookup.Get(18001);
            this.xrTableCell37.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell37.StylePriority.UseBackColor = false;
            this.xrTableCell37.StylePriority.UseFont = false;
            this.xrTableCell37.StylePriority.UsePadding = false;
            this.xrTableCell37.StylePriority.UseTextAlignment = false;
            this.xrTableCell37.Text = StringLookup.Get(69468);
            this.xrTableCell37.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell37.Weight = 0.8586683200346704D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell5.Name = StringLookup.Get(7830);
            this.xrTableCell5.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = StringLookup.Get(69495);
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell5.Weight = 0.6413316799653296D;
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell38.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell38.Multiline = true;
            this.xrTableCell38.Name = StringLookup.Get(22686);
            this.xrTableCell38.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell38.StylePriority.UseBackColor = false;
            this.xrTableCell38.StylePriority.UseFont = false;
            this.xrTableCell38.StylePriority.UsePadding = false;
            this.xrTableCell38.StylePriority.UseTextAlignment = false;
            this.xrTableCell38.Text = StringLookup.Get(69534);
            this.xrTableCell38.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell38.Weight = 0.5D;
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new Band[] {
            this.Detail2});
            this.DetailReport1.DataMember = StringLookup.Get(69553);
            this.DetailReport1.DataSource = this.ReferenceLabDataSource;
            this.DetailReport1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(69584))});
            this.DetailReport1.Level = 0;
            this.DetailReport1.Name = StringLookup.Get(8476);
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new XRControl[] {
            this.xrLabel19});
            this.Detail2.HeightF = 13.62499F;
            this.Detail2.Name = StringLookup.Get(8503);
            // 
            // xrLabel19
            // 
            this.xrLabel19.Font = new DXFont(StringLookup.Get(33384), 7F);
            this.xrLabel19.LocationFloat = new PointFloat(12.24998F, 0F);
            this.xrLabel19.Name = StringLookup.Get(32143);
            this.xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel19.SizeF = new SizeF(783.5833F, 13.00001F);
            this.xrLabel19.StylePriority.UseFont = false;
            this.xrLabel19.Text = StringLookup.Get(69665);
            // 
            // ReferenceLabDataSource
            // 
            this.ReferenceLabDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab.ReferenceLabViewModel);
            this.ReferenceLabDataSource.Name = StringLookup.Get(69706);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrTable8});
            this.GroupFooter1.HeightF = 52.08333F;
            this.GroupFooter1.Name = StringLookup.Get(11013);
            // 
            // xrTable8
            // 
            this.xrTable8.LocationFloat = new PointFloat(0F, 0F);
            this.xrTable8.Name = StringLookup.Get(19965);
            this.xrTable8.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow18,
            this.xrTableRow19});
            this.xrTable8.SizeF = new SizeF(795.9999F, 50.00002F);
            // 
            // xrTableRow18
            // 
            this.xrTableRow18.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell42,
            this.xrTableCell43,
            this.xrTableCell44});
            this.xrTableRow18.Name = StringLookup.Get(16142);
            this.xrTableRow18.Weight = 1D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell42.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell42.Name = StringLookup.Get(18225);
            this.xrTableCell42.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell42.StylePriority.UseBackColor = false;
            this.xrTableCell42.StylePriority.UseFont = false;
            this.xrTableCell42.StylePriority.UsePadding = false;
            this.xrTableCell42.StylePriority.UseTextAlignment = false;
            this.xrTableCell42.Text = StringLookup.Get(59064);
            this.xrTableCell42.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell42.Weight = 1.394682288193023D;
            // 
            // xrTableCell43
            // 
            this.xrTableCell43.BackColor = Color.Transparent;
            this.xrTableCell43.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell43.Name = StringLookup.Get(18512);
            this.xrTableCell43.StylePriority.UseBackColor = false;
            this.xrTableCell43.StylePriority.UseFont = false;
            this.xrTableCell43.StylePriority.UseTextAlignment = false;
            this.xrTableCell43.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell43.Weight = 0.07460333659927712D;
            // 
            // xrTableCell44
            // 
            this.xrTableCell44.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell44.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell44.Name = StringLookup.Get(18431);
            this.xrTableCell44.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell44.StylePriority.UseBackColor = false;
            this.xrTableCell44.StylePriority.UseFont = false;
            this.xrTableCell44.StylePriority.UsePadding = false;
            this.xrTableCell44.StylePriority.UseTextAlignment = false;
            this.xrTableCell44.Text = StringLookup.Get(69751);
            this.xrTableCell44.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell44.Weight = 1.5307143752076997D;
            // 
            // xrTableRow19
            // 
            this.xrTableRow19.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell46});
            this.xrTableRow19.Name = StringLookup.Get(15397);
            this.xrTableRow19.Weight = 1D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.BackColor = Color.Transparent;
            this.xrTableCell46.Controls.AddRange(new XRControl[] {
            this.xrRichText3,
            this.xrRichText2});
            this.xrTableCell46.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell46.Name = StringLookup.Get(18591);
            this.xrTableCell46.StylePriority.UseBackColor = false;
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.StylePriority.UseTextAlignment = false;
            this.xrTableCell46.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell46.Weight = 3D;
            // 
            // xrRichText3
            // 
            this.xrRichText3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(59148))});
            this.xrRichText3.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText3.LocationFloat = new PointFloat(389.8504F, 0F);
            this.xrRichText3.Name = StringLookup.Get(11304);
            this.xrRichText3.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrRichText3.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
            this.xrRichText3.SizeF = new SizeF(405.9829F, 22.99999F);
            // 
            // xrRichText2
            // 
            this.xrRichText2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(59191))});
            this.xrRichText2.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText2.LocationFloat = new PointFloat(2.083333F, 0F);
            this.xrRichText2.Name = StringLookup.Get(11948);
            this.xrRichText2.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrRichText2.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.xrRichText2.SizeF = new SizeF(367.9723F, 25F);
            // 
            // Address
            // 
            this.Address.Description = StringLookup.Get(2347);
            this.Address.Name = StringLookup.Get(2347);
            // 
            // Fax
            // 
            this.Fax.Description = StringLookup.Get(2373);
            this.Fax.Name = StringLookup.Get(2373);
            // 
            // Phone
            // 
            this.Phone.Description = StringLookup.Get(2362);
            this.Phone.Name = StringLookup.Get(2362);
            // 
            // HeaderAddressAlign
            // 
            this.HeaderAddressAlign.Description = "HeaderAddressAlign";
            this.HeaderAddressAlign.Name = "HeaderAddressAlign";
            this.HeaderAddressAlign.ValueInfo = StringLookup.Get(2899);
            this.HeaderAddressAlign.Visible = false;
            // 
            // ReferenceLab
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeaderClientInfo,
            this.GroupHeader1,
            this.DetailReport,
            this.GroupFooter1});
            this.ComponentStorage.AddRange(new IComponent[] {
            this.ReferenceLabDataSource});
            this.DataSource = this.ReferenceLabDataSource;
            this.Margins = new DXMargins(25F, 29F, 119F, 74F);
            this.Parameters.AddRange(new Parameter[] {
            this.Address,
            this.Fax,
            this.Phone,
            this.Url,
            this.HeaderAddressAlign});
            this.Version = StringLookup.Get(14244);
            this.BeforePrint += new BeforePrintEventHandler(this.ReferenceLab_BeforePrint);
            ((ISupportInitialize)(this.xrTable2)).EndInit();
            ((ISupportInitialize)(this.xrTable1)).EndInit();
            ((ISupportInitialize)(this.xrTable3)).EndInit();
            ((ISupportInitialize)(this.xrTable4)).EndInit();
            ((ISupportInitialize)(this.xrTable7)).EndInit();
            ((ISupportInitialize)(this.xrRichText1)).EndInit();
            ((ISupportInitialize)(this.xrTable6)).EndInit();
            ((ISupportInitialize)(this.ReferenceLabDataSource)).EndInit();
            ((ISupportInitialize)(this.xrTable8)).EndInit();
            ((ISupportInitialize)(this.xrRichText3)).EndInit();
            ((ISupportInitialize)(this.xrRichText2)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }


}
