namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    using DevExpress.XtraReports.UI;
    
    
    /// <summary>
    /// Summary description for LoadList.
    /// </summary>
    public partial class LoadList : DevExpress.XtraReports.UI.XtraReport {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter Caption;
        private DevExpress.XtraReports.Parameters.Parameter SocietyName;
        private DevExpress.XtraReports.Parameters.Parameter Address;
        private DevExpress.XtraReports.Parameters.Parameter Country;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.Parameters.Parameter Logo;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            Caption = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            SocietyName = new DevExpress.XtraReports.Parameters.Parameter();
            Address = new DevExpress.XtraReports.Parameters.Parameter();
            Country = new DevExpress.XtraReports.Parameters.Parameter();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            Logo = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel1, xrLabel2, xrLabel45, xrLabel50, xrLabel46, xrLabel47, xrLabel48 });
            Detail.HeightF = 69.16669F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand1 });
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Patient.BirtDate]") });
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(185.7771F, 45.99997F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(264.0688F, 23F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UsePadding = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "xrLabel1";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Patient.Code]") });
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(185.7771F, 22.99999F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(264.0688F, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UsePadding = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "xrLabel2";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel45
            // 
            xrLabel45.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Patient.FullName]") });
            xrLabel45.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(185.7771F, 0F);
            xrLabel45.Name = "xrLabel45";
            xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel45.SizeF = new System.Drawing.SizeF(264.0688F, 23F);
            xrLabel45.StylePriority.UseFont = false;
            xrLabel45.StylePriority.UsePadding = false;
            xrLabel45.StylePriority.UseTextAlignment = false;
            xrLabel45.Text = "xrLabel45";
            xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel46
            // 
            xrLabel46.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Client.Name]") });
            xrLabel46.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F);
            xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 45.99997F);
            xrLabel46.Name = "xrLabel46";
            xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel46.SizeF = new System.Drawing.SizeF(181.7771F, 23F);
            xrLabel46.StylePriority.UseFont = false;
            xrLabel46.StylePriority.UsePadding = false;
            xrLabel46.StylePriority.UseTextAlignment = false;
            xrLabel46.Text = "xrLabel46";
            xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel47
            // 
            xrLabel47.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Order.Code]") });
            xrLabel47.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            xrLabel47.Name = "xrLabel47";
            xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel47.SizeF = new System.Drawing.SizeF(185.7771F, 23F);
            xrLabel47.StylePriority.UseFont = false;
            xrLabel47.StylePriority.UsePadding = false;
            xrLabel47.StylePriority.UseTextAlignment = false;
            xrLabel47.Text = "xrLabel47";
            xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel48
            // 
            xrLabel48.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Tests]") });
            xrLabel48.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F);
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(449.8459F, 0F);
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel48.SizeF = new System.Drawing.SizeF(347.154F, 68.99999F);
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UsePadding = false;
            xrLabel48.Text = "xrLabel48";
            // 
            // xrLabel50
            // 
            xrLabel50.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Order.CollectionDate]") });
            xrLabel50.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F);
            xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            xrLabel50.Name = "xrLabel50";
            xrLabel50.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel50.SizeF = new System.Drawing.SizeF(185.7771F, 23F);
            xrLabel50.StylePriority.UseFont = false;
            xrLabel50.StylePriority.UsePadding = false;
            xrLabel50.StylePriority.UseTextAlignment = false;
            xrLabel50.Text = "xrLabel50";
            xrLabel50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // SubBand1
            // 
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel37, xrLabel39 });
            SubBand1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "DevExResolveLODNameListsubBand") });
            SubBand1.HeightF = 20.83333F;
            SubBand1.Name = "SubBand1";
            // 
            // xrLabel37
            // 
            xrLabel37.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "DevExResolveLODNameListsubBand") });
            xrLabel37.Font = new DevExpress.Drawing.DXFont("Tahoma", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(76.04168F, 0.9999593F);
            xrLabel37.Name = "xrLabel37";
            xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel37.SizeF = new System.Drawing.SizeF(720.9582F, 18.79164F);
            xrLabel37.StylePriority.UseFont = false;
            // 
            // xrLabel39
            // 
            xrLabel39.Font = new DevExpress.Drawing.DXFont("Tahoma", 8F);
            xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0.9999593F);
            xrLabel39.Name = "xrLabel39";
            xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel39.SizeF = new System.Drawing.SizeF(76.04166F, 18.79164F);
            xrLabel39.StylePriority.UseFont = false;
            xrLabel39.Text = "Load List:";
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel32, xrLabel33, xrPictureBox1, xrLabel44 });
            TopMargin.HeightF = 129.875F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel32
            // 
            xrLabel32.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "DevExResolveSOCIETYXSubReportxrLabel(\'SocietyName\')") });
            xrLabel32.Font = new DevExpress.Drawing.DXFont("Tahoma", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel32.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            xrLabel32.Name = "xrLabel32";
            xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel32.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            xrLabel32.StylePriority.UseFont = false;
            xrLabel32.StylePriority.UseForeColor = false;
            xrLabel32.StylePriority.UseTextAlignment = false;
            xrLabel32.Text = "xrLabel32";
            xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel33
            // 
            xrLabel33.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "DevExResolveSOCIETYXSubReportxrLabel(\'SubscriptionNo\')") });
            xrLabel33.Font = new DevExpress.Drawing.DXFont("Tahoma", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel33.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel33.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            xrLabel33.StylePriority.UseFont = false;
            xrLabel33.StylePriority.UseForeColor = false;
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel44
            // 
            xrLabel44.Font = new DevExpress.Drawing.DXFont("Tahoma", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(492.7916F, 60.29167F);
            xrLabel44.Name = "xrLabel44";
            xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel44.SizeF = new System.Drawing.SizeF(304.2083F, 38.24999F);
            xrLabel44.StylePriority.UseFont = false;
            xrLabel44.StylePriority.UseTextAlignment = false;
            xrLabel44.Text = "xrLabel38";
            xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // Caption
            // 
            Caption.Description = "Caption";
            Caption.Name = "Caption";
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo2, xrPageInfo3, xrLabel41 });
            BottomMargin.HeightF = 56.20832F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Tahoma", 9F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            xrPageInfo2.TextFormatString = "Page {0} of {1}";
            // 
            // xrPageInfo3
            // 
            xrPageInfo3.Font = new DevExpress.Drawing.DXFont("Tahoma", 9.75F);
            xrPageInfo3.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            xrPageInfo3.Name = "xrPageInfo3";
            xrPageInfo3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo3.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo3.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            xrPageInfo3.StylePriority.UseFont = false;
            xrPageInfo3.StylePriority.UseTextAlignment = false;
            xrPageInfo3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrPageInfo3.TextFormatString = "{0:dd MMM yyyy}";
            // 
            // xrLabel41
            // 
            xrLabel41.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "DevExResolveTRANSLATED_TEXTxrLabel(\'Country\')") });
            xrLabel41.Font = new DevExpress.Drawing.DXFont("Tahoma", 8F);
            xrLabel41.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            xrLabel41.Name = "xrLabel41";
            xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel41.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            xrLabel41.StylePriority.UseBackColor = false;
            xrLabel41.StylePriority.UseFont = false;
            xrLabel41.StylePriority.UseForeColor = false;
            xrLabel41.StylePriority.UseTextAlignment = false;
            xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // SocietyName
            // 
            SocietyName.Description = "SocietyName";
            SocietyName.Name = "SocietyName";
            // 
            // Address
            // 
            Address.Description = "Address";
            Address.Name = "Address";
            // 
            // Country
            // 
            Country.Description = "Country";
            Country.Name = "Country";
            // 
            // xrTable2
            // 
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable2.SizeF = new System.Drawing.SizeF(797F, 53.125F);
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, xrTableCell2, xrTableCell6 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Tahoma", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 4, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Sp..";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell1.Weight = 2.1616127665904497D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            xrTableCell2.Font = new DevExpress.Drawing.DXFont("Tahoma", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 4, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "Sample Vol.";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell2.Weight = 3.072577502076235D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Tahoma", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 4, 0, 100F);
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.Text = "Volume";
            xrTableCell6.Weight = 4.039319767372584D;
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.LoadListViewModel);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            PageHeader.HeightF = 53.125F;
            PageHeader.Name = "PageHeader";
            // 
            // Logo
            // 
            Logo.Description = "Logo";
            Logo.Name = "Logo";
            Logo.ValueInfo = "Left";
            Logo.Visible = false;
            // 
            // LoadList
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, PageHeader });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 130F, 56F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { Caption, SocietyName, Address, Country, Logo });
            SnapGridSize = 6F;
            Version = "23.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
