/*
 * Builds a fixed DevExpress report layout in code and binds it to an object data source typed as
 * AbnDTO. All visible text comes from StringLookup and from RTF resource strings.
 * InitializeComponent creates every band, control, parameter and style, and wires the empty print
 * handlers. At run time, callers reach the report only through SetLogo, which puts an image in the
 * header picture box and aligns it from the hidden ImageAlignment parameter.
 */
using Aoe;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The layout and data binding are fixed at construction. ILogoSettable is the one hook through
    /// which an outside caller changes what prints.
    /// </summary>
    public class AdvanceBeneficiaryNoticeFixed : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Owns objectDataSource1, which is constructed with this container, so Dispose releases
        /// the data source along with the report.
        /// </summary>
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private XRControlStyle oddStyle;
        private Parameter parameter5;
        private Parameter parameter6;
        private GroupHeaderBand groupHeaderBand1;
        private GroupHeaderBand groupHeaderBand2;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private GroupFooterBand groupFooterBand1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell2;
        private XRRichText xrRichText1;
        private XRRichText xrRichText2;
        private XRRichText xrRichText3;
        private XRLine xrLine1;
        private XRRichText xrRichText4;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRRichText xrRichText5;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLine xrLine2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel4;
        private XRLabel xrLabel5;
        /// <summary>
        /// Holds the image that SetLogo supplies. Squeeze sizing shrinks a larger image to fit the
        /// 370 by 50 box and leaves a smaller one at its own size.
        /// </summary>
        private XRPictureBox xrFacilityNameAndLogo;
        private XRLabel xrLabel6;
        private XRLabel xrLabel7;
        private XRLabel xrLabel8;
        private XRLabel xrLabel9;
        private XRBarCode xrBarCode1;
        private XRLabel xrLabel10;
        private GroupHeaderBand groupHeaderBand3;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private GroupFooterBand groupFooterBand2;
        private XRTable xrTable4;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private DetailReportBand detailReportBand1;
        private DetailBand detailBand1;
        private XRTable xrTable5;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRRichText xrRichText6;
        private XRRichText xrRichText7;
        private XRRichText xrRichText8;
        private XRRichText xrRichText9;
        /// <summary>
        /// Its Name is the literal "ImageAlignment", unlike the StringLookup names used elsewhere,
        /// because SetLogo looks it up by that exact key. Renaming it breaks the lookup.
        /// </summary>
        private Parameter imageAlignmentParameter;

        public AdvanceBeneficiaryNoticeFixed()
        {
            // Must run before SetLogo, since it creates the picture box and registers the
            // parameter that SetLogo reads.
            InitializeComponent();
        }

        /// <summary>
        /// Called through ILogoSettable after construction, so the parameter collection already
        /// exists. The alignment is read at call time, so ImageAlignment must be set before
        /// SetLogo, not afterwards.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            xrFacilityNameAndLogo.Image = image;

            // The match is exact and case-sensitive. A null value, "left", "Center" or any other
            // text falls through to MiddleCenter. Every branch keeps the image vertically centred.
            if (Parameters["ImageAlignment"].Value?.ToString() == "Left")
            {
                xrFacilityNameAndLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
            }
            else if (Parameters["ImageAlignment"].Value?.ToString() == "Right")
            {
                xrFacilityNameAndLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleRight;
            }
            else
            {
                xrFacilityNameAndLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
            }
        }

        private void Report_BeforePrint(object sender, CancelEventArgs e)
        {
        }

        private void Detail_BeforePrint(object sender, CancelEventArgs e)
        {
        }

        private void GroupFooter2_BeforePrint(object sender, CancelEventArgs e)
        {
        }

        private void Detail_AfterPrint(object sender, EventArgs e)
        {
        }

        private void GroupFooter2_AfterPrint(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from a finalizer, so managed components are
            // not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is set between BeginInit and EndInit, which defers it until every property
        /// has been set. The three group headers, at levels 2, 1 and 0, all group on the same
        /// field, so each value of that field repeats the logo block, the text and the column
        /// headings. In the detail table, four rows of weight 1 share a height of 100, so each row
        /// is 25 high and cannot grow. Column weights of 1, 1.384 and 0.621 split a width of 775
        /// into about 258, 357 and 160. The 357 matches the width of the rich text boxes. The
        /// report margins of 15 and 44 match the heights of the top and bottom margin bands.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvanceBeneficiaryNoticeFixed));
            DevExpress.XtraPrinting.BarCode.Code39ExtendedGenerator code39ExtendedGenerator1 = new DevExpress.XtraPrinting.BarCode.Code39ExtendedGenerator();
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.parameter1 = new Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.xrLabel1 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLine2 = new XRLine();
            this.parameter4 = new Parameter();
            this.parameter2 = new Parameter();
            this.parameter3 = new Parameter();
            this.oddStyle = new XRControlStyle();
            this.parameter5 = new Parameter();
            this.parameter6 = new Parameter();
            this.groupHeaderBand1 = new GroupHeaderBand();
            this.xrRichText3 = new XRRichText();
            this.groupHeaderBand2 = new GroupHeaderBand();
            this.xrLabel10 = new XRLabel();
            this.xrBarCode1 = new XRBarCode();
            this.xrLabel9 = new XRLabel();
            this.xrLabel8 = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.xrLabel4 = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.xrFacilityNameAndLogo = new XRPictureBox();
            this.xrLabel6 = new XRLabel();
            this.xrLabel7 = new XRLabel();
            this.xrLine1 = new XRLine();
            this.groupFooterBand1 = new GroupFooterBand();
            this.xrRichText4 = new XRRichText();
            this.xrTable2 = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrRichText5 = new XRRichText();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell2 = new XRTableCell();
            this.xrRichText1 = new XRRichText();
            this.xrRichText2 = new XRRichText();
            this.groupHeaderBand3 = new GroupHeaderBand();
            this.xrTable3 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.groupFooterBand2 = new GroupFooterBand();
            this.xrTable4 = new XRTable();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.detailReportBand1 = new DetailReportBand();
            this.detailBand1 = new DetailBand();
            this.xrTable5 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrRichText6 = new XRRichText();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrRichText7 = new XRRichText();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableRow8 = new XRTableRow();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell18 = new XRTableCell();
            this.xrRichText8 = new XRRichText();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrRichText9 = new XRRichText();
            this.xrTableCell22 = new XRTableCell();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.imageAlignmentParameter = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.OddStyleName = StringLookup.Get(10372);
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new BeforePrintEventHandler(this.Detail_BeforePrint);
            this.Detail.AfterPrint += new System.EventHandler(this.Detail_AfterPrint);
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 15F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // parameter1
            // 
            this.parameter1.Description = StringLookup.Get(2347);
            this.parameter1.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrLabel1,
            this.xrLabel2,
            this.xrLine2});
            this.BottomMargin.HeightF = 44F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(8.416669F, 9.999974F);
            this.xrLabel1.Multiline = true;
            this.xrLabel1.Name = StringLookup.Get(7262);
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(270.8333F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Text = StringLookup.Get(10483);
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(514.6666F, 9.999974F);
            this.xrLabel2.Multiline = true;
            this.xrLabel2.Name = StringLookup.Get(7338);
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(270.8333F, 23F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = StringLookup.Get(10548);
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLine2
            // 
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(8.416669F, 7.08313F);
            this.xrLine2.Name = StringLookup.Get(10611);
            this.xrLine2.SizeF = new System.Drawing.SizeF(777.0833F, 2F);
            // 
            // parameter4
            // 
            this.parameter4.Description = StringLookup.Get(2380);
            this.parameter4.Name = StringLookup.Get(2380);
            // 
            // parameter2
            // 
            this.parameter2.Description = StringLookup.Get(2373);
            this.parameter2.Name = StringLookup.Get(2373);
            // 
            // parameter3
            // 
            this.parameter3.Description = StringLookup.Get(2362);
            this.parameter3.Name = StringLookup.Get(2362);
            // 
            // oddStyle
            // 
            this.oddStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oddStyle.Name = StringLookup.Get(10372);
            this.oddStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // parameter5
            // 
            this.parameter5.AllowNull = true;
            this.parameter5.Description = StringLookup.Get(10626);
            this.parameter5.Name = StringLookup.Get(10637);
            this.parameter5.Visible = false;
            // 
            // parameter6
            // 
            this.parameter6.AllowNull = true;
            this.parameter6.Name = StringLookup.Get(10652);
            this.parameter6.Visible = false;
            // 
            // groupHeaderBand1
            // 
            this.groupHeaderBand1.Controls.AddRange(new XRControl[] {
            this.xrRichText3});
            this.groupHeaderBand1.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
            this.groupHeaderBand1.HeightF = 85.33328F;
            this.groupHeaderBand1.KeepTogether = true;
            this.groupHeaderBand1.Level = 1;
            this.groupHeaderBand1.Name = StringLookup.Get(6614);
            this.groupHeaderBand1.RepeatEveryPage = true;
            // 
            // xrRichText3
            // 
            this.xrRichText3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText3.LocationFloat = new DevExpress.Utils.PointFloat(8.416669F, 0F);
            this.xrRichText3.Name = StringLookup.Get(10671);
            this.xrRichText3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText3.SerializableRtfString = resources.GetString(StringLookup.Get(10694));
            this.xrRichText3.SizeF = new System.Drawing.SizeF(778.5829F, 84.54167F);
            // 
            // groupHeaderBand2
            // 
            this.groupHeaderBand2.Controls.AddRange(new XRControl[] {
            this.xrLabel10,
            this.xrBarCode1,
            this.xrLabel9,
            this.xrLabel8,
            this.xrLabel3,
            this.xrLabel4,
            this.xrLabel5,
            this.xrFacilityNameAndLogo,
            this.xrLabel6,
            this.xrLabel7,
            this.xrLine1});
            this.groupHeaderBand2.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
            this.groupHeaderBand2.HeightF = 150.7917F;
            this.groupHeaderBand2.KeepTogether = true;
            this.groupHeaderBand2.Level = 2;
            this.groupHeaderBand2.Name = StringLookup.Get(6897);
            this.groupHeaderBand2.RepeatEveryPage = true;
            // 
            // xrLabel10
            // 
            this.xrLabel10.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F);
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(23.00008F, 122.7084F);
            this.xrLabel10.Multiline = true;
            this.xrLabel10.Name = StringLookup.Get(6710);
            this.xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new System.Drawing.SizeF(96.87502F, 17.99999F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = StringLookup.Get(10761);
            this.xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrBarCode1
            // 
            this.xrBarCode1.AutoModule = true;
            this.xrBarCode1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.xrBarCode1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(561.0417F, 10.00001F);
            this.xrBarCode1.Name = StringLookup.Get(10795);
            this.xrBarCode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.xrBarCode1.ShowText = false;
            this.xrBarCode1.SizeF = new System.Drawing.SizeF(193.2914F, 68.75F);
            this.xrBarCode1.StylePriority.UseFont = false;
            this.xrBarCode1.StylePriority.UseTextAlignment = false;
            code39ExtendedGenerator1.WideNarrowRatio = 3F;
            this.xrBarCode1.Symbology = code39ExtendedGenerator1;
            this.xrBarCode1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel9
            // 
            this.xrLabel9.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F);
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(514.6666F, 104.7085F);
            this.xrLabel9.Multiline = true;
            this.xrLabel9.Name = StringLookup.Get(7414);
            this.xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new System.Drawing.SizeF(154.6248F, 17.99999F);
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.Text = StringLookup.Get(10816);
            // 
            // xrLabel8
            // 
            this.xrLabel8.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F);
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(23.00001F, 104.7085F);
            this.xrLabel8.Multiline = true;
            this.xrLabel8.Name = StringLookup.Get(6314);
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new System.Drawing.SizeF(96.87502F, 17.99999F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = StringLookup.Get(10861);
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel3
            // 
            this.xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
            this.xrLabel3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(119.8751F, 104.7085F);
            this.xrLabel3.Multiline = true;
            this.xrLabel3.Name = StringLookup.Get(7384);
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(344.7917F, 18F);
            this.xrLabel3.StylePriority.UseFont = false;
            // 
            // xrLabel4
            // 
            this.xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10923))});
            this.xrLabel4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(119.8751F, 122.7084F);
            this.xrLabel4.Multiline = true;
            this.xrLabel4.Name = StringLookup.Get(7016);
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(344.7917F, 18F);
            this.xrLabel4.StylePriority.UseFont = false;
            // 
            // xrLabel5
            // 
            this.xrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.xrLabel5.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(669.2914F, 104.7085F);
            this.xrLabel5.Multiline = true;
            this.xrLabel5.Name = StringLookup.Get(7142);
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new System.Drawing.SizeF(110.7086F, 18.00001F);
            this.xrLabel5.StylePriority.UseFont = false;
            // 
            // xrFacilityNameAndLogo
            // 
            this.xrFacilityNameAndLogo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrFacilityNameAndLogo.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 10.00001F);
            this.xrFacilityNameAndLogo.Name = StringLookup.Get(6126);
            this.xrFacilityNameAndLogo.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.xrFacilityNameAndLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.xrFacilityNameAndLogo.StylePriority.UseBorders = false;
            // 
            // xrLabel6
            // 
            this.xrLabel6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel6.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabel6.ForeColor = System.Drawing.Color.SteelBlue;
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 60.04165F);
            this.xrLabel6.Name = StringLookup.Get(6107);
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.StylePriority.UseForeColor = false;
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel7
            // 
            this.xrLabel7.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel7.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabel7.ForeColor = System.Drawing.Color.SteelBlue;
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 75.25005F);
            this.xrLabel7.Name = StringLookup.Get(5941);
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseForeColor = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = StringLookup.Get(5960);
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLine1
            // 
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 144.7501F);
            this.xrLine1.Name = StringLookup.Get(6639);
            this.xrLine1.SizeF = new System.Drawing.SizeF(788.875F, 2.083344F);
            // 
            // groupFooterBand1
            // 
            this.groupFooterBand1.Controls.AddRange(new XRControl[] {
            this.xrRichText4,
            this.xrTable2,
            this.xrRichText5,
            this.xrTable1,
            this.xrRichText2});
            this.groupFooterBand1.HeightF = 614.917F;
            this.groupFooterBand1.KeepTogether = true;
            this.groupFooterBand1.Level = 1;
            this.groupFooterBand1.Name = StringLookup.Get(11013);
            this.groupFooterBand1.RepeatEveryPage = true;
            // 
            // xrRichText4
            // 
            this.xrRichText4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText4.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 447.9167F);
            this.xrRichText4.Name = StringLookup.Get(11038);
            this.xrRichText4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText4.SerializableRtfString = resources.GetString(StringLookup.Get(11061));
            this.xrRichText4.SizeF = new System.Drawing.SizeF(776.9996F, 167.0003F);
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 412.5F);
            this.xrTable2.Name = StringLookup.Get(7650);
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow3});
            this.xrTable2.SizeF = new System.Drawing.SizeF(776.9996F, 35.41666F);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell4});
            this.xrTableRow3.Name = StringLookup.Get(7667);
            this.xrTableRow3.Weight = 1.416666259765625D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell3.Multiline = true;
            this.xrTableCell3.Name = StringLookup.Get(7690);
            this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseBorders = false;
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = StringLookup.Get(11128);
            this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell3.Weight = 1D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell4.Multiline = true;
            this.xrTableCell4.Name = StringLookup.Get(7972);
            this.xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseBorders = false;
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = StringLookup.Get(11149);
            this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell4.Weight = 1D;
            // 
            // xrRichText5
            // 
            this.xrRichText5.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText5.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 312.7085F);
            this.xrRichText5.Name = StringLookup.Get(10273);
            this.xrRichText5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText5.SerializableRtfString = resources.GetString(StringLookup.Get(10296));
            this.xrRichText5.SizeF = new System.Drawing.SizeF(776.9996F, 99.79153F);
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 121.4584F);
            this.xrTable1.Name = StringLookup.Get(7874);
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2});
            this.xrTable1.SizeF = new System.Drawing.SizeF(776.9999F, 191.2502F);
            this.xrTable1.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell1});
            this.xrTableRow1.Name = StringLookup.Get(11160);
            this.xrTableRow1.Weight = 0.2073240812059859D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = System.Drawing.Color.LightGray;
            this.xrTableCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell1.Multiline = true;
            this.xrTableCell1.Name = StringLookup.Get(7762);
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.Text = StringLookup.Get(11183);
            this.xrTableCell1.Weight = 1D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell2});
            this.xrTableRow2.Name = StringLookup.Get(7891);
            this.xrTableRow2.Weight = 1.5166207660471895D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Controls.AddRange(new XRControl[] {
            this.xrRichText1});
            this.xrTableCell2.Multiline = true;
            this.xrTableCell2.Name = StringLookup.Get(7724);
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.Weight = 1D;
            // 
            // xrRichText1
            // 
            this.xrRichText1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrRichText1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(2F, 0F);
            this.xrRichText1.Name = StringLookup.Get(11304);
            this.xrRichText1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrRichText1.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
            this.xrRichText1.SizeF = new System.Drawing.SizeF(771.5F, 167F);
            this.xrRichText1.StylePriority.UseBorders = false;
            // 
            // xrRichText2
            // 
            this.xrRichText2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText2.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 0F);
            this.xrRichText2.Name = StringLookup.Get(11394);
            this.xrRichText2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText2.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.xrRichText2.SizeF = new System.Drawing.SizeF(776.9999F, 121.4584F);
            // 
            // groupHeaderBand3
            // 
            this.groupHeaderBand3.Controls.AddRange(new XRControl[] {
            this.xrTable3});
            this.groupHeaderBand3.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
            this.groupHeaderBand3.HeightF = 25F;
            this.groupHeaderBand3.KeepTogether = true;
            this.groupHeaderBand3.Name = StringLookup.Get(8829);
            this.groupHeaderBand3.RepeatEveryPage = true;
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(12F, 0F);
            this.xrTable3.Name = StringLookup.Get(11484);
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow4});
            this.xrTable3.SizeF = new System.Drawing.SizeF(774.9998F, 25F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell7});
            this.xrTableRow4.Name = StringLookup.Get(11501);
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = System.Drawing.Color.LightGray;
            this.xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell5.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell5.Multiline = true;
            this.xrTableCell5.Name = StringLookup.Get(7796);
            this.xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = StringLookup.Get(11524);
            this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell5.Weight = 1.0390502150954035D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.BackColor = System.Drawing.Color.LightGray;
            this.xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell6.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell6.Multiline = true;
            this.xrTableCell6.Name = StringLookup.Get(7830);
            this.xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell6.StylePriority.UseBackColor = false;
            this.xrTableCell6.StylePriority.UseBorders = false;
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.Text = StringLookup.Get(11567);
            this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell6.Weight = 1.371657624352761D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.BackColor = System.Drawing.Color.LightGray;
            this.xrTableCell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell7.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell7.Multiline = true;
            this.xrTableCell7.Name = StringLookup.Get(7914);
            this.xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseBorders = false;
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = StringLookup.Get(11636);
            this.xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell7.Weight = 0.6283423756472389D;
            // 
            // groupFooterBand2
            // 
            this.groupFooterBand2.Controls.AddRange(new XRControl[] {
            this.xrTable4});
            this.groupFooterBand2.HeightF = 7.291666F;
            this.groupFooterBand2.KeepTogether = true;
            this.groupFooterBand2.Name = StringLookup.Get(11667);
            this.groupFooterBand2.RepeatEveryPage = true;
            this.groupFooterBand2.BeforePrint += new BeforePrintEventHandler(this.GroupFooter2_BeforePrint);
            this.groupFooterBand2.AfterPrint += new System.EventHandler(this.GroupFooter2_AfterPrint);
            // 
            // xrTable4
            // 
            this.xrTable4.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(11.99997F, 0F);
            this.xrTable4.Name = StringLookup.Get(11692);
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow5});
            this.xrTable4.SizeF = new System.Drawing.SizeF(775F, 7.291666F);
            this.xrTable4.StylePriority.UseBorders = false;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10});
            this.xrTableRow5.Name = StringLookup.Get(11709);
            this.xrTableRow5.Weight = 0.2916666412353516D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCell8.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell8.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F);
            this.xrTableCell8.Multiline = true;
            this.xrTableCell8.Name = StringLookup.Get(11732);
            this.xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell8.StylePriority.UseBackColor = false;
            this.xrTableCell8.StylePriority.UseBorders = false;
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell8.Weight = 1.0390514117984389D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell9.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F);
            this.xrTableCell9.Multiline = true;
            this.xrTableCell9.Name = StringLookup.Get(11759);
            this.xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell9.StylePriority.UseBackColor = false;
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell9.Weight = 1D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell10.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10468), 10F);
            this.xrTableCell10.Multiline = true;
            this.xrTableCell10.Name = StringLookup.Get(11786);
            this.xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell10.StylePriority.UseBackColor = false;
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell10.Weight = 1D;
            // 
            // detailReportBand1
            // 
            this.detailReportBand1.Bands.AddRange(new Band[] {
            this.detailBand1});
            this.detailReportBand1.DataMember = StringLookup.Get(11813);
            this.detailReportBand1.DataSource = this.objectDataSource1;
            this.detailReportBand1.Level = 0;
            this.detailReportBand1.Name = StringLookup.Get(8227);
            // 
            // detailBand1
            // 
            this.detailBand1.Controls.AddRange(new XRControl[] {
            this.xrTable5});
            this.detailBand1.Name = StringLookup.Get(8252);
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(11.99997F, 0F);
            this.xrTable5.Name = StringLookup.Get(11838);
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow6,
            this.xrTableRow7,
            this.xrTableRow8,
            this.xrTableRow9});
            this.xrTable5.SizeF = new System.Drawing.SizeF(774.9999F, 100F);
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell11,
            this.xrTableCell12,
            this.xrTableCell13});
            this.xrTableRow6.Name = StringLookup.Get(11855);
            this.xrTableRow6.Weight = 1D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrTableCell11.CanGrow = false;
            this.xrTableCell11.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(11878))});
            this.xrTableCell11.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell11.Multiline = true;
            this.xrTableCell11.Name = StringLookup.Get(8026);
            this.xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell11.StylePriority.UseBorders = false;
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            this.xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell11.Weight = 1D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.CanGrow = false;
            this.xrTableCell12.Controls.AddRange(new XRControl[] {
            this.xrRichText6});
            this.xrTableCell12.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell12.Multiline = true;
            this.xrTableCell12.Name = StringLookup.Get(8076);
            this.xrTableCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell12.Weight = 1.3843462514307951D;
            // 
            // xrRichText6
            // 
            this.xrRichText6.CanGrow = false;
            this.xrRichText6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(11915))});
            this.xrRichText6.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrRichText6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.000046F);
            this.xrRichText6.Name = StringLookup.Get(11948);
            this.xrRichText6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrRichText6.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.xrRichText6.SizeF = new System.Drawing.SizeF(356.9305F, 23F);
            this.xrRichText6.StylePriority.UseFont = false;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrTableCell13.CanGrow = false;
            this.xrTableCell13.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12038))});
            this.xrTableCell13.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell13.Multiline = true;
            this.xrTableCell13.Name = StringLookup.Get(8144);
            this.xrTableCell13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell13.StylePriority.UseBorders = false;
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            this.xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell13.Weight = 0.6214716979107272D;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell16});
            this.xrTableRow7.Name = StringLookup.Get(12069);
            this.xrTableRow7.Weight = 1D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrTableCell14.CanGrow = false;
            this.xrTableCell14.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12092))});
            this.xrTableCell14.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell14.Multiline = true;
            this.xrTableCell14.Name = StringLookup.Get(12129);
            this.xrTableCell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell14.StylePriority.UseBorders = false;
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UsePadding = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell14.Weight = 1D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.CanGrow = false;
            this.xrTableCell15.Controls.AddRange(new XRControl[] {
            this.xrRichText7});
            this.xrTableCell15.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell15.Multiline = true;
            this.xrTableCell15.Name = StringLookup.Get(12156);
            this.xrTableCell15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UsePadding = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            this.xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell15.Weight = 1.3843462514307951D;
            // 
            // xrRichText7
            // 
            this.xrRichText7.CanGrow = false;
            this.xrRichText7.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(12183))});
            this.xrRichText7.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrRichText7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.000046F);
            this.xrRichText7.Name = StringLookup.Get(12216);
            this.xrRichText7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText7.SerializableRtfString = resources.GetString(StringLookup.Get(12239));
            this.xrRichText7.SizeF = new System.Drawing.SizeF(356.9305F, 23F);
            this.xrRichText7.StylePriority.UseFont = false;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrTableCell16.CanGrow = false;
            this.xrTableCell16.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12306))});
            this.xrTableCell16.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell16.Multiline = true;
            this.xrTableCell16.Name = StringLookup.Get(12337);
            this.xrTableCell16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell16.StylePriority.UseBorders = false;
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.StylePriority.UsePadding = false;
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            this.xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell16.Weight = 0.6214716979107273D;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell17,
            this.xrTableCell18,
            this.xrTableCell19});
            this.xrTableRow8.Name = StringLookup.Get(12364);
            this.xrTableRow8.Weight = 1D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrTableCell17.CanGrow = false;
            this.xrTableCell17.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12387))});
            this.xrTableCell17.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell17.Multiline = true;
            this.xrTableCell17.Name = StringLookup.Get(12424);
            this.xrTableCell17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell17.StylePriority.UseBorders = false;
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UsePadding = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell17.Weight = 1D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.CanGrow = false;
            this.xrTableCell18.Controls.AddRange(new XRControl[] {
            this.xrRichText8});
            this.xrTableCell18.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell18.Multiline = true;
            this.xrTableCell18.Name = StringLookup.Get(12451);
            this.xrTableCell18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell18.StylePriority.UseFont = false;
            this.xrTableCell18.StylePriority.UsePadding = false;
            this.xrTableCell18.StylePriority.UseTextAlignment = false;
            this.xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell18.Weight = 1.3843462514307951D;
            // 
            // xrRichText8
            // 
            this.xrRichText8.CanGrow = false;
            this.xrRichText8.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(12478))});
            this.xrRichText8.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrRichText8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.000046F);
            this.xrRichText8.Name = StringLookup.Get(12511);
            this.xrRichText8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText8.SerializableRtfString = resources.GetString(StringLookup.Get(12534));
            this.xrRichText8.SizeF = new System.Drawing.SizeF(356.9305F, 23F);
            this.xrRichText8.StylePriority.UseFont = false;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrTableCell19.CanGrow = false;
            this.xrTableCell19.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12601))});
            this.xrTableCell19.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell19.Multiline = true;
            this.xrTableCell19.Name = StringLookup.Get(12632);
            this.xrTableCell19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell19.StylePriority.UseBorders = false;
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.StylePriority.UsePadding = false;
            this.xrTableCell19.StylePriority.UseTextAlignment = false;
            this.xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell19.Weight = 0.6214716979107273D;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell20,
            this.xrTableCell21,
            this.xrTableCell22});
            this.xrTableRow9.Name = StringLookup.Get(12659);
            this.xrTableRow9.Weight = 1D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrTableCell20.CanGrow = false;
            this.xrTableCell20.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12682))});
            this.xrTableCell20.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell20.Multiline = true;
            this.xrTableCell20.Name = StringLookup.Get(12719);
            this.xrTableCell20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell20.StylePriority.UseBorders = false;
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UsePadding = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell20.Weight = 1D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.CanGrow = false;
            this.xrTableCell21.Controls.AddRange(new XRControl[] {
            this.xrRichText9});
            this.xrTableCell21.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell21.Multiline = true;
            this.xrTableCell21.Name = StringLookup.Get(12746);
            this.xrTableCell21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UsePadding = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell21.Weight = 1.3843462514307951D;
            // 
            // xrRichText9
            // 
            this.xrRichText9.CanGrow = false;
            this.xrRichText9.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(12773))});
            this.xrRichText9.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrRichText9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.000046F);
            this.xrRichText9.Name = StringLookup.Get(12806);
            this.xrRichText9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText9.SerializableRtfString = resources.GetString(StringLookup.Get(12829));
            this.xrRichText9.SizeF = new System.Drawing.SizeF(356.9305F, 23F);
            this.xrRichText9.StylePriority.UseFont = false;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrTableCell22.CanGrow = false;
            this.xrTableCell22.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(12896))});
            this.xrTableCell22.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell22.Multiline = true;
            this.xrTableCell22.Name = StringLookup.Get(12927);
            this.xrTableCell22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell22.StylePriority.UseBorders = false;
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UsePadding = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell22.Weight = 0.6214716979107273D;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN.AbnDTO);
            this.objectDataSource1.Name = StringLookup.Get(10978);
            // 
            // imageAlignmentParameter
            // 
            this.imageAlignmentParameter.Description = StringLookup.Get(12954);
            this.imageAlignmentParameter.Name = "ImageAlignment";
            this.imageAlignmentParameter.ValueInfo = StringLookup.Get(2899);
            this.imageAlignmentParameter.Visible = false;
            // 
            // AdvanceBeneficiaryNoticeFixed
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.groupHeaderBand1,
            this.groupHeaderBand2,
            this.groupFooterBand1,
            this.groupHeaderBand3,
            this.groupFooterBand2,
            this.detailReportBand1});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 33F, 15F, 44F);
            this.Parameters.AddRange(new Parameter[] {
            this.parameter1,
            this.parameter2,
            this.parameter3,
            this.parameter4,
            this.parameter5,
            this.parameter6,
            this.imageAlignmentParameter});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.oddStyle});
            this.Version = StringLookup.Get(10363);
            this.BeforePrint += new BeforePrintEventHandler(this.Report_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
