using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class SendOut : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lblBranchName;
        private DevExpress.XtraReports.UI.XRLabel lblAddress;
        private DevExpress.XtraReports.UI.XRPictureBox logoPhoto;
        private DevExpress.XtraReports.Parameters.Parameter parameterTenantName;
        private DevExpress.XtraReports.Parameters.Parameter Rpt_logo_align;
        private DevExpress.XtraReports.Parameters.Parameter parameterReportFooter;
        private DevExpress.XtraReports.Parameters.Parameter parameterReportHeader;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel labelGroupInfo;
        private DevExpress.XtraReports.UI.XRPageInfo Generateddatetime;
        private DevExpress.XtraReports.UI.XRPageInfo CurrentpageinfoTotalpageinfo;
        private DevExpress.XtraReports.UI.XRLabel ReportFooterdata;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRLabel labelTATRecieved;
        private DevExpress.XtraReports.UI.XRLabel labelCompleted;
        private DevExpress.XtraReports.UI.XRLabel labelRecieved;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellEventName;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellStartLab;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellEndLab;
        private DevExpress.XtraReports.UI.XRTable xrTableCell;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellWorkFlowstep;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellCompletedBy;
        private DevExpress.XtraReports.UI.XRLabel labelSendOut;
        private DevExpress.XtraReports.UI.XRLabel labelSite;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellWorkFlowClassification;
        private DevExpress.XtraReports.UI.XRTableCell XrTableCellResultsBy;
        private DevExpress.XtraReports.UI.XRLabel lXL_x0020_Number;
        private DevExpress.XtraReports.UI.XRLabel lXL_x0020_SampleID;
        private DevExpress.XtraReports.UI.XRLabel xLX_x0020_Priority;
        private DevExpress.XtraReports.UI.XRLabel labelWorkstepStatus;
        private DevExpress.XtraReports.UI.XRLabel label_WorkStep_Classification;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLine lineCompletedEventHeader;
        private DevExpress.XtraReports.UI.XRLabel labelParentTest;
        private DevExpress.XtraReports.Parameters.Parameter parameterGroupBy;

        public SendOut()
        {
            InitializeComponent();
            DevExpress.XtraReports.Parameters.Parameter alignment =
                this.Parameters[StringLookup.Get(2387)];
            string alignString = alignment?.Value?.ToString();
            this.logoPhoto.ImageAlignment =
                (alignString == StringLookup.Get(2855))
                    ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft
                    : ((alignString == StringLookup.Get(2876))
                        ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight
                        : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter);
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            this.logoPhoto.Image = (System.Drawing.Image)image;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCellEventName = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellStartLab = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellEndLab = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellCompletedBy = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            lblBranchName = new DevExpress.XtraReports.UI.XRLabel();
            lblAddress = new DevExpress.XtraReports.UI.XRLabel();
            logoPhoto = new DevExpress.XtraReports.UI.XRPictureBox();
            labelSendOut = new DevExpress.XtraReports.UI.XRLabel();
            parameterTenantName = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Generateddatetime = new DevExpress.XtraReports.UI.XRPageInfo();
            CurrentpageinfoTotalpageinfo = new DevExpress.XtraReports.UI.XRPageInfo();
            ReportFooterdata = new DevExpress.XtraReports.UI.XRLabel();
            parameterReportFooter = new DevExpress.XtraReports.Parameters.Parameter();
            parameterReportHeader = new DevExpress.XtraReports.Parameters.Parameter();
            parameterGroupBy = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            labelParentTest = new DevExpress.XtraReports.UI.XRLabel();
            lXL_x0020_Number = new DevExpress.XtraReports.UI.XRLabel();
            lXL_x0020_SampleID = new DevExpress.XtraReports.UI.XRLabel();
            xLX_x0020_Priority = new DevExpress.XtraReports.UI.XRLabel();
            labelWorkstepStatus = new DevExpress.XtraReports.UI.XRLabel();
            labelSite = new DevExpress.XtraReports.UI.XRLabel();
            labelRecieved = new DevExpress.XtraReports.UI.XRLabel();
            labelGroupInfo = new DevExpress.XtraReports.UI.XRLabel();
            label_WorkStep_Classification = new DevExpress.XtraReports.UI.XRLabel();
            labelTATRecieved = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTableCell = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCellWorkFlowstep = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellWorkFlowClassification = new DevExpress.XtraReports.UI.XRTableCell();
            XrTableCellResultsBy = new DevExpress.XtraReports.UI.XRTableCell();
            labelCompleted = new DevExpress.XtraReports.UI.XRLabel();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            lineCompletedEventHeader = new DevExpress.XtraReports.UI.XRLine();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            Rpt_logo_align = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            this.Detail.HeightF = 25F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(36.81946F, 0F);
            this.xrTable2.Name = StringLookup.Get(7874);
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            this.xrTable2.SizeF = new System.Drawing.SizeF(750.1804F, 25F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCellEventName, xrTableCellStartLab, xrTableCellEndLab, xrTableCellCompletedBy });
            this.xrTableRow1.Name = StringLookup.Get(7891);
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCellEventName
            // 
            this.xrTableCellEventName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(73853)) });
            this.xrTableCellEventName.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCellEventName.Multiline = true;
            this.xrTableCellEventName.Name = StringLookup.Get(7762);
            this.xrTableCellEventName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellEventName.StylePriority.UseFont = false;
            this.xrTableCellEventName.StylePriority.UseTextAlignment = false;
            this.xrTableCellEventName.Text = StringLookup.Get(7715);
            this.xrTableCellEventName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellEventName.Weight = 0.28470954697063681D;
            // 
            // xrTableCellStartLab
            // 
            this.xrTableCellStartLab.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705)) });
            this.xrTableCellStartLab.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCellStartLab.Multiline = true;
            this.xrTableCellStartLab.Name = StringLookup.Get(7830);
            this.xrTableCellStartLab.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellStartLab.StylePriority.UseFont = false;
            this.xrTableCellStartLab.StylePriority.UsePadding = false;
            this.xrTableCellStartLab.StylePriority.UseTextAlignment = false;
            this.xrTableCellStartLab.Text = StringLookup.Get(7830);
            this.xrTableCellStartLab.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellStartLab.Weight = 1.1246320840344248D;
            // 
            // xrTableCellEndLab
            // 
            this.xrTableCellEndLab.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(69218)) });
            this.xrTableCellEndLab.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCellEndLab.Multiline = true;
            this.xrTableCellEndLab.Name = StringLookup.Get(7796);
            this.xrTableCellEndLab.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellEndLab.StylePriority.UseFont = false;
            this.xrTableCellEndLab.StylePriority.UseTextAlignment = false;
            this.xrTableCellEndLab.Text = StringLookup.Get(73874);
            this.xrTableCellEndLab.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellEndLab.Weight = 0.75982503129058949D;
            // 
            // xrTableCellCompletedBy
            // 
            this.xrTableCellCompletedBy.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050)) });
            this.xrTableCellCompletedBy.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCellCompletedBy.Multiline = true;
            this.xrTableCellCompletedBy.Name = StringLookup.Get(7972);
            this.xrTableCellCompletedBy.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellCompletedBy.StylePriority.UseFont = false;
            this.xrTableCellCompletedBy.StylePriority.UsePadding = false;
            this.xrTableCellCompletedBy.StylePriority.UseTextAlignment = false;
            this.xrTableCellCompletedBy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellCompletedBy.Weight = 0.79136902448932736D;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lblBranchName, lblAddress, logoPhoto, labelSendOut });
            this.TopMargin.HeightF = 148.625F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblBranchName
            // 
            this.lblBranchName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            this.lblBranchName.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.lblBranchName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblBranchName.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            this.lblBranchName.Name = StringLookup.Get(5941);
            this.lblBranchName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblBranchName.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.lblBranchName.StylePriority.UseFont = false;
            this.lblBranchName.StylePriority.UseForeColor = false;
            this.lblBranchName.StylePriority.UseTextAlignment = false;
            this.lblBranchName.Text = StringLookup.Get(5960);
            this.lblBranchName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // lblAddress
            // 
            this.lblAddress.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)), new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            this.lblAddress.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.lblAddress.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblAddress.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            this.lblAddress.Name = StringLookup.Get(6107);
            this.lblAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAddress.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.lblAddress.StylePriority.UseFont = false;
            this.lblAddress.StylePriority.UseForeColor = false;
            this.lblAddress.StylePriority.UseTextAlignment = false;
            this.lblAddress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // logoPhoto
            // 
            this.logoPhoto.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPhoto.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            this.logoPhoto.Name = StringLookup.Get(6126);
            this.logoPhoto.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPhoto.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPhoto.StylePriority.UseBorders = false;
            // 
            // labelSendOut
            // 
            this.labelSendOut.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 22F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSendOut.LocationFloat = new DevExpress.Utils.PointFloat(450.264F, 81.62502F);
            this.labelSendOut.Name = StringLookup.Get(6314);
            this.labelSendOut.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSendOut.SizeF = new System.Drawing.SizeF(346.7361F, 38.24998F);
            this.labelSendOut.StylePriority.UseFont = false;
            this.labelSendOut.StylePriority.UseTextAlignment = false;
            this.labelSendOut.Text = StringLookup.Get(73893);
            this.labelSendOut.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            parameterTenantName.Description = StringLookup.Get(2347);
            parameterTenantName.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { Generateddatetime, CurrentpageinfoTotalpageinfo, ReportFooterdata });
            this.BottomMargin.HeightF = 56.20832F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Generateddatetime
            // 
            this.Generateddatetime.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.Generateddatetime.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.Generateddatetime.Name = StringLookup.Get(6405);
            this.Generateddatetime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Generateddatetime.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.Generateddatetime.StylePriority.UseFont = false;
            this.Generateddatetime.StylePriority.UseTextAlignment = false;
            this.Generateddatetime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.Generateddatetime.TextFormatString = StringLookup.Get(6428);
            // 
            // CurrentpageinfoTotalpageinfo
            // 
            this.CurrentpageinfoTotalpageinfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            this.CurrentpageinfoTotalpageinfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.CurrentpageinfoTotalpageinfo.Name = StringLookup.Get(6459);
            this.CurrentpageinfoTotalpageinfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.CurrentpageinfoTotalpageinfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.CurrentpageinfoTotalpageinfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.CurrentpageinfoTotalpageinfo.StylePriority.UseFont = false;
            this.CurrentpageinfoTotalpageinfo.StylePriority.UseTextAlignment = false;
            this.CurrentpageinfoTotalpageinfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.CurrentpageinfoTotalpageinfo.TextFormatString = StringLookup.Get(6482);
            // 
            // ReportFooterdata
            // 
            this.ReportFooterdata.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)) });
            this.ReportFooterdata.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.ReportFooterdata.ForeColor = System.Drawing.Color.SteelBlue;
            this.ReportFooterdata.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.ReportFooterdata.Name = StringLookup.Get(6572);
            this.ReportFooterdata.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportFooterdata.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            this.ReportFooterdata.StylePriority.UseBackColor = false;
            this.ReportFooterdata.StylePriority.UseFont = false;
            this.ReportFooterdata.StylePriority.UseForeColor = false;
            this.ReportFooterdata.StylePriority.UseTextAlignment = false;
            this.ReportFooterdata.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // parameterReportFooter
            // 
            this.parameterReportFooter.Description = StringLookup.Get(2380);
            this.parameterReportFooter.Name = StringLookup.Get(2380);
            // 
            // parameterReportHeader
            // 
            this.parameterReportHeader.Description = StringLookup.Get(2373);
            this.parameterReportHeader.Name = StringLookup.Get(2373);
            // 
            // parameterGroupBy
            // 
            this.parameterGroupBy.Description = StringLookup.Get(2362);
            this.parameterGroupBy.Name = StringLookup.Get(2362);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { labelParentTest, lXL_x0020_Number, lXL_x0020_SampleID, xLX_x0020_Priority, labelWorkstepStatus, labelSite, labelRecieved });
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(27432), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending), new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(21889), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            this.GroupHeader1.HeightF = 83.95827F;
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.Name = StringLookup.Get(21908);
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // labelParentTest
            // 
            this.labelParentTest.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(73910)) });
            this.labelParentTest.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelParentTest.LocationFloat = new DevExpress.Utils.PointFloat(4.000092F, 22.99999F);
            this.labelParentTest.Multiline = true;
            this.labelParentTest.Name = StringLookup.Get(7016);
            this.labelParentTest.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelParentTest.SizeF = new System.Drawing.SizeF(776.9999F, 18F);
            this.labelParentTest.StylePriority.UseFont = false;
            // 
            // lXL_x0020_Number
            // 
            this.lXL_x0020_Number.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74248)) });
            this.lXL_x0020_Number.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.lXL_x0020_Number.LocationFloat = new DevExpress.Utils.PointFloat(477.2084F, 0F);
            this.lXL_x0020_Number.Multiline = true;
            this.lXL_x0020_Number.Name = StringLookup.Get(6822);
            this.lXL_x0020_Number.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lXL_x0020_Number.SizeF = new System.Drawing.SizeF(319.7919F, 18F);
            this.lXL_x0020_Number.StylePriority.UseFont = false;
            this.lXL_x0020_Number.StylePriority.UseTextAlignment = false;
            this.lXL_x0020_Number.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lXL_x0020_SampleID
            // 
            this.lXL_x0020_SampleID.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74388)) });
            this.lXL_x0020_SampleID.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.lXL_x0020_SampleID.LocationFloat = new DevExpress.Utils.PointFloat(115.3751F, 40.99999F);
            this.lXL_x0020_SampleID.Multiline = true;
            this.lXL_x0020_SampleID.Name = StringLookup.Get(6654);
            this.lXL_x0020_SampleID.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lXL_x0020_SampleID.SizeF = new System.Drawing.SizeF(665.6249F, 18.00003F);
            this.lXL_x0020_SampleID.StylePriority.UseFont = false;
            this.lXL_x0020_SampleID.StylePriority.UseTextAlignment = false;
            this.lXL_x0020_SampleID.Text = StringLookup.Get(6654);
            this.lXL_x0020_SampleID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xLX_x0020_Priority
            // 
            this.xLX_x0020_Priority.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xLX_x0020_Priority.LocationFloat = new DevExpress.Utils.PointFloat(4.000092F, 59.00002F);
            this.xLX_x0020_Priority.Name = StringLookup.Get(6778);
            this.xLX_x0020_Priority.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xLX_x0020_Priority.SizeF = new System.Drawing.SizeF(776.9999F, 18F);
            this.xLX_x0020_Priority.StylePriority.UseFont = false;
            this.xLX_x0020_Priority.StylePriority.UseTextAlignment = false;
            this.xLX_x0020_Priority.Text = StringLookup.Get(74425);
            this.xLX_x0020_Priority.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelWorkstepStatus
            // 
            this.labelWorkstepStatus.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelWorkstepStatus.LocationFloat = new DevExpress.Utils.PointFloat(4.000092F, 40.99999F);
            this.labelWorkstepStatus.Name = StringLookup.Get(6710);
            this.labelWorkstepStatus.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelWorkstepStatus.SizeF = new System.Drawing.SizeF(111.375F, 18F);
            this.labelWorkstepStatus.StylePriority.UseFont = false;
            this.labelWorkstepStatus.StylePriority.UseTextAlignment = false;
            this.labelWorkstepStatus.Text = StringLookup.Get(74486);
            this.labelWorkstepStatus.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelSite
            // 
            this.labelSite.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelSite.LocationFloat = new DevExpress.Utils.PointFloat(61.29163F, 0F);
            this.labelSite.Name = StringLookup.Get(6922);
            this.labelSite.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelSite.SizeF = new System.Drawing.SizeF(388.9724F, 23F);
            this.labelSite.StylePriority.UseFont = false;
            this.labelSite.StylePriority.UseTextAlignment = false;
            this.labelSite.Text = StringLookup.Get(74527);
            this.labelSite.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelRecieved
            // 
            this.labelRecieved.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelRecieved.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 0F);
            this.labelRecieved.Name = StringLookup.Get(7262);
            this.labelRecieved.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelRecieved.SizeF = new System.Drawing.SizeF(57.29166F, 23F);
            this.labelRecieved.StylePriority.UseFont = false;
            this.labelRecieved.StylePriority.UseTextAlignment = false;
            this.labelRecieved.Text = StringLookup.Get(7279);
            this.labelRecieved.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labelGroupInfo
            // 
            this.labelGroupInfo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74662)) });
            this.labelGroupInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelGroupInfo.LocationFloat = new DevExpress.Utils.PointFloat(609.2152F, 0F);
            this.labelGroupInfo.Multiline = true;
            this.labelGroupInfo.Name = StringLookup.Get(20487);
            this.labelGroupInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelGroupInfo.SizeF = new System.Drawing.SizeF(187.7846F, 23F);
            this.labelGroupInfo.StylePriority.UseFont = false;
            this.labelGroupInfo.StylePriority.UseTextAlignment = false;
            this.labelGroupInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // label_WorkStep_Classification
            // 
            this.label_WorkStep_Classification.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74719)) });
            this.label_WorkStep_Classification.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.label_WorkStep_Classification.LocationFloat = new DevExpress.Utils.PointFloat(428.389F, 0F);
            this.label_WorkStep_Classification.Multiline = true;
            this.label_WorkStep_Classification.Name = StringLookup.Get(27199);
            this.label_WorkStep_Classification.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label_WorkStep_Classification.SizeF = new System.Drawing.SizeF(180.8262F, 23F);
            this.label_WorkStep_Classification.StylePriority.UseFont = false;
            this.label_WorkStep_Classification.StylePriority.UseTextAlignment = false;
            this.label_WorkStep_Classification.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(74596), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { labelGroupInfo, label_WorkStep_Classification, labelTATRecieved, xrTableCell, labelCompleted });
            this.GroupHeader2.HeightF = 48F;
            this.GroupHeader2.Name = StringLookup.Get(74625);
            // 
            // labelTATRecieved
            // 
            this.labelTATRecieved.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74770)) });
            this.labelTATRecieved.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelTATRecieved.LocationFloat = new DevExpress.Utils.PointFloat(146.9166F, 0F);
            this.labelTATRecieved.Multiline = true;
            this.labelTATRecieved.Name = StringLookup.Get(7614);
            this.labelTATRecieved.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelTATRecieved.SizeF = new System.Drawing.SizeF(281.4724F, 23F);
            this.labelTATRecieved.StylePriority.UseFont = false;
            this.labelTATRecieved.StylePriority.UseTextAlignment = false;
            this.labelTATRecieved.Text = StringLookup.Get(7614);
            this.labelTATRecieved.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableCell
            // 
            this.xrTableCell.LocationFloat = new DevExpress.Utils.PointFloat(36.81946F, 23F);
            this.xrTableCell.Name = StringLookup.Get(7650);
            this.xrTableCell.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            this.xrTableCell.SizeF = new System.Drawing.SizeF(750.1805F, 25F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCellWorkFlowstep, xrTableCellWorkFlowClassification, XrTableCellResultsBy });
            this.xrTableRow2.Name = StringLookup.Get(7667);
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCellWorkFlowstep
            // 
            this.xrTableCellWorkFlowstep.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.xrTableCellWorkFlowstep.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCellWorkFlowstep.Multiline = true;
            this.xrTableCellWorkFlowstep.Name = StringLookup.Get(7690);
            this.xrTableCellWorkFlowstep.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellWorkFlowstep.StylePriority.UseBackColor = false;
            this.xrTableCellWorkFlowstep.StylePriority.UseFont = false;
            this.xrTableCellWorkFlowstep.StylePriority.UseTextAlignment = false;
            this.xrTableCellWorkFlowstep.Text = StringLookup.Get(7715);
            this.xrTableCellWorkFlowstep.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellWorkFlowstep.Weight = 1D;
            // 
            // xrTableCellWorkFlowClassification
            // 
            this.xrTableCellWorkFlowClassification.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.xrTableCellWorkFlowClassification.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCellWorkFlowClassification.Multiline = true;
            this.xrTableCellWorkFlowClassification.Name = StringLookup.Get(7724);
            this.xrTableCellWorkFlowClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCellWorkFlowClassification.StylePriority.UseBackColor = false;
            this.xrTableCellWorkFlowClassification.StylePriority.UseFont = false;
            this.xrTableCellWorkFlowClassification.StylePriority.UseTextAlignment = false;
            this.xrTableCellWorkFlowClassification.Text = StringLookup.Get(73874);
            this.xrTableCellWorkFlowClassification.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCellWorkFlowClassification.Weight = 0.53913470159572134D;
            // 
            // XrTableCellResultsBy
            // 
            this.XrTableCellResultsBy.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.XrTableCellResultsBy.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.XrTableCellResultsBy.Multiline = true;
            this.XrTableCellResultsBy.Name = StringLookup.Get(7914);
            this.XrTableCellResultsBy.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.XrTableCellResultsBy.StylePriority.UseBackColor = false;
            this.XrTableCellResultsBy.StylePriority.UseFont = false;
            this.XrTableCellResultsBy.StylePriority.UsePadding = false;
            this.XrTableCellResultsBy.StylePriority.UseTextAlignment = false;
            this.XrTableCellResultsBy.Text = StringLookup.Get(18932);
            this.XrTableCellResultsBy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.XrTableCellResultsBy.Weight = 0.561516603424154D;
            // 
            // labelCompleted
            // 
            this.labelCompleted.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelCompleted.LocationFloat = new DevExpress.Utils.PointFloat(36.81944F, 0F);
            this.labelCompleted.Name = StringLookup.Get(7384);
            this.labelCompleted.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelCompleted.SizeF = new System.Drawing.SizeF(110.0972F, 23F);
            this.labelCompleted.StylePriority.UseFont = false;
            this.labelCompleted.StylePriority.UseTextAlignment = false;
            this.labelCompleted.Text = StringLookup.Get(74861);
            this.labelCompleted.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lineCompletedEventHeader });
            this.GroupFooter1.HeightF = 20.08324F;
            this.GroupFooter1.Level = 1;
            this.GroupFooter1.Name = StringLookup.Get(11013);
            // 
            // lineCompletedEventHeader
            // 
            this.lineCompletedEventHeader.LocationFloat = new DevExpress.Utils.PointFloat(0.0005642573F, 0F);
            this.lineCompletedEventHeader.Name = StringLookup.Get(6639);
            this.lineCompletedEventHeader.SizeF = new System.Drawing.SizeF(796.9998F, 6.333351F);
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.SendOutDTO);
            this.objectDataSource1.Name = StringLookup.Get(74890);
            Rpt_logo_align.Description = StringLookup.Get(2387);
            Rpt_logo_align.Name = StringLookup.Get(2387);
            Rpt_logo_align.ValueInfo = StringLookup.Get(2899);
            Rpt_logo_align.Visible = false;
            // 
            // SendOut
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, GroupHeader1, GroupHeader2, GroupFooter1 });
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            this.DataSource = objectDataSource1;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 149F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { parameterTenantName, parameterReportHeader, parameterGroupBy, parameterReportFooter, Rpt_logo_align });
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(14244);
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
