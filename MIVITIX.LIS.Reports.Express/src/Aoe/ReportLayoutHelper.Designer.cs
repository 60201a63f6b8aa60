using System.Drawing;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;

namespace Aoe
{
    internal static class ReportLayoutHelper
    {
        public static void DecorateReport(XtraReport report,
            string title, byte[] logo = null)
        {

            // logo
            var logoPicture = new XRPictureBox
            {
                Borders = DevExpress.XtraPrinting.BorderSide.None,
                LocationFloat = new DevExpress.Utils.PointFloat(1.039521f, 40.20834f),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6126),
                SizeF = new SizeF(370.0556f, 50f),
                Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze,
                StylePriority = { UseBorders = false }
            };
            if (logo != null)
            {
                logoPicture.Image = (Image)CreateImage(logo);
            }
            //ReadOnlyBO
            var readonlyLabel = new XRLabel
            {
                ExpressionBindings = {
                            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.c1beb605988bdf374c10e177a7f260637(5841), StringLookup.c1beb605988bdf374c10e177a7f260637(6057), StringLookup.c1beb605988bdf374c10e177a7f260637(6066)),
            },
                Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic),
                ForeColor = Color.SteelBlue,
                LocationFloat = new DevExpress.Utils.PointFloat(5.039533f, 90.24998f),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6107),
                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F),
                SizeF = new System.Drawing.SizeF(347.3056f, 15.20834f),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter,
            };
            readonlyLabel.StylePriority.UseFont = false;
            readonlyLabel.StylePriority.UseForeColor = false;
            readonlyLabel.StylePriority.UseTextAlignment = false;

            //Now BO
            var nowLabel = new XRLabel
            {
                Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic),
                ForeColor = Color.SteelBlue,
                LocationFloat = new DevExpress.Utils.PointFloat(5.039533f, 105.4583f),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(5941), Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F),
                SizeF = new System.Drawing.SizeF(347.3056f, 13.54166f),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter,
                Text = StringLookup.c1beb605988bdf374c10e177a7f260637(5960)
            };
            nowLabel.StylePriority.UseFont = false;
            nowLabel.StylePriority.UseForeColor = false;
            nowLabel.StylePriority.UseTextAlignment = false;

            //ReportTitle
            var titleLabel = new XRLabel
            {
                BorderWidth = 0F,
                Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 18F, DXFontStyle.Bold),
                ForeColor = Color.Black,
                LocationFloat = new DevExpress.Utils.PointFloat(260F, 51.20834F),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(13379),
                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F),
                SizeF = new SizeF(374.4166F, 39F),
                StyleName = StringLookup.c1beb605988bdf374c10e177a7f260637(33156),
                Text = title,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight
            };
            titleLabel.StylePriority.UseBorderWidth = false;
            titleLabel.StylePriority.UseFont = false;
            titleLabel.StylePriority.UseForeColor = false;
            titleLabel.StylePriority.UseTextAlignment = false;
            
            //topMarginBand1
            report.Bands.OfType<TopMarginBand>().First().Controls.AddRange(new XRControl[] { logoPicture, titleLabel, readonlyLabel, nowLabel });

            //label1
            var bottomLocationLabel = new XRLabel
            {
                ExpressionBindings = { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.c1beb605988bdf374c10e177a7f260637(5841), StringLookup.c1beb605988bdf374c10e177a7f260637(6057), StringLookup.c1beb605988bdf374c10e177a7f260637(6539))},
                Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 8F),
                ForeColor = Color.SteelBlue,
                LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05f, 0F),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6572),
                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F),
                SizeF = new SizeF(187.5F, 22.83331F),
                StylePriority = { UseBackColor = false, UseFont = false, UseForeColor = false, UseTextAlignment = false},
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft
            };
            //label2
            var pagesLabel = new XRPageInfo
            {
                Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 9.75F),
                LocationFloat = new DevExpress.Utils.PointFloat(315.7083f, 0f),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6459),
                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F),
                PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime,
                SizeF = new SizeF(171.875F, 22.83331F),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
                TextFormatString = StringLookup.c1beb605988bdf374c10e177a7f260637(6482)
            };
            pagesLabel.StylePriority.UseFont = false;
            pagesLabel.StylePriority.UseTextAlignment = false;
            //label3
            var isLisLabel = new XRPageInfo
            {
                Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 9F),
                LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F),
                Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6405),
                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F),
                SizeF = new SizeF(143.7915F, 18.83335F),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight,
                TextFormatString = StringLookup.c1beb605988bdf374c10e177a7f260637(6428)
            };
            isLisLabel.StylePriority.UseFont = false;
            isLisLabel.StylePriority.UseTextAlignment = false;

            report.Bands.OfType<BottomMarginBand>().First().Controls.AddRange(new XRControl[] {
            bottomLocationLabel,
            pagesLabel,
            isLisLabel});

            foreach(var cell in report.Bands.OfType<DetailBand>().First().AllControls<XRTableCell>())
            {
                cell.WordWrap = true;
            }
        }

        private static DXImage CreateImage(byte[] imageBytes)
        {
            if (imageBytes == null)
                return new DXBitmap(1, 1);

            using (var ms = new System.IO.MemoryStream(imageBytes))
            {
                return DXImage.FromStream(ms);
            }
        }
    }
}
