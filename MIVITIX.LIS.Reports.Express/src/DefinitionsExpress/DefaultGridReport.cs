/*
 * Defines a DevExpress report layout. The top margin holds a logo picture, a title and two small
 * labels. The bottom margin holds a user code label, a page number in "current\total" form and the
 * print date and time. The detail and group bands are left empty for other code to fill. The
 * constructor builds everything in InitializeComponent, and SetLogo then swaps in the logo image.
 */
using Aoe;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class DefaultGridReport : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private System.ComponentModel.IContainer components = null;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRPictureBox pictureBox;
        private XRLabel lblAdress;
        private XRLabel lblLab;
        private XRLabel lblIlHeader;
        private GroupFooterBand grpFooter;
        private XRPageInfo xrPageInfo2;
        private XRLabel lblUserCode;
        private XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.Parameters.Parameter parameterLabID;
        private DevExpress.XtraReports.Parameters.Parameter parameterLabGroup;
        private DevExpress.XtraReports.Parameters.Parameter parameterLaboratory;
        private DevExpress.XtraReports.Parameters.Parameter parameterEditablePart;
        /// <summary>
        /// Zero-height header that repeats on every page and stays on the same page as the first
        /// detail row.
        /// </summary>
        private GroupHeaderBand GroupHeader1;

        public DefaultGridReport()
        {
            InitializeComponent();
        }

        public void SetLogo(DXImage image)
        {
            // The DXImage is cast to System.Drawing.Image, which the picture box needs.
            this.pictureBox.Image = (System.Drawing.Image)image;
        }

        /// <summary>
        /// Disposes the resources.
        /// </summary>
        /// <param name="disposing">If disposing equals true, disposes.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Runs whatever the value of disposing, so the base report's cleanup is never skipped.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.lblIlHeader = new DevExpress.XtraReports.UI.XRLabel();
            this.pictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.lblAdress = new DevExpress.XtraReports.UI.XRLabel();
            this.lblLab = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.lblUserCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.grpFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.parameterLabID = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterLabGroup = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterLaboratory = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterEditablePart = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblIlHeader,
            this.pictureBox,
            this.lblAdress,
            this.lblLab});
            this.TopMargin.HeightF = 107.2917F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblIlHeader
            // 
            this.lblIlHeader.Font = new Font("Times New Roman", 18F);
            this.lblIlHeader.LocationFloat = new DevExpress.Utils.PointFloat(456.7917F, 21.75001F);
            this.lblIlHeader.Name = "lblIlHeader";
            this.lblIlHeader.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblIlHeader.SizeF = new System.Drawing.SizeF(329.2083F, 38.24999F);
            this.lblIlHeader.StylePriority.UseFont = false;
            this.lblIlHeader.StylePriority.UseTextAlignment = false;
            this.lblIlHeader.Text = "Ýki taraflý hesapları günəqbaq apar !";
            this.lblIlHeader.TextAlignment = TextAlignment.TopRight;
            // 
            // pictureBox
            // 
            this.pictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pictureBox.LocationFloat = new DevExpress.Utils.PointFloat(4.000028F, 10.00001F);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.pictureBox.StylePriority.UseBorders = false;
            // 
            // lblAdress
            // 
            this.lblAdress.Font = new Font("Times New Roman", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lblAdress.ForeColor = Color.SteelBlue;
            this.lblAdress.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 60.00001F);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAdress.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.lblAdress.StylePriority.UseFont = false;
            this.lblAdress.StylePriority.UseForeColor = false;
            this.lblAdress.StylePriority.UseTextAlignment = false;
            this.lblAdress.Text = "Əhmədli 6-cı mikrorayon 8/128";
            this.lblAdress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // lblLab
            // 
            this.lblLab.Font = new Font("Times New Roman", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lblLab.ForeColor = Color.SteelBlue;
            this.lblLab.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 75.20837F);
            this.lblLab.Name = "lblLab";
            this.lblLab.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblLab.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.lblLab.StylePriority.UseFont = false;
            this.lblLab.StylePriority.UseForeColor = false;
            this.lblLab.StylePriority.UseTextAlignment = false;
            this.lblLab.Text = "(+994) 12 437 74 66";
            this.lblLab.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblUserCode,
            this.xrPageInfo2,
            this.xrPageInfo1});
            this.BottomMargin.HeightF = 39.58333F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // lblUserCode
            // 
            this.lblUserCode.Font = new Font("Times New Roman", 8F);
            this.lblUserCode.ForeColor = Color.SteelBlue;
            this.lblUserCode.LocationFloat = new DevExpress.Utils.PointFloat(1.041667F, 0F);
            this.lblUserCode.Name = "lblUserCode";
            this.lblUserCode.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblUserCode.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            this.lblUserCode.StylePriority.UseBackColor = false;
            this.lblUserCode.StylePriority.UseFont = false;
            this.lblUserCode.StylePriority.UseForeColor = false;
            this.lblUserCode.StylePriority.UseTextAlignment = false;
            this.lblUserCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new Font("Times New Roman", 9F);
            this.xrPageInfo2.Format = "{0}\\{1}";
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(652.2085F, 0F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new Font("Times New Roman", 9F);
            this.xrPageInfo1.Format = "Tarix:{0:dd/MM/yyyy}-{0:HH:mm}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(319.3542F, 0F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // grpFooter
            // 
            this.grpFooter.HeightF = 14.58333F;
            this.grpFooter.Name = "grpFooter";
            // 
            // parameterLabID
            // 
            this.parameterLabID.Description = "parameterLabID";
            this.parameterLabID.Name = "parameterLabID";
            // 
            // parameterLabGroup
            // 
            this.parameterLabGroup.Description = "parameterLabGroup";
            this.parameterLabGroup.Name = "parameterLabGroup";
            // 
            // parameterLaboratory
            // 
            this.parameterLaboratory.Description = "parameterLaboratory";
            this.parameterLaboratory.Name = "parameterLaboratory";
            // 
            // parameterEditablePart
            // 
            this.parameterEditablePart.Description = "parameterEditablePart";
            this.parameterEditablePart.Name = "parameterEditablePart";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
            this.GroupHeader1.HeightF = 0F;
            this.GroupHeader1.KeepTogether = true;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // DefaultGridReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.grpFooter,
            this.GroupHeader1});
            this.Margins = new System.Drawing.Printing.Margins(27, 27, 107, 40);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameterLabID,
            this.parameterLabGroup,
            this.parameterLaboratory,
            this.parameterEditablePart});
            this.Version = "20.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
