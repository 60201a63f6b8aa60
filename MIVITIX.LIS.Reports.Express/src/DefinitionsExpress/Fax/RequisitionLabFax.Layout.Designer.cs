namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    partial class RequisitionLabFax
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequisitionLabFax));
            detailBand = new DevExpress.XtraReports.UI.DetailBand();
            topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            summaryLabelTwo = new DevExpress.XtraReports.UI.XRLabel();
            summaryLabel = new DevExpress.XtraReports.UI.XRLabel();
            titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            pageLabel = new DevExpress.XtraReports.UI.XRLabel();
            parameterOne = new DevExpress.XtraReports.Parameters.Parameter();
            bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            pageInfoOne = new DevExpress.XtraReports.UI.XRPageInfo();
            pageInfoTwo = new DevExpress.XtraReports.UI.XRPageInfo();
            pageLabelThree = new DevExpress.XtraReports.UI.XRLabel();
            parameterFour = new DevExpress.XtraReports.Parameters.Parameter();
            groupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            barCode = new DevExpress.XtraReports.UI.XRBarCode();
            labelThree = new DevExpress.XtraReports.UI.XRLabel();
            labelFour = new DevExpress.XtraReports.UI.XRLabel();
            groupLabelOne = new DevExpress.XtraReports.UI.XRLabel();
            groupLabelTwo = new DevExpress.XtraReports.UI.XRLabel();
            groupLabelThree = new DevExpress.XtraReports.UI.XRLabel();
            groupLabelFour = new DevExpress.XtraReports.UI.XRLabel();
            secondGroupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            summaryTable = new DevExpress.XtraReports.UI.XRTable();
            summaryTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            summaryCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            summaryCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            summaryCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            panelOne = new DevExpress.XtraReports.UI.XRPanel();
            headerTable = new DevExpress.XtraReports.UI.XRTable();
            headerTableRowFour = new DevExpress.XtraReports.UI.XRTableRow();
            rowFourCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            headerTableRowOne = new DevExpress.XtraReports.UI.XRTableRow();
            headerCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            rowFourCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            rowFourCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            headerTableRowTwo = new DevExpress.XtraReports.UI.XRTableRow();
            headerCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            rowFourCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            headerCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            headerCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            headerTableRowThree = new DevExpress.XtraReports.UI.XRTableRow();
            rowThreeCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            rowFourCellFive = new DevExpress.XtraReports.UI.XRTableCell();
            rowThreeCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            rowThreeCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            rowFiveTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            rowFiveCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            rowFiveCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            rowFiveCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            rowFiveCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            rowSixTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            rowSixCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            rowSixCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            rowSevenTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            rowSevenCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            rowSevenCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            panelLabel = new DevExpress.XtraReports.UI.XRLabel();
            panelTwo = new DevExpress.XtraReports.UI.XRPanel();
            pictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            labelFive = new DevExpress.XtraReports.UI.XRLabel();
            labelSix = new DevExpress.XtraReports.UI.XRLabel();
            labelSeven = new DevExpress.XtraReports.UI.XRLabel();
            nestedTable = new DevExpress.XtraReports.UI.XRTable();
            nestedTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            nestedTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            panelThree = new DevExpress.XtraReports.UI.XRPanel();
            thirdTable = new DevExpress.XtraReports.UI.XRTable();
            thirdTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            thirdTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            panelLabelTwo = new DevExpress.XtraReports.UI.XRLabel();
            panelFour = new DevExpress.XtraReports.UI.XRPanel();
            fourthTable = new DevExpress.XtraReports.UI.XRTable();
            fourthTableRowOne = new DevExpress.XtraReports.UI.XRTableRow();
            fourthTableCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            fourthTableRowTwo = new DevExpress.XtraReports.UI.XRTableRow();
            fourthTableCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            labelOne = new DevExpress.XtraReports.UI.XRLabel();
            labelTwo = new DevExpress.XtraReports.UI.XRLabel();
            subreport = new DevExpress.XtraReports.UI.XRSubreport();
            detailReportBand = new DevExpress.XtraReports.UI.DetailReportBand();
            nestedDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            detailTable = new DevExpress.XtraReports.UI.XRTable();
            detailTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            detailCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            detailCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            detailCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            summaryCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            subBand = new DevExpress.XtraReports.UI.SubBand();
            richTextThree = new DevExpress.XtraReports.UI.XRRichText();
            richTextFour = new DevExpress.XtraReports.UI.XRRichText();
            groupHeaderBandTwo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            groupTable = new DevExpress.XtraReports.UI.XRTable();
            groupTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            groupCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            groupCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            groupCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            summaryCellFive = new DevExpress.XtraReports.UI.XRTableCell();
            objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            groupFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            footerTable = new DevExpress.XtraReports.UI.XRTable();
            footerTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            footerCellOne = new DevExpress.XtraReports.UI.XRTableCell();
            footerCellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            footerCellThree = new DevExpress.XtraReports.UI.XRTableCell();
            footerTableRowTwo = new DevExpress.XtraReports.UI.XRTableRow();
            footerCellFour = new DevExpress.XtraReports.UI.XRTableCell();
            richTextOne = new DevExpress.XtraReports.UI.XRRichText();
            richTextTwo = new DevExpress.XtraReports.UI.XRRichText();
            footerTableRowThree = new DevExpress.XtraReports.UI.XRTableRow();
            footerCellFive = new DevExpress.XtraReports.UI.XRTableCell();
            footerCellSix = new DevExpress.XtraReports.UI.XRTableCell();
            footerCellSeven = new DevExpress.XtraReports.UI.XRTableCell();
            parameterTwo = new DevExpress.XtraReports.Parameters.Parameter();
            parameterThree = new DevExpress.XtraReports.Parameters.Parameter();
            calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            parameterFive = new DevExpress.XtraReports.Parameters.Parameter();
            richTextFive = new DevExpress.XtraReports.UI.XRRichText();
            ((System.ComponentModel.ISupportInitialize)(summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nestedTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(thirdTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fourthTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(detailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(richTextThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(richTextFour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(footerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(richTextOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(richTextTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(richTextFive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            detailBand.HeightF = 0F;
            detailBand.Name = "Detail";
            detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            topMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { summaryLabelTwo, summaryLabel, titleLabel, pageLabel });
            topMarginBand.HeightF = 113.7917F;
            topMarginBand.Name = "TopMarginSigend";
            topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // summaryLabelTwo
            // 
            summaryLabelTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?ClientCompanyName") });
            summaryLabelTwo.Font = new DevExpress.Drawing.DXFont("Arial", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            summaryLabelTwo.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 31.60419F);
            summaryLabelTwo.Multiline = true;
            summaryLabelTwo.Name = "lblLabName";
            summaryLabelTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            summaryLabelTwo.SizeF = new System.Drawing.SizeF(530.6663F, 48.79166F);
            summaryLabelTwo.StylePriority.UseFont = false;
            summaryLabelTwo.StylePriority.UseTextAlignment = false;
            summaryLabelTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // summaryLabel
            // 
            summaryLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?ClientName"), new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?IsClientProgram") });
            summaryLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            summaryLabel.ForeColor = System.Drawing.Color.Black;
            summaryLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80.39586F);
            summaryLabel.Name = "xrLabel11";
            summaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            summaryLabel.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            summaryLabel.StylePriority.UseFont = false;
            summaryLabel.StylePriority.UseForeColor = false;
            summaryLabel.StylePriority.UseTextAlignment = false;
            summaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // titleLabel
            // 
            titleLabel.BorderWidth = 0F;
            titleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 20F, DevExpress.Drawing.DXFontStyle.Bold);
            titleLabel.ForeColor = System.Drawing.Color.Black;
            titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(542.4167F, 56.60419F);
            titleLabel.Name = "lbTitle";
            titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            titleLabel.SizeF = new System.Drawing.SizeF(253.5833F, 39F);
            titleLabel.StylePriority.UseBorderWidth = false;
            titleLabel.StylePriority.UseFont = false;
            titleLabel.StylePriority.UseForeColor = false;
            titleLabel.StylePriority.UseTextAlignment = false;
            titleLabel.Text = "Lab Identifying Label";
            titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // pageLabel
            // 
            pageLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?IsClientProgram") });
            pageLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            pageLabel.ForeColor = System.Drawing.Color.Black;
            pageLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95.64581F);
            pageLabel.Name = "lblGenerationDateLabel";
            pageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageLabel.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            pageLabel.StylePriority.UseFont = false;
            pageLabel.StylePriority.UseForeColor = false;
            pageLabel.StylePriority.UseTextAlignment = false;
            pageLabel.Text = "Generation Date:";
            pageLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // parameterOne
            // 
            parameterOne.Description = "Parameter1";
            parameterOne.Name = "Parameter1";
            // 
            // bottomMarginBand
            // 
            bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { pageInfoOne, pageInfoTwo, pageLabelThree });
            bottomMarginBand.HeightF = 81F;
            bottomMarginBand.Name = "BottomSigned";
            bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoOne
            // 
            pageInfoOne.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            pageInfoOne.LocationFloat = new DevExpress.Utils.PointFloat(526.6665F, 9.999974F);
            pageInfoOne.Name = "GeneratedPageInfo";
            pageInfoOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageInfoOne.SizeF = new System.Drawing.SizeF(269.3334F, 18F);
            pageInfoOne.StylePriority.UseFont = false;
            pageInfoOne.StylePriority.UseTextAlignment = false;
            pageInfoOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            pageInfoOne.TextFormatString = "Page {0} of {1}";
            // 
            // pageInfoTwo
            // 
            pageInfoTwo.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            pageInfoTwo.LocationFloat = new DevExpress.Utils.PointFloat(280.9848F, 9.999974F);
            pageInfoTwo.Name = "xrPageInfo1";
            pageInfoTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageInfoTwo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            pageInfoTwo.SizeF = new System.Drawing.SizeF(226.052F, 18F);
            pageInfoTwo.StylePriority.UseFont = false;
            pageInfoTwo.StylePriority.UseTextAlignment = false;
            pageInfoTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            pageInfoTwo.TextFormatString = "Page {0}";
            // 
            // pageLabelThree
            // 
            pageLabelThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?DateReported"), new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "?DateReported") });
            pageLabelThree.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            pageLabelThree.ForeColor = System.Drawing.Color.Navy;
            pageLabelThree.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            pageLabelThree.Name = "printedLbl";
            pageLabelThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageLabelThree.SizeF = new System.Drawing.SizeF(275.9478F, 18F);
            pageLabelThree.StylePriority.UseFont = false;
            pageLabelThree.StylePriority.UseForeColor = false;
            pageLabelThree.StylePriority.UseTextAlignment = false;
            pageLabelThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // parameterFour
            // 
            parameterFour.Description = "Parameter4";
            parameterFour.Name = "Parameter4";
            // 
            // groupHeaderBand
            // 
            groupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { barCode, labelThree, labelFour, groupLabelOne, groupLabelTwo, groupLabelThree, groupLabelFour });
            groupHeaderBand.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("LabOrderNumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            groupHeaderBand.HeightF = 114.4999F;
            groupHeaderBand.Level = 1;
            groupHeaderBand.Name = "RequisitionGroup";
            groupHeaderBand.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            groupHeaderBand.RepeatEveryPage = true;
            // 
            // barCode
            // 
            barCode.AutoModule = true;
            barCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LabOrderNumber]") });
            barCode.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            barCode.LocationFloat = new DevExpress.Utils.PointFloat(596.0003F, 0F);
            barCode.Name = "generalBarcode";
            barCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            barCode.SizeF = new System.Drawing.SizeF(199.9993F, 80.45829F);
            barCode.StylePriority.UseFont = false;
            barCode.StylePriority.UseTextAlignment = false;
            barCode.Symbology = code128Generator1;
            barCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // labelThree
            // 
            labelThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LastName]") });
            labelThree.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Italic);
            labelThree.LocationFloat = new DevExpress.Utils.PointFloat(671.6666F, 91.49995F);
            labelThree.Name = "lblLastName";
            labelThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelThree.SizeF = new System.Drawing.SizeF(124.3334F, 23F);
            labelThree.StylePriority.UseFont = false;
            labelThree.StylePriority.UseTextAlignment = false;
            labelThree.Text = "ClientLbl";
            labelThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // labelFour
            // 
            labelFour.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            labelFour.LocationFloat = new DevExpress.Utils.PointFloat(571.6665F, 91.49995F);
            labelFour.Name = "lblbGender";
            labelFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelFour.SizeF = new System.Drawing.SizeF(100F, 23F);
            labelFour.StylePriority.UseFont = false;
            labelFour.StylePriority.UseTextAlignment = false;
            labelFour.Text = "Gender :";
            labelFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // groupLabelOne
            // 
            groupLabelOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DOB]") });
            groupLabelOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            groupLabelOne.LocationFloat = new DevExpress.Utils.PointFloat(0F, 68.99995F);
            groupLabelOne.Name = "lblDOB";
            groupLabelOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupLabelOne.SizeF = new System.Drawing.SizeF(370.0556F, 23.00001F);
            groupLabelOne.StylePriority.UseFont = false;
            groupLabelOne.StylePriority.UseTextAlignment = false;
            groupLabelOne.Text = "lblPatientAlert";
            groupLabelOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // groupLabelTwo
            // 
            groupLabelTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TransportationOptions]") });
            groupLabelTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            groupLabelTwo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.99997F);
            groupLabelTwo.Name = "lblTransportationOptions";
            groupLabelTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupLabelTwo.SizeF = new System.Drawing.SizeF(370.0556F, 23F);
            groupLabelTwo.StylePriority.UseFont = false;
            groupLabelTwo.StylePriority.UseTextAlignment = false;
            groupLabelTwo.Text = "lblPatientAlert";
            groupLabelTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // groupLabelThree
            // 
            groupLabelThree.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            groupLabelThree.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            groupLabelThree.Name = "lblMissingItems";
            groupLabelThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupLabelThree.SizeF = new System.Drawing.SizeF(370.0556F, 23F);
            groupLabelThree.StylePriority.UseFont = false;
            groupLabelThree.StylePriority.UseTextAlignment = false;
            groupLabelThree.Text = "lblMissingItems";
            groupLabelThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // groupLabelFour
            // 
            groupLabelFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PatientAlert]") });
            groupLabelFour.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Italic);
            groupLabelFour.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            groupLabelFour.Name = "lblPatientAlert";
            groupLabelFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupLabelFour.SizeF = new System.Drawing.SizeF(370.0556F, 23F);
            groupLabelFour.StylePriority.UseFont = false;
            groupLabelFour.StylePriority.UseTextAlignment = false;
            groupLabelFour.Text = "lblPatientAlert";
            groupLabelFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // secondGroupHeaderBand
            // 
            secondGroupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { summaryTable, panelOne, panelLabel, panelTwo, panelThree, panelLabelTwo, panelFour, labelOne, labelTwo, subreport });
            secondGroupHeaderBand.HeightF = 318.1251F;
            secondGroupHeaderBand.Name = "HeaderInfoTable";
            // 
            // summaryTable
            // 
            summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 175F);
            summaryTable.Name = "OrganizationTable";
            summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { summaryTableRow });
            summaryTable.SizeF = new System.Drawing.SizeF(795.9995F, 52.50003F);
            // 
            // summaryTableRow
            // 
            summaryTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { summaryCellOne, summaryCellTwo, summaryCellThree });
            summaryTableRow.Name = "xrTableRow3";
            summaryTableRow.Weight = 2.100000866795067D;
            // 
            // summaryCellOne
            // 
            summaryCellOne.BackColor = System.Drawing.Color.Transparent;
            summaryCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            summaryCellOne.Multiline = true;
            summaryCellOne.Name = "xrTableCell2";
            summaryCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            summaryCellOne.StylePriority.UseBackColor = false;
            summaryCellOne.StylePriority.UseFont = false;
            summaryCellOne.StylePriority.UsePadding = false;
            summaryCellOne.StylePriority.UseTextAlignment = false;
            summaryCellOne.Text = "xrTableCell2";
            summaryCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            summaryCellOne.Weight = 1.0400045254968266D;
            // 
            // summaryCellTwo
            // 
            summaryCellTwo.BackColor = System.Drawing.Color.Transparent;
            summaryCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            summaryCellTwo.Multiline = true;
            summaryCellTwo.Name = "xrTableCell4";
            summaryCellTwo.StylePriority.UseBackColor = false;
            summaryCellTwo.StylePriority.UseFont = false;
            summaryCellTwo.StylePriority.UseTextAlignment = false;
            summaryCellTwo.Text = "xrTableCell4";
            summaryCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            summaryCellTwo.Weight = 0.8795935863082481D;
            // 
            // summaryCellThree
            // 
            summaryCellThree.BackColor = System.Drawing.Color.Transparent;
            summaryCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            summaryCellThree.Multiline = true;
            summaryCellThree.Name = "xrTableCell5";
            summaryCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            summaryCellThree.StylePriority.UseBackColor = false;
            summaryCellThree.StylePriority.UseFont = false;
            summaryCellThree.StylePriority.UsePadding = false;
            summaryCellThree.StylePriority.UseTextAlignment = false;
            summaryCellThree.Text = "xrTableCell5";
            summaryCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            summaryCellThree.Weight = 1.0804018881949249D;
            // 
            // panelOne
            // 
            panelOne.Borders = DevExpress.XtraPrinting.BorderSide.None;
            panelOne.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { headerTable });
            panelOne.KeepTogether = false;
            panelOne.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            panelOne.Name = "OrganizationPanel";
            panelOne.SizeF = new System.Drawing.SizeF(561.2499F, 173.9583F);
            panelOne.StylePriority.UseBorders = false;
            // 
            // headerTable
            // 
            headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            headerTable.Name = "ClientTable";
            headerTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { headerTableRowFour, headerTableRowOne, headerTableRowTwo, headerTableRowThree, rowFiveTableRow, rowSixTableRow, rowSevenTableRow });
            headerTable.SizeF = new System.Drawing.SizeF(561.2499F, 175F);
            headerTable.StylePriority.UsePadding = false;
            headerTable.StylePriority.UseTextAlignment = false;
            headerTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // headerTableRowFour
            // 
            headerTableRowFour.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { rowFourCellOne });
            headerTableRowFour.Name = "xrTableRow2";
            headerTableRowFour.Weight = 1D;
            // 
            // rowFourCellOne
            // 
            rowFourCellOne.BackColor = System.Drawing.Color.White;
            rowFourCellOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            rowFourCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            rowFourCellOne.Name = "xrTableCell6";
            rowFourCellOne.StylePriority.UseBackColor = false;
            rowFourCellOne.StylePriority.UseBorders = false;
            rowFourCellOne.StylePriority.UseFont = false;
            rowFourCellOne.StylePriority.UseTextAlignment = false;
            rowFourCellOne.Text = "-------------->: ";
            rowFourCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            rowFourCellOne.Weight = 5D;
            // 
            // headerTableRowOne
            // 
            headerTableRowOne.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { headerCellOne, rowFourCellTwo, rowFourCellThree });
            headerTableRowOne.Name = "xrTableRow56";
            headerTableRowOne.Weight = 1D;
            // 
            // headerCellOne
            // 
            headerCellOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Name]") });
            headerCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCellOne.Name = "xrTableCell44";
            headerCellOne.StylePriority.UseFont = false;
            headerCellOne.Text = "xrTableCell44";
            headerCellOne.Weight = 3D;
            // 
            // rowFourCellTwo
            // 
            rowFourCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            rowFourCellTwo.Name = "xrTableCell7";
            rowFourCellTwo.StylePriority.UseFont = false;
            rowFourCellTwo.Text = "ACNo: ";
            rowFourCellTwo.Weight = 0.5658541956406545D;
            // 
            // rowFourCellThree
            // 
            rowFourCellThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[AccessionNumber]") });
            rowFourCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            rowFourCellThree.Name = "xrTableCell55";
            rowFourCellThree.StylePriority.UseFont = false;
            rowFourCellThree.Weight = 1.4341458043593454D;
            // 
            // headerTableRowTwo
            // 
            headerTableRowTwo.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { headerCellTwo, rowFourCellFour, headerCellThree, headerCellFour });
            headerTableRowTwo.Name = "xrTableRow26";
            headerTableRowTwo.Weight = 1D;
            // 
            // headerCellTwo
            // 
            headerCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCellTwo.Name = "xrTableCell126";
            headerCellTwo.StylePriority.UseFont = false;
            headerCellTwo.Text = "PID :";
            headerCellTwo.Weight = 1.0512251593656823D;
            // 
            // rowFourCellFour
            // 
            rowFourCellFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PID]") });
            rowFourCellFour.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowFourCellFour.Name = "xrTableCell127";
            rowFourCellFour.StylePriority.UseFont = false;
            rowFourCellFour.Text = "xrTableCell127";
            rowFourCellFour.Weight = 1.9487748406343177D;
            // 
            // headerCellThree
            // 
            headerCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCellThree.Name = "xrTableCell132";
            headerCellThree.StylePriority.UseFont = false;
            headerCellThree.Text = "DOB: ";
            headerCellThree.Weight = 0.4730554466860921D;
            // 
            // headerCellFour
            // 
            headerCellFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DOB]") });
            headerCellFour.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCellFour.Name = "xrTableCell57";
            headerCellFour.StylePriority.UseFont = false;
            headerCellFour.Weight = 1.5269445533139079D;
            // 
            // headerTableRowThree
            // 
            headerTableRowThree.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { rowThreeCellOne, rowFourCellFive, rowThreeCellTwo, rowThreeCellThree });
            headerTableRowThree.Name = "headerTableRowThree";
            headerTableRowThree.Weight = 1D;
            // 
            // rowThreeCellOne
            // 
            rowThreeCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            rowThreeCellOne.Name = "rowThreeCellOne";
            rowThreeCellOne.StylePriority.UseFont = false;
            rowThreeCellOne.Text = "";
            rowThreeCellOne.Weight = 1.0512251593656823D;
            // 
            // rowFourCellFive
            // 
            rowFourCellFive.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            rowFourCellFive.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowFourCellFive.Name = "rowFourCellFive";
            rowFourCellFive.StylePriority.UseFont = false;
            rowFourCellFive.Text = "rowFourCellFive";
            rowFourCellFive.Weight = 1.4071081231050209D;
            // 
            // rowThreeCellTwo
            // 
            rowThreeCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            rowThreeCellTwo.Name = "rowThreeCellTwo";
            rowThreeCellTwo.StylePriority.UseFont = false;
            rowThreeCellTwo.Text = "";
            rowThreeCellTwo.Weight = 0.5416667175292968D;
            // 
            // rowThreeCellThree
            // 
            rowThreeCellThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            rowThreeCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowThreeCellThree.Name = "rowThreeCellThree";
            rowThreeCellThree.StylePriority.UseFont = false;
            rowThreeCellThree.Text = "rowThreeCellThree";
            rowThreeCellThree.Weight = 2D;
            // 
            // rowFiveTableRow
            // 
            rowFiveTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { rowFiveCellOne, rowFiveCellTwo, rowFiveCellThree, rowFiveCellFour });
            rowFiveTableRow.Name = "rowFiveTableRow";
            rowFiveTableRow.Weight = 1D;
            // 
            // rowFiveCellOne
            // 
            rowFiveCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            rowFiveCellOne.Name = "rowFiveCellOne";
            rowFiveCellOne.StylePriority.UseFont = false;
            rowFiveCellOne.Text = "";
            rowFiveCellOne.Weight = 1.0512251593656823D;
            // 
            // rowFiveCellTwo
            // 
            rowFiveCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            rowFiveCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowFiveCellTwo.Name = "rowFiveCellTwo";
            rowFiveCellTwo.StylePriority.UseFont = false;
            rowFiveCellTwo.Text = "rowFiveCellTwo";
            rowFiveCellTwo.Weight = 1.4071081231050209D;
            // 
            // rowFiveCellThree
            // 
            rowFiveCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            rowFiveCellThree.Name = "rowFiveCellThree";
            rowFiveCellThree.StylePriority.UseFont = false;
            rowFiveCellThree.Text = "";
            rowFiveCellThree.Weight = 0.5416667175292968D;
            // 
            // rowFiveCellFour
            // 
            rowFiveCellFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            rowFiveCellFour.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowFiveCellFour.Name = "rowFiveCellFour";
            rowFiveCellFour.StylePriority.UseFont = false;
            rowFiveCellFour.Text = "rowFiveCellFour";
            rowFiveCellFour.Weight = 2D;
            // 
            // rowSixTableRow
            // 
            rowSixTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { rowSixCellOne, rowSixCellTwo });
            rowSixTableRow.Name = "xrTableRow21";
            rowSixTableRow.Weight = 1D;
            // 
            // rowSixCellOne
            // 
            rowSixCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            rowSixCellOne.Name = "xrTableCell103";
            rowSixCellOne.StylePriority.UseFont = false;
            rowSixCellOne.Text = "Clinical Info: ";
            rowSixCellOne.Weight = 1.0512251593656823D;
            // 
            // rowSixCellTwo
            // 
            rowSixCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClinicalInfo]") });
            rowSixCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowSixCellTwo.Name = "xrTableCell108";
            rowSixCellTwo.StylePriority.UseFont = false;
            rowSixCellTwo.Weight = 3.9487748406343175D;
            // 
            // rowSevenTableRow
            // 
            rowSevenTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { rowSevenCellOne, rowSevenCellTwo });
            rowSevenTableRow.Name = "xrTableRow23";
            rowSevenTableRow.Weight = 1D;
            // 
            // rowSevenCellOne
            // 
            rowSevenCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            rowSevenCellOne.Name = "xrTableCell119";
            rowSevenCellOne.StylePriority.UseFont = false;
            rowSevenCellOne.Text = "PhysName:";
            rowSevenCellOne.Weight = 1.0512251593656823D;
            // 
            // rowSevenCellTwo
            // 
            rowSevenCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Physician]") });
            rowSevenCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            rowSevenCellTwo.Name = "xrTableCell120";
            rowSevenCellTwo.StylePriority.UseFont = false;
            rowSevenCellTwo.Text = "xrTableCell120";
            rowSevenCellTwo.Weight = 3.948774840634318D;
            // 
            // panelLabel
            // 
            panelLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            panelLabel.LocationFloat = new DevExpress.Utils.PointFloat(561.2499F, 0F);
            panelLabel.Name = "ClientLbl";
            panelLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            panelLabel.SizeF = new System.Drawing.SizeF(21.45837F, 175F);
            panelLabel.StylePriority.UseBorders = false;
            // 
            // panelTwo
            // 
            panelTwo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            panelTwo.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { pictureBox, labelFive, labelSix, labelSeven, nestedTable });
            panelTwo.KeepTogether = false;
            panelTwo.LocationFloat = new DevExpress.Utils.PointFloat(582.7083F, 0F);
            panelTwo.Name = "StickerPanel";
            panelTwo.SizeF = new System.Drawing.SizeF(213.2915F, 175F);
            panelTwo.StylePriority.UseBorders = false;
            // 
            // pictureBox
            // 
            pictureBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ImageUrl", "Iif(?ImagePath is null, '../../Images/DefaultLogo.jpg', ?ImagePath)") });
            pictureBox.LocationFloat = new DevExpress.Utils.PointFloat(20.29199F, 29.00003F);
            pictureBox.Name = "LogoImage";
            pictureBox.SizeF = new System.Drawing.SizeF(175F, 82F);
            pictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // labelFive
            // 
            labelFive.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            labelFive.LocationFloat = new DevExpress.Utils.PointFloat(0F, 111F);
            labelFive.Name = "SampleCompleteDateLbl";
            labelFive.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelFive.SizeF = new System.Drawing.SizeF(213.2917F, 18F);
            labelFive.StylePriority.UseFont = false;
            labelFive.StylePriority.UseTextAlignment = false;
            labelFive.Text = "Received Date Time";
            labelFive.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // labelSix
            // 
            labelSix.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            labelSix.LocationFloat = new DevExpress.Utils.PointFloat(0F, 129F);
            labelSix.Multiline = true;
            labelSix.Name = "OrganizationTotalLbl";
            labelSix.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelSix.SizeF = new System.Drawing.SizeF(213.2917F, 18F);
            labelSix.StylePriority.UseFont = false;
            labelSix.StylePriority.UseTextAlignment = false;
            labelSix.Text = "Sample total Here";
            labelSix.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // labelSeven
            // 
            labelSeven.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "true") });
            labelSeven.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            labelSeven.LocationFloat = new DevExpress.Utils.PointFloat(0F, 147F);
            labelSeven.Multiline = true;
            labelSeven.Name = "OrganizationLbl";
            labelSeven.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelSeven.SizeF = new System.Drawing.SizeF(213.2917F, 18F);
            labelSeven.StylePriority.UseFont = false;
            labelSeven.StylePriority.UseTextAlignment = false;
            labelSeven.Text = "OrganizationLbl";
            labelSeven.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // nestedTable
            // 
            nestedTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            nestedTable.Name = "LogoImageTable";
            nestedTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { nestedTableRow });
            nestedTable.SizeF = new System.Drawing.SizeF(213.2915F, 25F);
            // 
            // nestedTableRow
            // 
            nestedTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { nestedTableCell });
            nestedTableRow.Name = "xrTableRow1";
            nestedTableRow.Weight = 1D;
            // 
            // nestedTableCell
            // 
            nestedTableCell.BackColor = System.Drawing.Color.White;
            nestedTableCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
            nestedTableCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LabOrderNumber]") });
            nestedTableCell.Font = new DevExpress.Drawing.DXFont("Arial", 11F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            nestedTableCell.Name = "xrTableCell1";
            nestedTableCell.StylePriority.UseBackColor = false;
            nestedTableCell.StylePriority.UseBorders = false;
            nestedTableCell.StylePriority.UseFont = false;
            nestedTableCell.StylePriority.UseTextAlignment = false;
            nestedTableCell.Text = "xrTableCell1";
            nestedTableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            nestedTableCell.Weight = 1D;
            // 
            // panelThree
            // 
            panelThree.Borders = DevExpress.XtraPrinting.BorderSide.None;
            panelThree.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { thirdTable });
            panelThree.KeepTogether = false;
            panelThree.LocationFloat = new DevExpress.Utils.PointFloat(0F, 227.5F);
            panelThree.Name = "TestsPanel";
            panelThree.SizeF = new System.Drawing.SizeF(421.5835F, 25F);
            panelThree.StylePriority.UseBorders = false;
            // 
            // thirdTable
            // 
            thirdTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            thirdTable.Name = "TestsTable";
            thirdTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            thirdTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { thirdTableRow });
            thirdTable.SizeF = new System.Drawing.SizeF(421.5834F, 25F);
            thirdTable.StylePriority.UsePadding = false;
            // 
            // thirdTableRow
            // 
            thirdTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { thirdTableCell });
            thirdTableRow.Name = "xrTableRow40";
            thirdTableRow.Weight = 1D;
            // 
            // thirdTableCell
            // 
            thirdTableCell.BackColor = System.Drawing.Color.White;
            thirdTableCell.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            thirdTableCell.Name = "xrTableCell86";
            thirdTableCell.StylePriority.UseBackColor = false;
            thirdTableCell.StylePriority.UseFont = false;
            thirdTableCell.StylePriority.UseTextAlignment = false;
            thirdTableCell.Text = "SendingFacility";
            thirdTableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            thirdTableCell.Weight = 1D;
            // 
            // panelLabelTwo
            // 
            panelLabelTwo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            panelLabelTwo.LocationFloat = new DevExpress.Utils.PointFloat(421.5835F, 227.5F);
            panelLabelTwo.Name = "panelLabelTwo";
            panelLabelTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            panelLabelTwo.SizeF = new System.Drawing.SizeF(27.41647F, 62.5F);
            panelLabelTwo.StylePriority.UseBorders = false;
            // 
            // panelFour
            // 
            panelFour.Borders = DevExpress.XtraPrinting.BorderSide.None;
            panelFour.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { fourthTable });
            panelFour.KeepTogether = false;
            panelFour.LocationFloat = new DevExpress.Utils.PointFloat(448.9999F, 227.5F);
            panelFour.Name = "TestsTypesHigh";
            panelFour.SizeF = new System.Drawing.SizeF(346.9998F, 62.5F);
            panelFour.StylePriority.UseBorders = false;
            // 
            // fourthTable
            // 
            fourthTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            fourthTable.Name = "TestTypesTable";
            fourthTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            fourthTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { fourthTableRowOne, fourthTableRowTwo });
            fourthTable.SizeF = new System.Drawing.SizeF(346.9999F, 50F);
            fourthTable.StylePriority.UsePadding = false;
            // 
            // fourthTableRowOne
            // 
            fourthTableRowOne.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { fourthTableCellOne });
            fourthTableRowOne.Name = "fourthTableRowOne";
            fourthTableRowOne.Weight = 1D;
            // 
            // fourthTableCellOne
            // 
            fourthTableCellOne.BackColor = System.Drawing.Color.White;
            fourthTableCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            fourthTableCellOne.Name = "fourthTableCellOne";
            fourthTableCellOne.StylePriority.UseBackColor = false;
            fourthTableCellOne.StylePriority.UseFont = false;
            fourthTableCellOne.StylePriority.UseTextAlignment = false;
            fourthTableCellOne.Text = "";
            fourthTableCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            fourthTableCellOne.Weight = 1D;
            // 
            // fourthTableRowTwo
            // 
            fourthTableRowTwo.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { fourthTableCellTwo });
            fourthTableRowTwo.Name = "xrTableRow16";
            fourthTableRowTwo.Weight = 1D;
            // 
            // fourthTableCellTwo
            // 
            fourthTableCellTwo.BackColor = System.Drawing.Color.Transparent;
            fourthTableCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LabOrderTestName]") });
            fourthTableCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            fourthTableCellTwo.Name = "xrTableCell88";
            fourthTableCellTwo.StylePriority.UseBackColor = false;
            fourthTableCellTwo.StylePriority.UseFont = false;
            fourthTableCellTwo.StylePriority.UseTextAlignment = false;
            fourthTableCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            fourthTableCellTwo.Weight = 1D;
            // 
            // labelOne
            // 
            labelOne.Borders = DevExpress.XtraPrinting.BorderSide.None;
            labelOne.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            labelOne.LocationFloat = new DevExpress.Utils.PointFloat(0F, 290.0001F);
            labelOne.Name = "labelOne";
            labelOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelOne.SizeF = new System.Drawing.SizeF(123.9583F, 28.12502F);
            labelOne.StylePriority.UseBorders = false;
            labelOne.StylePriority.UseFont = false;
            labelOne.StylePriority.UsePadding = false;
            labelOne.StylePriority.UseTextAlignment = false;
            labelOne.Text = "";
            labelOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelTwo
            // 
            labelTwo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            labelTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?FacilityAddress") });
            labelTwo.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            labelTwo.LocationFloat = new DevExpress.Utils.PointFloat(123.9583F, 290.0001F);
            labelTwo.Name = "TestTypes";
            labelTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelTwo.SizeF = new System.Drawing.SizeF(672.0414F, 28.12503F);
            labelTwo.StylePriority.UseBorders = false;
            labelTwo.StylePriority.UseFont = false;
            labelTwo.StylePriority.UseTextAlignment = false;
            labelTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // subreport
            // 
            subreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 252.5F);
            subreport.Name = "LabResultRTF";
            subreport.ParameterBindings.AddRange(new DevExpress.XtraReports.UI.ParameterBinding[] { new DevExpress.XtraReports.UI.ParameterBinding("AccessionNum", null, "LabOrderNumber") });
            subreport.ReportSource = new SubInsuranceMin();
            subreport.SizeF = new System.Drawing.SizeF(421.5834F, 37.50006F);
            //
            // detailReportBand
            //
            detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { nestedDetailBand, groupHeaderBandTwo });
            detailReportBand.DataMember = "ReferenceRanges";
            detailReportBand.DataSource = objectDataSource;
            detailReportBand.Level = 0;
            detailReportBand.Name = "ORQDetailReport";
            // 
            // nestedDetailBand
            // 
            nestedDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { detailTable });
            nestedDetailBand.HeightF = 25F;
            nestedDetailBand.Name = "ORQDetailBand1";
            nestedDetailBand.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { subBand });
            // 
            // detailTable
            // 
            detailTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            detailTable.Name = "ReferenceRangeSubReportTable";
            detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { detailTableRow });
            detailTable.SizeF = new System.Drawing.SizeF(795.9996F, 25F);
            // 
            // detailTableRow
            // 
            detailTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { detailCellOne, detailCellTwo, detailCellThree, summaryCellFour });
            detailTableRow.Name = "xrTableRow48";
            detailTableRow.Weight = 1D;
            // 
            // detailCellOne
            // 
            detailCellOne.BackColor = System.Drawing.Color.Transparent;
            detailCellOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            detailCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            detailCellOne.Name = "SubReportCell";
            detailCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            detailCellOne.StylePriority.UseBackColor = false;
            detailCellOne.StylePriority.UseFont = false;
            detailCellOne.StylePriority.UsePadding = false;
            detailCellOne.StylePriority.UseTextAlignment = false;
            detailCellOne.Text = "Test";
            detailCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailCellOne.Weight = 1.5249040976338004D;
            // 
            // detailCellTwo
            // 
            detailCellTwo.BackColor = System.Drawing.Color.Transparent;
            detailCellTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            detailCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            detailCellTwo.Name = "xrTableCell16";
            detailCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            detailCellTwo.StylePriority.UseBackColor = false;
            detailCellTwo.StylePriority.UseFont = false;
            detailCellTwo.StylePriority.UsePadding = false;
            detailCellTwo.StylePriority.UseTextAlignment = false;
            detailCellTwo.Text = "[COMMISSION_RATE]";
            detailCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailCellTwo.Weight = 1.5249040976338004D;
            // 
            // detailCellThree
            // 
            detailCellThree.BackColor = System.Drawing.Color.Transparent;
            detailCellThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            detailCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            detailCellThree.Name = "xrTableCell17";
            detailCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            detailCellThree.StylePriority.UseBackColor = false;
            detailCellThree.StylePriority.UseFont = false;
            detailCellThree.StylePriority.UsePadding = false;
            detailCellThree.StylePriority.UseTextAlignment = false;
            detailCellThree.Text = "[COMMISSION_RATE]";
            detailCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            detailCellThree.Weight = 1.267241730087105D;
            // 
            // summaryCellFour
            // 
            summaryCellFour.BackColor = System.Drawing.Color.Transparent;
            summaryCellFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            summaryCellFour.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            summaryCellFour.Name = "xrTableCell54";
            summaryCellFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            summaryCellFour.StylePriority.UseBackColor = false;
            summaryCellFour.StylePriority.UseFont = false;
            summaryCellFour.StylePriority.UsePadding = false;
            summaryCellFour.StylePriority.UseTextAlignment = false;
            summaryCellFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            summaryCellFour.Weight = 0.25766061366289517D;
            // 
            // subBand
            // 
            subBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { richTextFive, richTextThree, richTextFour });
            subBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "SubBands.DetailBand1.LocationFloat.X") });
            subBand.HeightF = 18.08332F;
            subBand.Name = "SubInsuranceInfo";
            // 
            // richTextThree
            // 
            richTextThree.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "ReferenceRanges.OBXComment") });
            richTextThree.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            richTextThree.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            richTextThree.Name = "ObxCommentsRTF";
            richTextThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            richTextThree.SerializableRtfString = resources.GetString("ObxCommentsRTF.SerializableRtfString");
            richTextThree.SizeF = new System.Drawing.SizeF(265.3333F, 18.08332F);
            richTextThree.StylePriority.UseFont = false;
            // 
            // richTextFour
            // 
            richTextFour.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "ReferenceRanges.SplunkComment") });
            richTextFour.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            richTextFour.LocationFloat = new DevExpress.Utils.PointFloat(530.6667F, 0F);
            richTextFour.Name = "SplunkNoteRTF";
            richTextFour.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            richTextFour.SerializableRtfString = resources.GetString("SplunkNoteRTF.SerializableRtfString");
            richTextFour.SizeF = new System.Drawing.SizeF(265.3331F, 18.08332F);
            richTextFour.StylePriority.UseFont = false;
            // 
            // groupHeaderBandTwo
            // 
            groupHeaderBandTwo.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { groupTable });
            groupHeaderBandTwo.HeightF = 25F;
            groupHeaderBandTwo.Name = "AccessionGroupHeaderReportHeader";
            groupHeaderBandTwo.RepeatEveryPage = true;
            // 
            // groupTable
            // 
            groupTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 0F);
            groupTable.Name = "xrTable5";
            groupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { groupTableRow });
            groupTable.SizeF = new System.Drawing.SizeF(795.9993F, 25F);
            // 
            // groupTableRow
            // 
            groupTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { groupCellOne, groupCellTwo, groupCellThree, summaryCellFive });
            groupTableRow.Name = "xrTableRow39";
            groupTableRow.Weight = 1D;
            // 
            // groupCellOne
            // 
            groupCellOne.BackColor = System.Drawing.Color.White;
            groupCellOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            groupCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            groupCellOne.Name = "xrTableCell101";
            groupCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            groupCellOne.StylePriority.UseBackColor = false;
            groupCellOne.StylePriority.UseBorders = false;
            groupCellOne.StylePriority.UseFont = false;
            groupCellOne.StylePriority.UsePadding = false;
            groupCellOne.StylePriority.UseTextAlignment = false;
            groupCellOne.Text = "Test";
            groupCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            groupCellOne.Weight = 1.3333326176775764D;
            // 
            // groupCellTwo
            // 
            groupCellTwo.BackColor = System.Drawing.Color.White;
            groupCellTwo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            groupCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            groupCellTwo.Name = "xrTableCell104";
            groupCellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            groupCellTwo.StylePriority.UseBackColor = false;
            groupCellTwo.StylePriority.UseBorders = false;
            groupCellTwo.StylePriority.UseFont = false;
            groupCellTwo.StylePriority.UsePadding = false;
            groupCellTwo.StylePriority.UseTextAlignment = false;
            groupCellTwo.Text = "Result";
            groupCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            groupCellTwo.Weight = 1.3333344491693406D;
            // 
            // groupCellThree
            // 
            groupCellThree.BackColor = System.Drawing.Color.White;
            groupCellThree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            groupCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            groupCellThree.Name = "xrTableCell107";
            groupCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            groupCellThree.StylePriority.UseBackColor = false;
            groupCellThree.StylePriority.UseBorders = false;
            groupCellThree.StylePriority.UseFont = false;
            groupCellThree.StylePriority.UsePadding = false;
            groupCellThree.StylePriority.UseTextAlignment = false;
            groupCellThree.Text = "Ref. Interval";
            groupCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            groupCellThree.Weight = 1.1080418220314865D;
            // 
            // summaryCellFive
            // 
            summaryCellFive.BackColor = System.Drawing.Color.White;
            summaryCellFive.Borders = DevExpress.XtraPrinting.BorderSide.All;
            summaryCellFive.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "Iif(?SuppressFlag, False, True)"), new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif(?SuppressFlag, '', 'Flag')") });
            summaryCellFive.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            summaryCellFive.Name = "xrTableCell111";
            summaryCellFive.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            summaryCellFive.StylePriority.UseBackColor = false;
            summaryCellFive.StylePriority.UseBorders = false;
            summaryCellFive.StylePriority.UseFont = false;
            summaryCellFive.StylePriority.UsePadding = false;
            summaryCellFive.StylePriority.UseTextAlignment = false;
            summaryCellFive.Text = "Flag";
            summaryCellFive.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            summaryCellFive.Weight = 0.22529111112159628D;
            // 
            // objectDataSource
            // 
            objectDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Requisitions.RequistionResultViewModel);
            objectDataSource.Name = "RequistionResultViewModelBindingSource";
            // 
            // groupFooterBand
            // 
            groupFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { footerTable });
            groupFooterBand.HeightF = 77.08334F;
            groupFooterBand.Name = "RequistionResultViewModelGroupFooter";
            // 
            // footerTable
            // 
            footerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            footerTable.Name = "FooterTableResults";
            footerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { footerTableRow, footerTableRowTwo, footerTableRowThree });
            footerTable.SizeF = new System.Drawing.SizeF(795.9999F, 75.00002F);
            // 
            // footerTableRow
            // 
            footerTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { footerCellOne, footerCellTwo, footerCellThree });
            footerTableRow.Name = "xrTableRow104";
            footerTableRow.Weight = 1D;
            // 
            // footerCellOne
            // 
            footerCellOne.BackColor = System.Drawing.Color.Transparent;
            footerCellOne.Borders = DevExpress.XtraPrinting.BorderSide.All;
            footerCellOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            footerCellOne.Name = "xrTableCell169";
            footerCellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            footerCellOne.StylePriority.UseBackColor = false;
            footerCellOne.StylePriority.UseBorders = false;
            footerCellOne.StylePriority.UseFont = false;
            footerCellOne.StylePriority.UsePadding = false;
            footerCellOne.StylePriority.UseTextAlignment = false;
            footerCellOne.Text = "Comment";
            footerCellOne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            footerCellOne.Weight = 1.394682288193023D;
            // 
            // footerCellTwo
            // 
            footerCellTwo.BackColor = System.Drawing.Color.Transparent;
            footerCellTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            footerCellTwo.Name = "xrTableCell170";
            footerCellTwo.StylePriority.UseBackColor = false;
            footerCellTwo.StylePriority.UseFont = false;
            footerCellTwo.StylePriority.UseTextAlignment = false;
            footerCellTwo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            footerCellTwo.Weight = 0.07460333659927712D;
            // 
            // footerCellThree
            // 
            footerCellThree.BackColor = System.Drawing.Color.Transparent;
            footerCellThree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            footerCellThree.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            footerCellThree.Name = "xrTableCell172";
            footerCellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            footerCellThree.StylePriority.UseBackColor = false;
            footerCellThree.StylePriority.UseBorders = false;
            footerCellThree.StylePriority.UseFont = false;
            footerCellThree.StylePriority.UsePadding = false;
            footerCellThree.StylePriority.UseTextAlignment = false;
            footerCellThree.Text = "xrTableCell172";
            footerCellThree.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            footerCellThree.Weight = 1.5307143752076997D;
            // 
            // footerTableRowTwo
            // 
            footerTableRowTwo.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { footerCellFour });
            footerTableRowTwo.Name = "xrTableRow108";
            footerTableRowTwo.Weight = 1D;
            // 
            // footerCellFour
            // 
            footerCellFour.BackColor = System.Drawing.Color.Transparent;
            footerCellFour.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { richTextOne, richTextTwo });
            footerCellFour.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            footerCellFour.Name = "xrTableCell177";
            footerCellFour.StylePriority.UseBackColor = false;
            footerCellFour.StylePriority.UseFont = false;
            footerCellFour.StylePriority.UseTextAlignment = false;
            footerCellFour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            footerCellFour.Weight = 3D;
            // 
            // richTextOne
            // 
            richTextOne.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?TiledComment") });
            richTextOne.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            richTextOne.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 2.000038F);
            richTextOne.Name = "TiledCommentRich";
            richTextOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            richTextOne.SerializableRtfString = resources.GetString("TiledCommentRich.SerializableRtfString");
            richTextOne.SizeF = new System.Drawing.SizeF(406.1493F, 23F);
            richTextOne.StylePriority.UseFont = false;
            // 
            // richTextTwo
            // 
            richTextTwo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?SplunkComment") });
            richTextTwo.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            richTextTwo.LocationFloat = new DevExpress.Utils.PointFloat(0.0003496806F, 0F);
            richTextTwo.Name = "SplunkCommentRich";
            richTextTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            richTextTwo.SerializableRtfString = resources.GetString("SplunkCommentRich.SerializableRtfString");
            richTextTwo.SizeF = new System.Drawing.SizeF(379.8501F, 23F);
            richTextTwo.StylePriority.UseFont = false;
            // 
            // footerTableRowThree
            // 
            footerTableRowThree.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { footerCellFive, footerCellSix, footerCellSeven });
            footerTableRowThree.Name = "xrTableRow110";
            footerTableRowThree.Weight = 1D;
            // 
            // footerCellFive
            // 
            footerCellFive.BackColor = System.Drawing.Color.Transparent;
            footerCellFive.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            footerCellFive.Name = "xrTableCell184";
            footerCellFive.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            footerCellFive.StylePriority.UseBackColor = false;
            footerCellFive.StylePriority.UseFont = false;
            footerCellFive.StylePriority.UsePadding = false;
            footerCellFive.StylePriority.UseTextAlignment = false;
            footerCellFive.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            footerCellFive.Weight = 1.394682288193023D;
            // 
            // footerCellSix
            // 
            footerCellSix.BackColor = System.Drawing.Color.Transparent;
            footerCellSix.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            footerCellSix.Name = "xrTableCell188";
            footerCellSix.StylePriority.UseBackColor = false;
            footerCellSix.StylePriority.UseFont = false;
            footerCellSix.StylePriority.UseTextAlignment = false;
            footerCellSix.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            footerCellSix.Weight = 0.07460333659927712D;
            // 
            // footerCellSeven
            // 
            footerCellSeven.BackColor = System.Drawing.Color.Transparent;
            footerCellSeven.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            footerCellSeven.Name = "xrTableCell189";
            footerCellSeven.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            footerCellSeven.StylePriority.UseBackColor = false;
            footerCellSeven.StylePriority.UseFont = false;
            footerCellSeven.StylePriority.UsePadding = false;
            footerCellSeven.StylePriority.UseTextAlignment = false;
            footerCellSeven.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            footerCellSeven.Weight = 1.5307143752076997D;
            // 
            // parameterTwo
            // 
            parameterTwo.Description = "Parameter2";
            parameterTwo.Name = "Parameter2";
            // 
            // parameterThree
            // 
            parameterThree.Description = "Parameter3";
            parameterThree.Name = "Parameter3";
            // 
            // calculatedField
            // 
            calculatedField.DataMember = "ReferenceRanges";
            calculatedField.Expression = "";
            calculatedField.Name = "GroupProfileCalculatedField";
            // 
            // parameterFive
            // 
            parameterFive.Description = "Parameter5";
            parameterFive.Name = "Parameter5";
            parameterFive.ValueInfo = "";
            parameterFive.Visible = false;
            // 
            // richTextFive
            // 
            richTextFive.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "") });
            richTextFive.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            richTextFive.LocationFloat = new DevExpress.Utils.PointFloat(265.3333F, 0F);
            richTextFive.Name = "richTextFive";
            richTextFive.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            richTextFive.SerializableRtfString = resources.GetString("richTextFive.SerializableRtfString");
            richTextFive.SizeF = new System.Drawing.SizeF(265.3333F, 18.08332F);
            richTextFive.StylePriority.UseFont = false;
            // 
            // Bands
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { detailBand, topMarginBand, bottomMarginBand, groupHeaderBand, secondGroupHeaderBand, detailReportBand, groupFooterBand });
            // 
            // CalculatedFields
            // 
            CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] { calculatedField });
            // 
            // ComponentStorage
            // 
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource });
            // 
            // DataSource
            // 
            DataSource = objectDataSource;
            Margins = new DevExpress.Drawing.DXMargins(25F, 29F, 113.7917F, 81F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { parameterOne, parameterTwo, parameterThree, parameterFour, parameterFive });
            Version = "19.2";
            BeforePrint += BindSubreportData;
            ((System.ComponentModel.ISupportInitialize)(summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nestedTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(thirdTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fourthTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(detailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(richTextThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(richTextFour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(footerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(richTextOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(richTextTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(richTextFive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
