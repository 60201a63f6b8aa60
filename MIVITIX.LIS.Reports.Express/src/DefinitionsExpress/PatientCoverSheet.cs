/*
 * Lays out a DevExpress report that prints one cover page per record from an object data source
 * typed to PatientInfoViewModel, sorted by a single field. Each record fills a two-row table in
 * the detail band, and the top margin holds two bound labels and a logo picture box. The
 * constructor must run InitializeComponent before SetLogo is called, because that method builds
 * xrPictureBox1 and registers the hidden LogoAlignment parameter that SetLogo reads.
 */
using System;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
    {
    /// <summary>
    /// Patient Cover Sheet 
    /// </summary>
    public class PatientCoverSheet : XtraReport, ILogoSettable
        {
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell2;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        /// <summary>
        /// Its Name is set to the literal "LogoAlignment", the same key SetLogo looks up in
        /// Parameters. Renaming either side makes the lookup return null, and the logo then falls
        /// back to MiddleLeft.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter LogoAlignment;

        public PatientCoverSheet()
            {
            InitializeComponent();
            }

        /// <summary>
        /// Applies the logo image and sets its alignment from the hidden LogoAlignment parameter.
        /// The image is cast to System.Drawing.Image before it is assigned.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
            {
            xrPictureBox1.Image = (System.Drawing.Image)image;
            // A missing parameter or a null value yields null here rather than throwing, and null
            // falls through to the default case.
            var alignment = Parameters["LogoAlignment"]?.Value?.ToString();


            // Matching is exact and case-sensitive, so only "Right" and "Center" change the
            // alignment. Any other value, including null or "right", leaves the logo at
            // MiddleLeft.
            switch (alignment)
            {

                case "Right":
                xrPictureBox1.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleRight;
                break;
                case "Center":
                xrPictureBox1.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
                break;
                default:
                xrPictureBox1.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
                break;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns objectDataSource1, then lets the base report
        /// release its bands and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// The table, the data source and the report sit between BeginInit and EndInit, so their
        /// settings apply together. PageBreak.AfterBand starts each record on a new page. The top
        /// margin of 172 and the bottom margin of 56 are just larger than the margin band heights
        /// of 171.54 and 56.21.
        /// </summary>
        private void InitializeComponent()
            {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand();
            xrTable1 = new XRTable();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            xrTableRow2 = new XRTableRow();
            xrTableCell2 = new XRTableCell();
            TopMargin = new TopMarginBand();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrPictureBox1 = new XRPictureBox();
            parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new BottomMarginBand();
            parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            LogoAlignment = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrTable1 });
            Detail.HeightF = 404.1667F;
            Detail.Name = StringLookup.Get(5809);
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.PageBreak = PageBreak.AfterBand;
            Detail.SortFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(60966), XRColumnSortOrder.Ascending) });
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(53.20837F, 0F);
            xrTable1.Name = StringLookup.Get(7650);
            xrTable1.Rows.AddRange(new XRTableRow[] { xrTableRow1, xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(356.25F, 303.125F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell1 });
            xrTableRow1.Name = StringLookup.Get(7667);
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(60983)) });
            xrTableCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 14F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell1.Name = StringLookup.Get(7690);
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 2, 100F);
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            xrTableCell1.Weight = 1D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTableCell2 });
            xrTableRow2.Name = StringLookup.Get(7891);
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = StringLookup.Get(7724);
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 2, 0, 100F);
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.Text = StringLookup.Get(19597);
            xrTableCell2.Weight = 1D;
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrPictureBox1 });
            TopMargin.HeightF = 171.5417F;
            TopMargin.Name = StringLookup.Get(5822);
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            xrLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel1.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            xrLabel1.Name = StringLookup.Get(5941);
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = StringLookup.Get(5960);
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            xrLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel2.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            xrLabel2.Name = StringLookup.Get(6107);
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseForeColor = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            xrPictureBox1.Name = StringLookup.Get(6126);
            xrPictureBox1.SizeF = new System.Drawing.SizeF(351.3056F, 50F);
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // parameter1
            // 
            parameter1.Description = StringLookup.Get(2347);
            parameter1.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 56.20832F;
            BottomMargin.Name = StringLookup.Get(6380);
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // parameter4
            // 
            parameter4.Description = StringLookup.Get(2380);
            parameter4.Name = StringLookup.Get(2380);
            // 
            // parameter2
            // 
            parameter2.Description = StringLookup.Get(2373);
            parameter2.Name = StringLookup.Get(2373);
            // 
            // parameter3
            // 
            parameter3.Description = StringLookup.Get(2362);
            parameter3.Name = StringLookup.Get(2362);
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(PatientInfoViewModel);
            objectDataSource1.Name = StringLookup.Get(10978);
            // 
            // LogoAlignment
            // 
            LogoAlignment.Description = StringLookup.Get(12954);
            LogoAlignment.Name = "LogoAlignment";
            LogoAlignment.ValueInfo = StringLookup.Get(2899);
            LogoAlignment.Visible = false;
            // 
            // PatientCoverSheet
            // 
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 172F, 56F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { parameter1, parameter2, parameter3, parameter4, LogoAlignment });
            SnapGridSize = 6F;
            Version = StringLookup.Get(14244);
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            }
        }
    }
