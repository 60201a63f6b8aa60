using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class PhlebotomyScheduleDetailed
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhlebotomyScheduleDetailed));
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            Address = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            Url = new DevExpress.XtraReports.Parameters.Parameter();
            Fax = new DevExpress.XtraReports.Parameters.Parameter();
            Phone = new DevExpress.XtraReports.Parameters.Parameter();
            DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            SubBand_Comment = new DevExpress.XtraReports.UI.SubBand();
            xrRichText1 = new DevExpress.XtraReports.UI.XRRichText();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            PhlebotomyDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            GroupHeader_Employee = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand_Header = new DevExpress.XtraReports.UI.SubBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader_Client = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            HeaderAddressAlign = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrRichText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PhlebotomyDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel27, xrLabel26, xrPictureBox1, xrLabel10 });
            TopMargin.HeightF = 95.16665F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel27
            // 
            xrLabel27.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Website") });
            xrLabel27.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel27.ForeColor = Color.SteelBlue;
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 75.24999F);
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseForeColor = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.Text = "xrLabel20";
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel26
            // 
            xrLabel26.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "!?ExcludeBelowAddress"), new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Website") });
            xrLabel26.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel26.ForeColor = Color.SteelBlue;
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 60.04165F);
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UseForeColor = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(400.0833F, 50.54167F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(396.9167F, 38.24998F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "Lab Collection Schedule";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // Address
            // 
            Address.Description = "Address";
            Address.Name = "Address";
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel13, xrPageInfo2, xrPageInfo1 });
            BottomMargin.HeightF = 50F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "?Url") });
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            xrLabel13.ForeColor = Color.SteelBlue;
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            xrLabel13.StylePriority.UseBackColor = false;
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseForeColor = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(318.8126F, 0F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrPageInfo2.TextFormatString = "{0:dd-MMM-yyyy HH:mm}";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(653.2085F, 0F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            xrPageInfo1.TextFormatString = "Page {0} of {1}";
            // 
            // Url
            // 
            Url.Description = "Url";
            Url.Name = "Url";
            // 
            // Fax
            // 
            Fax.Description = "Fax";
            Fax.Name = "Fax";
            // 
            // Phone
            // 
            Phone.Description = "Phone";
            Phone.Name = "Phone";
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail1 });
            DetailReport.DataMember = "Items";
            DetailReport.DataSource = PhlebotomyDataSource;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            Detail1.HeightF = 20.83333F;
            Detail1.KeepTogether = true;
            Detail1.Name = "Detail1";
            Detail1.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("ExpectedCollectTime", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            Detail1.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand_Comment });
            // 
            // xrTable2
            // 
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(52.44419F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable2.SizeF = new System.Drawing.SizeF(744.5557F, 20F);
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell9, xrTableCell10, xrTableCell11, xrTableCell12, xrTableCell13, xrTableCell14 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 0.39183669564765067D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.BackColor = Color.Transparent;
            xrTableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Employee.Initials]") });
            xrTableCell9.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell9.Multiline = true;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell9.StylePriority.UseBackColor = false;
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell9.Weight = 1.8206977824223527D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.BackColor = Color.Transparent;
            xrTableCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Employee.RouteCode]") });
            xrTableCell10.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell10.Multiline = true;
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell10.StylePriority.UseBackColor = false;
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UsePadding = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell10.TextFormatString = "{0}";
            xrTableCell10.Weight = 1.726246266757791D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.BackColor = Color.Transparent;
            xrTableCell11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Visit.Contact.FullwithPrefix]") });
            xrTableCell11.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell11.StylePriority.UseBackColor = false;
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UsePadding = false;
            xrTableCell11.Weight = 3.0561522292932315D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.BackColor = Color.Transparent;
            xrTableCell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Visit.DeliveryTime]") });
            xrTableCell12.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell12.StylePriority.UseBackColor = false;
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.StylePriority.UsePadding = false;
            xrTableCell12.StylePriority.UseTextAlignment = false;
            xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell12.TextFormatString = "{0}";
            xrTableCell12.Weight = 1.4561206373534925D;
            // 
            // xrTableCell13
            // 
            xrTableCell13.BackColor = Color.Transparent;
            xrTableCell13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Employee.PhoneCell]") });
            xrTableCell13.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell13.Multiline = true;
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell13.StylePriority.UseBackColor = false;
            xrTableCell13.StylePriority.UseFont = false;
            xrTableCell13.StylePriority.UsePadding = false;
            xrTableCell13.Weight = 1.1371657261027215D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.BackColor = Color.Transparent;
            xrTableCell14.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Employee.User.FullName]") });
            xrTableCell14.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell14.StylePriority.UseBackColor = false;
            xrTableCell14.StylePriority.UseFont = false;
            xrTableCell14.StylePriority.UsePadding = false;
            xrTableCell14.Weight = 4.214117098649157D;
            // 
            // SubBand_Comment
            // 
            SubBand_Comment.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrRichText1, xrTable3 });
            SubBand_Comment.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[Visit.Comment] != null") });
            SubBand_Comment.HeightF = 23F;
            SubBand_Comment.Name = "SubBand_Comment";
            // 
            // xrRichText1
            // 
            xrRichText1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Html", "[Visit.Comment]") });
            xrRichText1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(153.53F, 0F);
            xrRichText1.Name = "xrRichText1";
            xrRichText1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrRichText1.SerializableRtfString = resources.GetString("xrRichText1.SerializableRtfString");
            xrRichText1.SizeF = new System.Drawing.SizeF(643.4699F, 23F);
            // 
            // xrTable3
            // 
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(83.69434F, 0F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow3 });
            xrTable3.SizeF = new System.Drawing.SizeF(69.83563F, 20F);
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell8 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 0.39183669564765067D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.BackColor = Color.Transparent;
            xrTableCell8.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell8.StylePriority.UseBackColor = false;
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.Text = "Comment:";
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell8.Weight = 1.2578382744992247D;
            // 
            // PhlebotomyDataSource
            // 
            PhlebotomyDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist.PhlebotomistViewModel);
            PhlebotomyDataSource.Name = "PhlebotomyDataSource";
            // 
            // GroupHeader_Employee
            // 
            GroupHeader_Employee.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel3, xrLabel2 });
            GroupHeader_Employee.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("Employee.Id", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending), new DevExpress.XtraReports.UI.GroupField("ExpectedCollectTime", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeader_Employee.HeightF = 23F;
            GroupHeader_Employee.Level = 1;
            GroupHeader_Employee.Name = "GroupHeader_Employee";
            GroupHeader_Employee.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            GroupHeader_Employee.RepeatEveryPage = true;
            GroupHeader_Employee.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand_Header });
            // 
            // xrLabel3
            // 
            xrLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ExpectedCollectTime]") });
            xrLabel3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(623.0001F, 0F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(174F, 23F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrLabel3.Summary = xrSummary1;
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabel3.TextFormatString = "Driver ETA: {0:hh:mm}";
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Employee.User.FullName]") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(318.75F, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "xrLabel2";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // SubBand_Header
            // 
            SubBand_Header.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            SubBand_Header.HeightF = 34.16665F;
            SubBand_Header.Name = "SubBand_Header";
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            xrTable1.SizeF = new System.Drawing.SizeF(797.0001F, 34.16665F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, xrTableCell2, xrTableCell3, xrTableCell4, xrTableCell5, xrTableCell6, xrTableCell7 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 0.6693874143627018D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Initials";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell1.Weight = 0.9445933897936732D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "Route";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell2.Weight = 1.8206975918970236D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UsePadding = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "Client";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell3.Weight = 1.7262456830823403D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell4.StylePriority.UseBackColor = false;
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.Text = "Address";
            xrTableCell4.Weight = 3.056151500729241D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "Delivery Time";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell5.Weight = 1.4561202095492711D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.Text = "Phone";
            xrTableCell6.Weight = 1.1371680051393294D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell7.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 4, 0, 100F);
            xrTableCell7.StylePriority.UseBackColor = false;
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UsePadding = false;
            xrTableCell7.Text = "Service";
            xrTableCell7.Weight = 4.214117098649157D;
            // 
            // GroupHeader_Client
            // 
            GroupHeader_Client.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine1, xrTable4, xrLabel1 });
            GroupHeader_Client.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("Employee.Id", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending), new DevExpress.XtraReports.UI.GroupField("Employee.RouteCode", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeader_Client.HeightF = 56.25F;
            GroupHeader_Client.Name = "GroupHeader_Client";
            GroupHeader_Client.RepeatEveryPage = true;
            // 
            // xrLine1
            // 
            xrLine1.ForeColor = Color.FromArgb(189, 217, 247);
            xrLine1.LineWidth = 3;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 51.33333F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(797F, 3F);
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrTable4
            // 
            xrTable4.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable4.Name = "xrTable4";
            xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow4, xrTableRow5 });
            xrTable4.SizeF = new System.Drawing.SizeF(433.6337F, 50F);
            xrTable4.StylePriority.UseFont = false;
            xrTable4.StylePriority.UseTextAlignment = false;
            xrTable4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell17 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            // 
            // xrTableCell17
            // 
            xrTableCell17.Font = new DevExpress.Drawing.DXFont("Arial", 11F);
            xrTableCell17.Name = "xrTableCell17";
            xrTableCell17.StylePriority.UseFont = false;
            xrTableCell17.Text = "Text";
            xrTableCell17.Weight = 3D;
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell19 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 0.9999999999999999D;
            // 
            // xrTableCell19
            // 
            xrTableCell19.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell19.Multiline = true;
            xrTableCell19.Name = "xrTableCell19";
            xrTableCell19.StylePriority.UseFont = false;
            xrTableCell19.StylePriority.UseTextAlignment = false;
            xrTableCell19.Text = "Text";
            xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell19.Weight = 3D;
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(489.6667F, 25F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 2, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(307.3332F, 26.04167F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UsePadding = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Andrew McEwan is on his way...";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            // 
            // GroupFooter1
            // 
            GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine2 });
            GroupFooter1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "ControlType=='System.String'") });
            GroupFooter1.HeightF = 5.208333F;
            GroupFooter1.Name = "GroupFooter1";
            // 
            // xrLine2
            // 
            xrLine2.ForeColor = Color.FromArgb(189, 217, 247);
            xrLine2.LineWidth = 3;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(797F, 3F);
            xrLine2.StylePriority.UseForeColor = false;
            // 
            // HeaderAddressAlign
            // 
            HeaderAddressAlign.Description = "HeaderAddress Alignment";
            HeaderAddressAlign.Name = "HeaderAddressAlign";
            HeaderAddressAlign.ValueInfo = "Center";
            HeaderAddressAlign.Visible = false;
            // 
            // PhlebotomyScheduleDetailed
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, DetailReport, GroupHeader_Employee, GroupHeader_Client, GroupFooter1 });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { PhlebotomyDataSource });
            DataSource = PhlebotomyDataSource;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 95F, 50F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { Address, Fax, Phone, Url, HeaderAddressAlign });
            Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PhlebotomyDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter Address;
        private DevExpress.XtraReports.Parameters.Parameter Fax;
        private DevExpress.XtraReports.Parameters.Parameter Phone;
        private DevExpress.XtraReports.Parameters.Parameter Url;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource PhlebotomyDataSource;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader_Employee;
        private DevExpress.XtraReports.UI.SubBand SubBand_Header;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader_Client;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.SubBand SubBand_Comment;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRRichText xrRichText1;
        private DevExpress.XtraReports.Parameters.Parameter HeaderAddressAlign;
    }
}
