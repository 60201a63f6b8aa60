/*
 * Builds a DevExpress report layout in code and binds it to an object data source typed on
 * CasesReportDTO. InitializeComponent creates every band, table, label and parameter, with names,
 * texts and expressions looked up in StringLookup by numeric key. SetLogo then places a supplied
 * image in the top margin and picks its vertical alignment from the HeaderAddressAlign parameter.
 * That lookup works because the constructor has already registered the parameter.
 */
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    using DevExpress.Drawing;
    using DevExpress.XtraPrinting;

    /// <summary>
    /// Cases status report (ReportTypeEnum.CasesStatus)
    /// </summary>
    [ReportTemplate(ReportTypeEnum.CasesStatus)]
    public class Cases : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        private XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter Address;
        private DevExpress.XtraReports.Parameters.Parameter Fax;
        private DevExpress.XtraReports.Parameters.Parameter Phone;
        private DevExpress.XtraReports.Parameters.Parameter Url;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrLabel13;
        private XRControlStyle xrControlStyle1;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell5;
        /// <summary>
        /// Nullable and hidden, like startDate, so the report can be filled without a user-entered
        /// date range.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter endDate;
        private DevExpress.XtraReports.Parameters.Parameter startDate;
        /// <summary>
        /// Hidden parameter that SetLogo reads by its literal name, so renaming it changes the logo
        /// alignment.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter HeaderAddressAlign;
        /// <summary>
        /// Created with the components container, so Dispose releases it along with the report.
        /// </summary>
        private ObjectDataSource objectDataSource1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell3;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell11;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell4;

        public Cases()
        {
            InitializeComponent();
        }

        public void SetLogo(DXImage image)
        {
            this.xrPictureBox1.Image = image;
            // The null-conditional chain gives null when the parameter is missing or has no value.
            var val = Parameters["HeaderAddressAlign"]?.Value?.ToString();
            // The match is case-sensitive. For example, "Top" gives TopLeft and "Bottom" gives
            // BottomLeft, while "top", null or any other value gives MiddleLeft.
            this.xrPictureBox1.ImageAlignment = val == "Top" ? ImageAlignment.TopLeft : val == "Bottom" ? ImageAlignment.BottomLeft : ImageAlignment.MiddleLeft;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only assigned in InitializeComponent, so the null check covers a
            // report whose setup never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit/EndInit pairs batch the property changes to the tables, the data source
        /// and the report until setup is finished.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DetailBand();
            this.xrTable3 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell10 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell11 = new XRTableCell();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell5 = new XRTableCell();
            this.xrLabel27 = new XRLabel();
            this.xrLabel26 = new XRLabel();
            this.xrPictureBox1 = new XRPictureBox();
            this.Address = new DevExpress.XtraReports.Parameters.Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrLabel13 = new XRLabel();
            this.Url = new DevExpress.XtraReports.Parameters.Parameter();
            this.Fax = new DevExpress.XtraReports.Parameters.Parameter();
            this.Phone = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrControlStyle1 = new XRControlStyle();
            this.endDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.startDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.HeaderAddressAlign = new DevExpress.XtraReports.Parameters.Parameter();
            this.objectDataSource1 = new ObjectDataSource(this.components);
            ((ISupportInitialize)(this.xrTable3)).BeginInit();
            ((ISupportInitialize)(this.xrTable1)).BeginInit();
            ((ISupportInitialize)(this.xrTable2)).BeginInit();
            ((ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTable3, this.xrTable1 });
            this.Detail.HeightF = 102.125F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.OddStyleName = StringLookup.Get(10372);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            this.xrTable3.Name = StringLookup.Get(11484);
            this.xrTable3.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrTable3.Rows.AddRange(new XRTableRow[] { this.xrTableRow4, this.xrTableRow5 });
            this.xrTable3.SizeF = new SizeF(797F, 50F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] { this.xrTableCell10, this.xrTableCell6, this.xrTableCell7 });
            this.xrTableRow4.Name = StringLookup.Get(11501);
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell10.Multiline = true;
            this.xrTableCell10.Name = StringLookup.Get(8144);
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = StringLookup.Get(19161);
            this.xrTableCell10.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell10.Weight = 1.5097240429387369D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell6.Multiline = true;
            this.xrTableCell6.Name = StringLookup.Get(7914);
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.Text = StringLookup.Get(19208);
            this.xrTableCell6.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell6.Weight = 1.139633093296961D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell7.Multiline = true;
            this.xrTableCell7.Name = StringLookup.Get(7972);
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = StringLookup.Get(19277);
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell7.Weight = 0.8603669067030392D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] { this.xrTableCell11 });
            this.xrTableRow5.Name = StringLookup.Get(11855);
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell11.Multiline = true;
            this.xrTableCell11.Name = StringLookup.Get(11732);
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            this.xrTableCell11.Text = StringLookup.Get(19346);
            this.xrTableCell11.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell11.Weight = 3.509724042938737D;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = StringLookup.Get(7650);
            this.xrTable1.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow1, this.xrTableRow3 });
            this.xrTable1.SizeF = new SizeF(796.9999F, 50F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] { this.xrTableCell1, this.xrTableCell3 });
            this.xrTableRow1.Name = StringLookup.Get(7667);
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell1.Multiline = true;
            this.xrTableCell1.Name = StringLookup.Get(7690);
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = StringLookup.Get(19399);
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 1.5097240429387369D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell3.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell3.Multiline = true;
            this.xrTableCell3.Name = StringLookup.Get(7762);
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = StringLookup.Get(19446);
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell3.Weight = 0.49027595706126326D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] { this.xrTableCell2, this.xrTableCell4 });
            this.xrTableRow3.Name = StringLookup.Get(11160);
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell2.Multiline = true;
            this.xrTableCell2.Name = StringLookup.Get(7724);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = StringLookup.Get(19479);
            this.xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 1.5097240429387369D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell4.Multiline = true;
            this.xrTableCell4.Name = StringLookup.Get(7796);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = StringLookup.Get(19516);
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell4.Weight = 0.49027595706126326D;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrTable2, this.xrLabel27, this.xrLabel26, this.xrPictureBox1 });
            this.TopMargin.HeightF = 129.875F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(403.2083F, 72.33337F);
            this.xrTable2.Name = StringLookup.Get(7874);
            this.xrTable2.Rows.AddRange(new XRTableRow[] { this.xrTableRow2 });
            this.xrTable2.SizeF = new SizeF(393.7917F, 35F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] { this.xrTableCell5 });
            this.xrTableRow2.Name = StringLookup.Get(7891);
            this.xrTableRow2.Weight = 1.4D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 18F, DXFontStyle.Bold);
            this.xrTableCell5.Multiline = true;
            this.xrTableCell5.Name = StringLookup.Get(7830);
            this.xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = StringLookup.Get(19555);
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell5.Weight = 1D;
            // 
            // xrLabel27
            // 
            this.xrLabel27.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel27.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel27.ForeColor = Color.SteelBlue;
            this.xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            this.xrLabel27.Name = StringLookup.Get(5941);
            this.xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel27.SizeF = new SizeF(347.3056F, 13.54166F);
            this.xrLabel27.StylePriority.UseFont = false;
            this.xrLabel27.StylePriority.UseForeColor = false;
            this.xrLabel27.StylePriority.UseTextAlignment = false;
            this.xrLabel27.Text = StringLookup.Get(5960);
            this.xrLabel27.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabel26
            // 
            this.xrLabel26.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel26.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel26.ForeColor = Color.SteelBlue;
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            this.xrLabel26.Name = StringLookup.Get(6107);
            this.xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel26.SizeF = new SizeF(347.3056F, 15.20834F);
            this.xrLabel26.StylePriority.UseFont = false;
            this.xrLabel26.StylePriority.UseForeColor = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(370.0556F, 50F);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // Address
            // 
            this.Address.Description = StringLookup.Get(2347);
            this.Address.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] { this.xrPageInfo1, this.xrPageInfo2, this.xrLabel13 });
            this.BottomMargin.HeightF = 56.20832F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.xrPageInfo1.Name = StringLookup.Get(6405);
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(143.7915F, 18.83335F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.TopRight;
            this.xrPageInfo1.TextFormatString = StringLookup.Get(6428);
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(217.7083F, 22.83331F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleCenter;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6482);
            // 
            // xrLabel13
            // 
            this.xrLabel13.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539))});
            this.xrLabel13.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel13.ForeColor = Color.SteelBlue;
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.xrLabel13.Name = StringLookup.Get(6572);
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(187.5F, 22.83331F);
            this.xrLabel13.StylePriority.UseBackColor = false;
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseForeColor = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Url
            // 
            this.Url.Description = StringLookup.Get(2380);
            this.Url.Name = StringLookup.Get(2380);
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
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = Color.WhiteSmoke;
            this.xrControlStyle1.Name = StringLookup.Get(10372);
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // endDate
            // 
            this.endDate.AllowNull = true;
            this.endDate.Description = StringLookup.Get(10626);
            this.endDate.Name = StringLookup.Get(10637);
            this.endDate.Visible = false;
            // 
            // startDate
            // 
            this.startDate.AllowNull = true;
            this.startDate.Name = StringLookup.Get(10652);
            this.startDate.Visible = false;
            // 
            // HeaderAddressAlign
            // 
            this.HeaderAddressAlign.Description = StringLookup.Get(12954);
            this.HeaderAddressAlign.Name = "HeaderAddressAlign";
            this.HeaderAddressAlign.ValueInfo = StringLookup.Get(2899);
            this.HeaderAddressAlign.Visible = false;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Common.Cases.CasesReportDTO);
            this.objectDataSource1.Name = StringLookup.Get(10978);
            // 
            // Cases
            // 
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin });
            this.ComponentStorage.AddRange(new IComponent[] { this.objectDataSource1 });
            this.DataSource = this.objectDataSource1;
            this.Margins = new DXMargins(27F, 26F, 130F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                this.Address,
                this.Fax,
                this.Phone,
                this.Url,
                this.endDate,
                this.startDate,
                this.HeaderAddressAlign});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new XRControlStyle[] { this.xrControlStyle1 });
            this.Version = StringLookup.Get(19566);
            ((ISupportInitialize)(this.xrTable3)).EndInit();
            ((ISupportInitialize)(this.xrTable1)).EndInit();
            ((ISupportInitialize)(this.xrTable2)).EndInit();
            ((ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
