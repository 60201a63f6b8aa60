namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class InvoicePatientPendingFax
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatientPendingFax));
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.label1 = new DevExpress.XtraReports.UI.XRLabel();
            this.label2 = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.label3 = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.label4 = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderBand1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.label17 = new DevExpress.XtraReports.UI.XRLabel();
            this.richText4 = new DevExpress.XtraReports.UI.XRRichText();
            this.barCode = new DevExpress.XtraReports.UI.XRBarCode();
            this.table3 = new DevExpress.XtraReports.UI.XRTable();
            this.row3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.row4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell14 = new DevExpress.XtraReports.UI.XRTableCell();
            this.row5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.label5 = new DevExpress.XtraReports.UI.XRLabel();
            this.label6 = new DevExpress.XtraReports.UI.XRLabel();
            this.detailReportBand1 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailBand2 = new DevExpress.XtraReports.UI.DetailBand();
            this.detailReportBand2 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailBand3 = new DevExpress.XtraReports.UI.DetailBand();
            this.table6 = new DevExpress.XtraReports.UI.XRTable();
            this.row12 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell28 = new DevExpress.XtraReports.UI.XRTableCell();
            this.label8 = new DevExpress.XtraReports.UI.XRLabel();
            this.label9 = new DevExpress.XtraReports.UI.XRLabel();
            this.cell29 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell30 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell31 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell32 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell33 = new DevExpress.XtraReports.UI.XRTableCell();
            this.objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.groupHeaderBand3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.label15 = new DevExpress.XtraReports.UI.XRLabel();
            this.label10 = new DevExpress.XtraReports.UI.XRLabel();
            this.table4 = new DevExpress.XtraReports.UI.XRTable();
            this.row6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.row7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell17 = new DevExpress.XtraReports.UI.XRTableCell();
            this.table5 = new DevExpress.XtraReports.UI.XRTable();
            this.row8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell18 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape2 = new DevExpress.XtraReports.UI.XRShape();
            this.cell19 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox2 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape1 = new DevExpress.XtraReports.UI.XRShape();
            this.cell20 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox3 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape3 = new DevExpress.XtraReports.UI.XRShape();
            this.cell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pictureBox4 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape4 = new DevExpress.XtraReports.UI.XRShape();
            this.row9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell22 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell23 = new DevExpress.XtraReports.UI.XRTableCell();
            this.row10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell24 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell25 = new DevExpress.XtraReports.UI.XRTableCell();
            this.row11 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell26 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell27 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBand3 = new DevExpress.XtraReports.UI.SubBand();
            this.richText1 = new DevExpress.XtraReports.UI.XRRichText();
            this.subBand4 = new DevExpress.XtraReports.UI.SubBand();
            this.richText2 = new DevExpress.XtraReports.UI.XRRichText();
            this.subBand5 = new DevExpress.XtraReports.UI.SubBand();
            this.richText3 = new DevExpress.XtraReports.UI.XRRichText();
            this.subBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.label16 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupFooterBand1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.label13 = new DevExpress.XtraReports.UI.XRLabel();
            this.label7 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupHeaderBand4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.table7 = new DevExpress.XtraReports.UI.XRTable();
            this.row13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell34 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell35 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell36 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell37 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell38 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell39 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupHeaderBand5 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupFooterBand3 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.label14 = new DevExpress.XtraReports.UI.XRLabel();
            this.label12 = new DevExpress.XtraReports.UI.XRLabel();
            this.detailReportBand3 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.detailBand4 = new DevExpress.XtraReports.UI.DetailBand();
            this.table1 = new DevExpress.XtraReports.UI.XRTable();
            this.row1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subBand2 = new DevExpress.XtraReports.UI.SubBand();
            this.richText5 = new DevExpress.XtraReports.UI.XRRichText();
            this.groupHeaderBand2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.table2 = new DevExpress.XtraReports.UI.XRTable();
            this.row14 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell40 = new DevExpress.XtraReports.UI.XRTableCell();
            this.row2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterBand2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.label11 = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            this.parameter7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter9 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter10 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter11 = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.richText4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand1
            // 
            this.detailBand1.HeightF = 0F;
            this.detailBand1.Name = "Detail";
            this.detailBand1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.HeightF = 25F;
            this.topMarginBand.Name = "TopMargin";
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label1
            // 
            this.label1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?LocationHeaderParameter1")});
            this.label1.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 72.04165F);
            this.label1.Name = "xrLabel21";
            this.label1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label1.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.label1.StylePriority.UseFont = false;
            this.label1.StylePriority.UseForeColor = false;
            this.label1.StylePriority.UseTextAlignment = false;
            this.label1.Text = "Facility Number:";
            this.label1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // label2
            // 
            this.label2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?LocationAddress1 +\', \'+ ?LocationAddress2 +\' \'+?LocationAddress3"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?LocationHeaderParameter1")});
            this.label2.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 60.04165F);
            this.label2.Name = "xrLabel22";
            this.label2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label2.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.label2.StylePriority.UseFont = false;
            this.label2.StylePriority.UseForeColor = false;
            this.label2.StylePriority.UseTextAlignment = false;
            this.label2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // parameter1
            // 
            this.parameter1.Description = "ReportTitle";
            this.parameter1.Name = "ReportTitle";
            // 
            // label3
            // 
            this.label3.Font = new DevExpress.Drawing.DXFont("Arial", 18F);
            this.label3.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.label3.Name = "xrLabel12";
            this.label3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label3.SizeF = new System.Drawing.SizeF(149.2754F, 31.99999F);
            this.label3.StylePriority.UseFont = false;
            this.label3.StylePriority.UseTextAlignment = false;
            this.label3.Text = "Invoice";
            this.label3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageInfo1,
            this.pageInfo2,
            this.label4});
            this.bottomMarginBand.HeightF = 56F;
            this.bottomMarginBand.Name = "BottomMargin";
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfo1
            // 
            this.pageInfo1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.pageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageInfo1.Name = "Page_Footer";
            this.pageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfo1.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageInfo1.StylePriority.UseFont = false;
            this.pageInfo1.StylePriority.UseTextAlignment = false;
            this.pageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfo1.TextFormatString = "Page {0} of {1}";
            // 
            // pageInfo2
            // 
            this.pageInfo2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.pageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageInfo2.Name = "xrPageInfo2";
            this.pageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfo2.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageInfo2.StylePriority.UseFont = false;
            this.pageInfo2.StylePriority.UseTextAlignment = false;
            this.pageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfo2.TextFormatString = "Printed on {0:yyyy-MM-dd h:mm tt}";
            // 
            // label4
            // 
            this.label4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?FooterSignature"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?FooterSignature")});
            this.label4.Font = new DevExpress.Drawing.DXFont("Arial", 7F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.label4.Name = "FooterSignature";
            this.label4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label4.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.label4.StylePriority.UseBackColor = false;
            this.label4.StylePriority.UseFont = false;
            this.label4.StylePriority.UseForeColor = false;
            this.label4.StylePriority.UseTextAlignment = false;
            this.label4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // parameter4
            // 
            this.parameter4.Description = "PatientIdentifierName";
            this.parameter4.Name = "PatientIdentifierName";
            // 
            // parameter2
            // 
            this.parameter2.Description = "PinnedParameters";
            this.parameter2.Name = "PinnedParameters";
            // 
            // parameter3
            // 
            this.parameter3.Description = "PinnedPanels";
            this.parameter3.Name = "PinnedPanels";
            // 
            // groupHeaderBand1
            // 
            this.groupHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label17,
            this.richText4,
            this.barCode,
            this.label3,
            this.label1,
            this.label2,
            this.table3});
            this.groupHeaderBand1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("PatientIdentifier", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand1.HeightF = 152.0834F;
            this.groupHeaderBand1.Name = "GroupHeader2";
            this.groupHeaderBand1.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.groupHeaderBand1.RepeatEveryPage = true;
            // 
            // label17
            // 
            this.label17.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?LocationName"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?LocationHeaderParameter1")});
            this.label17.Font = new DevExpress.Drawing.DXFont("Arial", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label17.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 37.04165F);
            this.label17.Multiline = true;
            this.label17.Name = "xrLabel30";
            this.label17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label17.SizeF = new System.Drawing.SizeF(347.3056F, 23F);
            this.label17.StylePriority.UseFont = false;
            this.label17.Text = "xrLabel30";
            // 
            // richText4
            // 
            this.richText4.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.richText4.LocationFloat = new DevExpress.Utils.PointFloat(414.2915F, 120.7778F);
            this.richText4.Name = "xrRichText1";
            this.richText4.SerializableRtfString = resources.GetString("xrRichText1.SerializableRtfString");
            this.richText4.SizeF = new System.Drawing.SizeF(382.7082F, 16.04169F);
            this.richText4.StylePriority.UseBorderColor = false;
            this.richText4.StylePriority.UseFont = false;
            // 
            // barCode
            // 
            this.barCode.AutoModule = true;
            this.barCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?PatientIdentifierWithPrefix")});
            this.barCode.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.barCode.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.barCode.Name = "xrBarCode2";
            this.barCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            this.barCode.SizeF = new System.Drawing.SizeF(163.5333F, 65.24998F);
            this.barCode.StylePriority.UseFont = false;
            this.barCode.StylePriority.UseTextAlignment = false;
            this.barCode.Symbology = code128Generator1;
            this.barCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // table3
            // 
            this.table3.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.table3.Name = "xrTable7";
            this.table3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row3,
            this.row4,
            this.row5});
            this.table3.SizeF = new System.Drawing.SizeF(313.5417F, 41.31947F);
            // 
            // row3
            // 
            this.row3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell9,
            this.cell10,
            this.cell11});
            this.row3.Name = "xrTableRow25";
            this.row3.Weight = 0.5416666030883789D;
            // 
            // cell9
            // 
            this.cell9.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell9.Name = "xrTableCell73";
            this.cell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell9.StylePriority.UseFont = false;
            this.cell9.StylePriority.UsePadding = false;
            this.cell9.StylePriority.UseTextAlignment = false;
            this.cell9.Text = "Patient Id";
            this.cell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell9.Weight = 1D;
            // 
            // cell10
            // 
            this.cell10.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell10.Name = "xrTableCell76";
            this.cell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell10.StylePriority.UseFont = false;
            this.cell10.StylePriority.UsePadding = false;
            this.cell10.StylePriority.UseTextAlignment = false;
            this.cell10.Text = "Invoice Id";
            this.cell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cell10.Weight = 1D;
            // 
            // cell11
            // 
            this.cell11.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell11.Name = "xrTableCell91";
            this.cell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell11.StylePriority.UseFont = false;
            this.cell11.StylePriority.UsePadding = false;
            this.cell11.StylePriority.UseTextAlignment = false;
            this.cell11.Text = "PO Number";
            this.cell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell11.Weight = 1D;
            // 
            // row4
            // 
            this.row4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell12,
            this.cell13,
            this.cell14});
            this.row4.Name = "xrTableRow26";
            this.row4.Weight = 0.6805554580688475D;
            // 
            // cell12
            // 
            this.cell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?PatientIdentifierName")});
            this.cell12.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.cell12.Name = "xrTableCell78";
            this.cell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell12.StylePriority.UseFont = false;
            this.cell12.StylePriority.UsePadding = false;
            this.cell12.StylePriority.UseTextAlignment = false;
            this.cell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.cell12.Weight = 1D;
            // 
            // cell13
            // 
            this.cell13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?InvoiceRefKey")});
            this.cell13.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.cell13.Name = "xrTableCell80";
            this.cell13.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell13.StylePriority.UseFont = false;
            this.cell13.StylePriority.UsePadding = false;
            this.cell13.StylePriority.UseTextAlignment = false;
            this.cell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cell13.Weight = 1D;
            // 
            // cell14
            // 
            this.cell14.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?PatientIdentifierWithPrefix")});
            this.cell14.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.cell14.Name = "xrTableCell86";
            this.cell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell14.StylePriority.UseFont = false;
            this.cell14.StylePriority.UsePadding = false;
            this.cell14.StylePriority.UseTextAlignment = false;
            this.cell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.cell14.Weight = 1D;
            this.cell14.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.HandlePrintOnPage);
            // 
            // row5
            // 
            this.row5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell15});
            this.row5.Name = "xrTableRow27";
            this.row5.Weight = 0.4305562591552736D;
            // 
            // cell15
            // 
            this.cell15.Font = new DevExpress.Drawing.DXFont("Arial", 5F);
            this.cell15.Name = "xrTableCell183";
            this.cell15.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell15.StylePriority.UseFont = false;
            this.cell15.StylePriority.UsePadding = false;
            this.cell15.StylePriority.UseTextAlignment = false;
            this.cell15.Text = "This number can be found at the top of Page 1 of your Brilelio Labs invoice.";
            this.cell15.Weight = 3D;
            // 
            // label5
            // 
            this.label5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?LocationHeaderParameter")});
            this.label5.Font = new DevExpress.Drawing.DXFont("Arial", 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.label5.LocationFloat = new DevExpress.Utils.PointFloat(30.25186F, 35.66666F);
            this.label5.Name = "xrLabel23";
            this.label5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label5.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.label5.StylePriority.UseFont = false;
            // 
            // label6
            // 
            this.label6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?LocationHeaderParameter2")});
            this.label6.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.label6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 16.66666F);
            this.label6.Name = "xrLabel24";
            this.label6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label6.SizeF = new System.Drawing.SizeF(796.9998F, 15.69444F);
            this.label6.StylePriority.UseFont = false;
            this.label6.Text = "xrLabel24";
            // 
            // detailReportBand1
            // 
            this.detailReportBand1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand2,
            this.detailReportBand2,
            this.groupHeaderBand3,
            this.groupFooterBand1,
            this.groupHeaderBand4,
            this.groupHeaderBand5,
            this.groupFooterBand3});
            this.detailReportBand1.DataMember = "Invoice";
            this.detailReportBand1.DataSource = this.objectDataSource;
            this.detailReportBand1.Level = 0;
            this.detailReportBand1.Name = "GroupHeader1";
            // 
            // detailBand2
            // 
            this.detailBand2.HeightF = 0F;
            this.detailBand2.Name = "Detail1";
            // 
            // detailReportBand2
            // 
            this.detailReportBand2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand3});
            this.detailReportBand2.DataMember = "Invoice.LineItems";
            this.detailReportBand2.DataSource = this.objectDataSource;
            this.detailReportBand2.Level = 0;
            this.detailReportBand2.Name = "GroupHeader3";
            this.detailReportBand2.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPrintCounter);
            // 
            // detailBand3
            // 
            this.detailBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table6});
            this.detailBand3.HeightF = 26.00002F;
            this.detailBand3.Name = "Detail3";
            this.detailBand3.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("IsCovered", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("PrintedOrder", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.detailBand3.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPrintCounter);
            // 
            // table6
            // 
            this.table6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.table6.Name = "xrTable9";
            this.table6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row12});
            this.table6.SizeF = new System.Drawing.SizeF(796.9997F, 26.00002F);
            // 
            // row12
            // 
            this.row12.BackColor = System.Drawing.Color.Transparent;
            this.row12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell28,
            this.cell29,
            this.cell30,
            this.cell31,
            this.cell32,
            this.cell33});
            this.row12.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.row12.Name = "xrTableRow31";
            this.row12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.row12.StylePriority.UseBackColor = false;
            this.row12.StylePriority.UseFont = false;
            this.row12.StylePriority.UsePadding = false;
            this.row12.StylePriority.UseTextAlignment = false;
            this.row12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.row12.Weight = 1.0400009155273438D;
            // 
            // cell28
            // 
            this.cell28.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label8,
            this.label9});
            this.cell28.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.cell28.Multiline = true;
            this.cell28.Name = "xrTableCell104";
            this.cell28.StylePriority.UseFont = false;
            this.cell28.Weight = 1D;
            this.cell28.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelWhenMultiplePages);
            // 
            // label8
            // 
            this.label8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Account")});
            this.label8.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.label8.Name = "xrLabel27";
            this.label8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label8.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.label8.StylePriority.UseFont = false;
            // 
            // label9
            // 
            this.label9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?InstrumentName")});
            this.label9.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.label9.Name = "xrLabel1";
            this.label9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label9.SizeF = new System.Drawing.SizeF(138.8447F, 18F);
            this.label9.StylePriority.UseFont = false;
            // 
            // cell29
            // 
            this.cell29.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Description")});
            this.cell29.Name = "xrTableCell132";
            this.cell29.StylePriority.UseTextAlignment = false;
            this.cell29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cell29.Weight = 0.7402228369731332D;
            // 
            // cell30
            // 
            this.cell30.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Comment")});
            this.cell30.Name = "xrTableCell133";
            this.cell30.Weight = 1.8234014412878374D;
            // 
            // cell31
            // 
            this.cell31.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cell31.Name = "xrTableCell138";
            this.cell31.StylePriority.UseTextAlignment = false;
            this.cell31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cell31.Weight = 0.5715557303222443D;
            // 
            // cell32
            // 
            this.cell32.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Quantity")});
            this.cell32.Name = "xrTableCell185";
            this.cell32.StylePriority.UseTextAlignment = false;
            this.cell32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cell32.TextFormatString = "{0:N2}";
            this.cell32.Weight = 0.7267501070604448D;
            // 
            // cell33
            // 
            this.cell33.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Amount")});
            this.cell33.Name = "xrTableCell186";
            this.cell33.StylePriority.UseTextAlignment = false;
            this.cell33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cell33.TextFormatString = "{0:N2}";
            this.cell33.Weight = 0.8782927213294732D;
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Billing.InvoiceViewModel);
            this.objectDataSource.Name = "objectDataSource1";
            // 
            // groupHeaderBand3
            // 
            this.groupHeaderBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label15,
            this.label10,
            this.label5,
            this.table4});
            this.groupHeaderBand3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("PatientIdentifier", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand3.HeightF = 161.8055F;
            this.groupHeaderBand3.Level = 2;
            this.groupHeaderBand3.Name = "GroupHeader4";
            this.groupHeaderBand3.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBand3,
            this.subBand4,
            this.subBand5,
            this.subBand1});
            // 
            // label15
            // 
            this.label15.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?PatientName.")});
            this.label15.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.label15.LocationFloat = new DevExpress.Utils.PointFloat(30.25186F, 58.66668F);
            this.label15.Name = "patientNameLabelPatient";
            this.label15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label15.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.label15.StylePriority.UseFont = false;
            this.label15.StylePriority.UseTextAlignment = false;
            this.label15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?[Account.MailName.]")});
            this.label10.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.label10.LocationFloat = new DevExpress.Utils.PointFloat(30.25186F, 81.66666F);
            this.label10.Name = "patientNameLabel22Patient";
            this.label10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label10.SizeF = new System.Drawing.SizeF(316.3195F, 70.13884F);
            this.label10.StylePriority.UseFont = false;
            // 
            // table4
            // 
            this.table4.BorderColor = System.Drawing.Color.Silver;
            this.table4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.table4.BorderWidth = 0.5F;
            this.table4.LocationFloat = new DevExpress.Utils.PointFloat(431.5084F, 0F);
            this.table4.Name = "xrTable2";
            this.table4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row6,
            this.row7,
            this.row9,
            this.row10,
            this.row11});
            this.table4.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.table4.StylePriority.UseBorderColor = false;
            this.table4.StylePriority.UseBorders = false;
            this.table4.StylePriority.UseBorderWidth = false;
            // 
            // row6
            // 
            this.row6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell16});
            this.row6.Name = "xrTableRow9";
            this.row6.Weight = 0.6575344218122801D;
            // 
            // cell16
            // 
            this.cell16.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.cell16.Name = "xrTableCell49";
            this.cell16.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell16.StylePriority.UseFont = false;
            this.cell16.StylePriority.UsePadding = false;
            this.cell16.StylePriority.UseTextAlignment = false;
            this.cell16.Text = "Patient Identifier";
            this.cell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell16.Weight = 2D;
            // 
            // row7
            // 
            this.row7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell17});
            this.row7.Name = "xrTableRow11";
            this.row7.Weight = 1.4273971266929495D;
            // 
            // cell17
            // 
            this.cell17.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table5});
            this.cell17.Name = "xrTableCell50";
            this.cell17.Weight = 2D;
            // 
            // table5
            // 
            this.table5.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.table5.Name = "xrTable5";
            this.table5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row8});
            this.table5.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // row8
            // 
            this.row8.BorderColor = System.Drawing.Color.Transparent;
            this.row8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell18,
            this.cell19,
            this.cell20,
            this.cell21});
            this.row8.Name = "xrTableRow23";
            this.row8.StylePriority.UseBorderColor = false;
            this.row8.Weight = 1.546666023763119D;
            // 
            // cell18
            // 
            this.cell18.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox1,
            this.shape2});
            this.cell18.Name = "xrTableCell65";
            this.cell18.Weight = 1D;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox6.ImageSource"));
            this.pictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.pictureBox1.Name = "xrPictureBox6";
            this.pictureBox1.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape2
            // 
            this.shape2.BorderWidth = 1F;
            this.shape2.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.shape2.Name = "xrShape7";
            this.shape2.Shape = shapeRectangle1;
            this.shape2.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape2.StylePriority.UseBorderWidth = false;
            // 
            // cell19
            // 
            this.cell19.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox2,
            this.shape1});
            this.cell19.Name = "xrTableCell74";
            this.cell19.Weight = 1D;
            // 
            // pictureBox2
            // 
            this.pictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox7.ImageSource"));
            this.pictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 5.333324F);
            this.pictureBox2.Name = "xrPictureBox7";
            this.pictureBox2.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape1
            // 
            this.shape1.BorderWidth = 1F;
            this.shape1.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.shape1.Name = "xrShape8";
            this.shape1.Shape = shapeRectangle2;
            this.shape1.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape1.StylePriority.UseBorderWidth = false;
            // 
            // cell20
            // 
            this.cell20.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox3,
            this.shape3});
            this.cell20.Name = "xrTableCell75";
            this.cell20.Weight = 1D;
            // 
            // pictureBox3
            // 
            this.pictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
            this.pictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(10.44067F, 5.333324F);
            this.pictureBox3.Name = "xrPictureBox2";
            this.pictureBox3.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape3
            // 
            this.shape3.BorderWidth = 1F;
            this.shape3.LocationFloat = new DevExpress.Utils.PointFloat(63.65155F, 11.99999F);
            this.shape3.Name = "xrShape13";
            this.shape3.Shape = shapeRectangle3;
            this.shape3.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape3.StylePriority.UseBorderWidth = false;
            // 
            // cell21
            // 
            this.cell21.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureBox4,
            this.shape4});
            this.cell21.Name = "xrTableCell87";
            this.cell21.Weight = 0.9852605256781558D;
            // 
            // pictureBox4
            // 
            this.pictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox3.ImageSource"));
            this.pictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 5.333324F);
            this.pictureBox4.Name = "xrPictureBox3";
            this.pictureBox4.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.pictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape4
            // 
            this.shape4.BorderWidth = 1F;
            this.shape4.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.shape4.Name = "xrShape17";
            this.shape4.Shape = shapeRectangle4;
            this.shape4.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape4.StylePriority.UseBorderWidth = false;
            // 
            // row9
            // 
            this.row9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell22,
            this.cell23});
            this.row9.Name = "xrTableRow30";
            this.row9.Weight = 0.9493143069913844D;
            // 
            // cell22
            // 
            this.cell22.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell22.Name = "xrTableCell103";
            this.cell22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cell22.StylePriority.UseFont = false;
            this.cell22.StylePriority.UsePadding = false;
            this.cell22.Text = "Name";
            this.cell22.Weight = 1D;
            // 
            // cell23
            // 
            this.cell23.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell23.Name = "xrTableCell105";
            this.cell23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cell23.StylePriority.UseFont = false;
            this.cell23.StylePriority.UsePadding = false;
            this.cell23.Text = "Po Box";
            this.cell23.Weight = 1D;
            // 
            // row10
            // 
            this.row10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell24,
            this.cell25});
            this.row10.Name = "xrTableRow32";
            this.row10.Weight = 0.9771696386933757D;
            // 
            // cell24
            // 
            this.cell24.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell24.Name = "xrTableCell108";
            this.cell24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cell24.StylePriority.UseFont = false;
            this.cell24.StylePriority.UsePadding = false;
            this.cell24.Text = "Po Cad";
            this.cell24.Weight = 1D;
            // 
            // cell25
            // 
            this.cell25.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell25.Name = "xrTableCell110";
            this.cell25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cell25.StylePriority.UseFont = false;
            this.cell25.StylePriority.UsePadding = false;
            this.cell25.Text = "Tariff Category";
            this.cell25.Weight = 1D;
            // 
            // row11
            // 
            this.row11.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell26,
            this.cell27});
            this.row11.Name = "xrTableRow33";
            this.row11.Weight = 0.9885845058100102D;
            // 
            // cell26
            // 
            this.cell26.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell26.Name = "xrTableCell117";
            this.cell26.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.cell26.StylePriority.UseFont = false;
            this.cell26.StylePriority.UsePadding = false;
            this.cell26.StylePriority.UseTextAlignment = false;
            this.cell26.Text = "Date";
            this.cell26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.cell26.Weight = 1D;
            // 
            // cell27
            // 
            this.cell27.Name = "xrTableCell118";
            this.cell27.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell27.StylePriority.UsePadding = false;
            this.cell27.Weight = 1D;
            // 
            // subBand3
            // 
            this.subBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richText1});
            this.subBand3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?PreviewMode")});
            this.subBand3.HeightF = 360.4167F;
            this.subBand3.Name = "SubBand3";
            this.subBand3.Visible = false;
            // 
            // richText1
            // 
            this.richText1.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.richText1.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 0F);
            this.richText1.Name = "xrRichText2";
            this.richText1.SerializableRtfString = resources.GetString("xrRichText2.SerializableRtfString");
            this.richText1.SizeF = new System.Drawing.SizeF(770.9916F, 350.4167F);
            // 
            // subBand4
            // 
            this.subBand4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richText2});
            this.subBand4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?PreviewMode")});
            this.subBand4.HeightF = 378.125F;
            this.subBand4.Name = "SubBand4";
            this.subBand4.Visible = false;
            // 
            // richText2
            // 
            this.richText2.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.richText2.LocationFloat = new DevExpress.Utils.PointFloat(13.00422F, 0F);
            this.richText2.Name = "xrRichText3";
            this.richText2.SerializableRtfString = resources.GetString("xrRichText3.SerializableRtfString");
            this.richText2.SizeF = new System.Drawing.SizeF(770.9916F, 378.125F);
            // 
            // subBand5
            // 
            this.subBand5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richText3});
            this.subBand5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?PreviewMode")});
            this.subBand5.HeightF = 385.4167F;
            this.subBand5.Name = "SubBand5";
            this.subBand5.Visible = false;
            // 
            // richText3
            // 
            this.richText3.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.richText3.LocationFloat = new DevExpress.Utils.PointFloat(13.00418F, 0F);
            this.richText3.Name = "xrRichText4";
            this.richText3.SerializableRtfString = resources.GetString("xrRichText4.SerializableRtfString");
            this.richText3.SizeF = new System.Drawing.SizeF(770.9916F, 378.125F);
            // 
            // subBand1
            // 
            this.subBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label6,
            this.label16});
            this.subBand1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?PreviewMode")});
            this.subBand1.HeightF = 32.3611F;
            this.subBand1.Name = "SubBand6";
            // 
            // label16
            // 
            this.label16.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label16.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.label16.Name = "xrLabel11";
            this.label16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label16.SizeF = new System.Drawing.SizeF(99.99998F, 16.66667F);
            this.label16.StylePriority.UseFont = false;
            this.label16.Text = "NOT FOR USE";
            // 
            // groupFooterBand1
            // 
            this.groupFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label13,
            this.label7});
            this.groupFooterBand1.HeightF = 23.00001F;
            this.groupFooterBand1.Name = "GroupFooter3";
            // 
            // label13
            // 
            this.label13.AutoWidth = true;
            this.label13.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label13.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.label13.Name = "xrLabel16";
            this.label13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label13.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.label13.StylePriority.UseFont = false;
            this.label13.StylePriority.UseTextAlignment = false;
            this.label13.Text = "Balance:";
            this.label13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Amount")});
            this.label7.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label7.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.label7.Name = "xrLabel26";
            this.label7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label7.SizeF = new System.Drawing.SizeF(54.32391F, 23F);
            this.label7.StylePriority.UseFont = false;
            this.label7.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.label7.Summary = xrSummary1;
            this.label7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.label7.TextFormatString = "{0:N2}";
            // 
            // groupHeaderBand4
            // 
            this.groupHeaderBand4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table7});
            this.groupHeaderBand4.HeightF = 38.3796F;
            this.groupHeaderBand4.Level = 1;
            this.groupHeaderBand4.Name = "GroupHeader5";
            this.groupHeaderBand4.RepeatEveryPage = true;
            // 
            // table7
            // 
            this.table7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.table7.Name = "xrTable10";
            this.table7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row13});
            this.table7.SizeF = new System.Drawing.SizeF(797.0001F, 38.3796F);
            // 
            // row13
            // 
            this.row13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.row13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell34,
            this.cell35,
            this.cell36,
            this.cell37,
            this.cell38,
            this.cell39});
            this.row13.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.row13.Name = "xrTableRow35";
            this.row13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.row13.StylePriority.UseBackColor = false;
            this.row13.StylePriority.UseFont = false;
            this.row13.StylePriority.UsePadding = false;
            this.row13.StylePriority.UseTextAlignment = false;
            this.row13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.row13.Weight = 1.5351841735839842D;
            // 
            // cell34
            // 
            this.cell34.BackColor = System.Drawing.Color.Transparent;
            this.cell34.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell34.Multiline = true;
            this.cell34.Name = "xrTableCell124";
            this.cell34.StylePriority.UseBackColor = false;
            this.cell34.StylePriority.UseBorders = false;
            this.cell34.Text = "Description";
            this.cell34.Weight = 1D;
            // 
            // cell35
            // 
            this.cell35.BackColor = System.Drawing.Color.Transparent;
            this.cell35.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell35.Name = "xrTableCell126";
            this.cell35.StylePriority.UseBackColor = false;
            this.cell35.StylePriority.UseBorders = false;
            this.cell35.StylePriority.UseTextAlignment = false;
            this.cell35.Text = "Comment";
            this.cell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cell35.Weight = 0.7402228369731332D;
            // 
            // cell36
            // 
            this.cell36.BackColor = System.Drawing.Color.Transparent;
            this.cell36.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell36.Name = "xrTableCell127";
            this.cell36.StylePriority.UseBackColor = false;
            this.cell36.StylePriority.UseBorders = false;
            this.cell36.Text = "Ref No.";
            this.cell36.Weight = 1.8234014412878374D;
            // 
            // cell37
            // 
            this.cell37.BackColor = System.Drawing.Color.Transparent;
            this.cell37.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell37.Name = "xrTableCell128";
            this.cell37.StylePriority.UseBackColor = false;
            this.cell37.StylePriority.UseBorders = false;
            this.cell37.StylePriority.UseTextAlignment = false;
            this.cell37.Text = "Quantity";
            this.cell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.cell37.Weight = 0.5715557303222443D;
            // 
            // cell38
            // 
            this.cell38.BackColor = System.Drawing.Color.Transparent;
            this.cell38.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell38.Name = "xrTableCell125";
            this.cell38.StylePriority.UseBackColor = false;
            this.cell38.StylePriority.UseBorders = false;
            this.cell38.StylePriority.UseTextAlignment = false;
            this.cell38.Text = "Price";
            this.cell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cell38.Weight = 0.7267501070604448D;
            // 
            // cell39
            // 
            this.cell39.BackColor = System.Drawing.Color.Transparent;
            this.cell39.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell39.Name = "xrTableCell119";
            this.cell39.StylePriority.UseBackColor = false;
            this.cell39.StylePriority.UseBorders = false;
            this.cell39.StylePriority.UseTextAlignment = false;
            this.cell39.Text = "Balance";
            this.cell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cell39.Weight = 0.8782927213294732D;
            // 
            // groupHeaderBand5
            // 
            this.groupHeaderBand5.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("PatientIdentifier", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand5.HeightF = 0F;
            this.groupHeaderBand5.Name = "GroupHeader6";
            // 
            // groupFooterBand3
            // 
            this.groupFooterBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label14,
            this.label12});
            this.groupFooterBand3.HeightF = 25F;
            this.groupFooterBand3.Level = 1;
            this.groupFooterBand3.Name = "GroupFooter4";
            // 
            // label14
            // 
            this.label14.AutoWidth = true;
            this.label14.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label14.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.label14.Name = "PriorAmountBalanceDue";
            this.label14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label14.SizeF = new System.Drawing.SizeF(603.2894F, 22.99999F);
            this.label14.StylePriority.UseFont = false;
            this.label14.StylePriority.UseTextAlignment = false;
            this.label14.Text = "Total for this invoice:";
            this.label14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Amount")});
            this.label12.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label12.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.label12.Name = "patientNameLabel29";
            this.label12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label12.SizeF = new System.Drawing.SizeF(54.32422F, 23F);
            this.label12.StylePriority.UseFont = false;
            this.label12.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.label12.Summary = xrSummary2;
            this.label12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.label12.TextFormatString = "{0:N2}";
            // 
            // detailReportBand3
            // 
            this.detailReportBand3.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand4,
            this.groupHeaderBand2});
            this.detailReportBand3.DataMember = "Invoice.LineItems";
            this.detailReportBand3.DataSource = this.objectDataSource;
            this.detailReportBand3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "")});
            this.detailReportBand3.Level = 1;
            this.detailReportBand3.Name = "GroupHeader7";
            // 
            // detailBand4
            // 
            this.detailBand4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table1});
            this.detailBand4.HeightF = 25F;
            this.detailBand4.Name = "Detail2";
            this.detailBand4.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.subBand2});
            // 
            // table1
            // 
            this.table1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.table1.Name = "xrTable11";
            this.table1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row1});
            this.table1.SizeF = new System.Drawing.SizeF(797F, 25F);
            // 
            // row1
            // 
            this.row1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell1,
            this.cell2,
            this.cell3,
            this.cell4});
            this.row1.Name = "xrTableRow38";
            this.row1.Weight = 11.5D;
            // 
            // cell1
            // 
            this.cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cell1.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.cell1.Name = "xrTableCell155";
            this.cell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell1.StylePriority.UseFont = false;
            this.cell1.StylePriority.UsePadding = false;
            this.cell1.StylePriority.UseTextAlignment = false;
            this.cell1.Text = "xrTableCell155";
            this.cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell1.Weight = 0.2518891687657431D;
            // 
            // cell2
            // 
            this.cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cell2.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.cell2.Name = "xrTableCell156";
            this.cell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell2.StylePriority.UseFont = false;
            this.cell2.StylePriority.UsePadding = false;
            this.cell2.StylePriority.UseTextAlignment = false;
            this.cell2.Text = "xrTableCell156";
            this.cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell2.Weight = 0.2518891687657431D;
            // 
            // cell3
            // 
            this.cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?PatientIdentifierWithPrefix")});
            this.cell3.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.cell3.Name = "xrTableCell157";
            this.cell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell3.StylePriority.UseFont = false;
            this.cell3.StylePriority.UsePadding = false;
            this.cell3.StylePriority.UseTextAlignment = false;
            this.cell3.Text = "xrTableCell157";
            this.cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell3.Weight = 0.2518891687657431D;
            // 
            // cell4
            // 
            this.cell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.cell4.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.cell4.Name = "xrTableCell158";
            this.cell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell4.StylePriority.UseFont = false;
            this.cell4.StylePriority.UsePadding = false;
            this.cell4.StylePriority.UseTextAlignment = false;
            this.cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cell4.TextFormatString = "{0:N2}";
            this.cell4.Weight = 0.2518891687657431D;
            // 
            // subBand2
            // 
            this.subBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richText5});
            this.subBand2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "")});
            this.subBand2.HeightF = 23F;
            this.subBand2.Name = "SubBand1";
            // 
            // richText5
            // 
            this.richText5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "", "")});
            this.richText5.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.richText5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.richText5.Name = "xrRichText6";
            this.richText5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.richText5.SerializableRtfString = resources.GetString("xrRichText6.SerializableRtfString");
            this.richText5.SizeF = new System.Drawing.SizeF(797.0001F, 23F);
            // 
            // groupHeaderBand2
            // 
            this.groupHeaderBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table2});
            this.groupHeaderBand2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("PayingPatientIdentifier", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand2.HeightF = 50F;
            this.groupHeaderBand2.Name = "GroupHeader8";
            this.groupHeaderBand2.RepeatEveryPage = true;
            // 
            // table2
            // 
            this.table2.BackColor = System.Drawing.Color.Gainsboro;
            this.table2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.table2.Name = "xrTable12";
            this.table2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.row14,
            this.row2});
            this.table2.SizeF = new System.Drawing.SizeF(797F, 50F);
            this.table2.StylePriority.UseBackColor = false;
            // 
            // row14
            // 
            this.row14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell40});
            this.row14.Name = "xrTableRow39";
            this.row14.Weight = 11.5D;
            // 
            // cell40
            // 
            this.cell40.BackColor = System.Drawing.Color.Transparent;
            this.cell40.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell40.Name = "xrTableCell164";
            this.cell40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell40.StylePriority.UseBackColor = false;
            this.cell40.StylePriority.UseFont = false;
            this.cell40.StylePriority.UsePadding = false;
            this.cell40.StylePriority.UseTextAlignment = false;
            this.cell40.Text = "Paying Patient";
            this.cell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell40.Weight = 1.0075566750629723D;
            // 
            // row2
            // 
            this.row2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell5,
            this.cell6,
            this.cell7,
            this.cell8});
            this.row2.Name = "xrTableRow40";
            this.row2.Weight = 11.5D;
            // 
            // cell5
            // 
            this.cell5.BackColor = System.Drawing.Color.Transparent;
            this.cell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell5.Name = "xrTableCell165";
            this.cell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell5.StylePriority.UseBackColor = false;
            this.cell5.StylePriority.UseBorders = false;
            this.cell5.StylePriority.UseFont = false;
            this.cell5.StylePriority.UsePadding = false;
            this.cell5.StylePriority.UseTextAlignment = false;
            this.cell5.Text = "Supply type";
            this.cell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell5.Weight = 0.2518891687657431D;
            // 
            // cell6
            // 
            this.cell6.BackColor = System.Drawing.Color.Transparent;
            this.cell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell6.Name = "xrTableCell170";
            this.cell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell6.StylePriority.UseBackColor = false;
            this.cell6.StylePriority.UseBorders = false;
            this.cell6.StylePriority.UseFont = false;
            this.cell6.StylePriority.UsePadding = false;
            this.cell6.StylePriority.UseTextAlignment = false;
            this.cell6.Text = "Tariff";
            this.cell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell6.Weight = 0.2518891687657431D;
            // 
            // cell7
            // 
            this.cell7.BackColor = System.Drawing.Color.Transparent;
            this.cell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell7.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell7.Name = "xrTableCell171";
            this.cell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell7.StylePriority.UseBackColor = false;
            this.cell7.StylePriority.UseBorders = false;
            this.cell7.StylePriority.UseFont = false;
            this.cell7.StylePriority.UsePadding = false;
            this.cell7.StylePriority.UseTextAlignment = false;
            this.cell7.Text = "Mailname";
            this.cell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cell7.Weight = 0.2518891687657431D;
            // 
            // cell8
            // 
            this.cell8.BackColor = System.Drawing.Color.Transparent;
            this.cell8.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cell8.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell8.Name = "xrTableCell174";
            this.cell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cell8.StylePriority.UseBackColor = false;
            this.cell8.StylePriority.UseBorders = false;
            this.cell8.StylePriority.UseFont = false;
            this.cell8.StylePriority.UsePadding = false;
            this.cell8.StylePriority.UseTextAlignment = false;
            this.cell8.Text = "Balance";
            this.cell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cell8.Weight = 0.2518891687657431D;
            // 
            // groupFooterBand2
            // 
            this.groupFooterBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label11});
            this.groupFooterBand2.HeightF = 28.125F;
            this.groupFooterBand2.Name = "GroupFooter8";
            // 
            // label11
            // 
            this.label11.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label11.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.label11.Name = "patientNameLabel28";
            this.label11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label11.SizeF = new System.Drawing.SizeF(299.2498F, 23F);
            this.label11.StylePriority.UseFont = false;
            this.label11.StylePriority.UseTextAlignment = false;
            this.label11.Text = "BALANCE DUE ";
            this.label11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // parameter5
            // 
            this.parameter5.Name = "InvoiceRefKey";
            this.parameter5.Type = typeof(string);
            this.parameter5.ValueInfo = "";
            // 
            // parameter6
            // 
            this.parameter6.Name = "PatientIdentifierWithPrefix";
            // 
            // calculatedField
            // 
            this.calculatedField.DataMember = "Invoice";
            this.calculatedField.Expression = "First([Account.FirstName.])";
            this.calculatedField.Name = "FirstLastName";
            // 
            // parameter7
            // 
            this.parameter7.Description = "LocationHeaderParameter3";
            this.parameter7.Name = "LocationHeaderParameter3";
            // 
            // parameter8
            // 
            this.parameter8.Description = "LocationAdrressParameter3";
            this.parameter8.Name = "LocationAdrressParameter3";
            // 
            // parameter9
            // 
            this.parameter9.Description = "LocationAdrressParameter2";
            this.parameter9.Name = "LocationAdrressParameter2";
            // 
            // parameter10
            // 
            this.parameter10.Description = "LocationAdrressParameter1";
            this.parameter10.Name = "LocationAdrressParameter1";
            // 
            // parameter11
            // 
            this.parameter11.Description = "ReprintParameter";
            this.parameter11.Name = "ReprintParameter";
            this.parameter11.ValueInfo = "False";
            this.parameter11.Visible = false;
            // 
            // InvoicePatientPendingFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand1,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderBand1,
            this.detailReportBand1,
            this.detailReportBand3,
            this.groupFooterBand2});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter1,
            this.parameter2,
            this.parameter3,
            this.parameter4,
            this.parameter5,
            this.parameter6,
            this.parameter7,
            this.parameter8,
            this.parameter9,
            this.parameter10,
            this.parameter11});
            this.SnapGridSize = 6F;
            this.Version = "18.2";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.HandleBeforePrintEmpty);
            this.AfterPrint += new System.EventHandler(this.HandleEventNoop);
            ((System.ComponentModel.ISupportInitialize)(this.richText4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richText5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
