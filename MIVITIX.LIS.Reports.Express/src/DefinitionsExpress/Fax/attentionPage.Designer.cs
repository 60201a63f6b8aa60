#pragma warning disable
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    public class attentionPage : DevExpress.XtraReports.UI.XtraReport {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRRichText rtfData;
        private DevExpress.XtraReports.UI.XRLabel labelClient;
        private DevExpress.XtraReports.UI.XRLabel labelFrom;
        private DevExpress.XtraReports.UI.XRLabel labelToContact;
        private DevExpress.XtraReports.Parameters.Parameter pTo;
        private DevExpress.XtraReports.Parameters.Parameter pToContact;
        private DevExpress.XtraReports.UI.XRLabel labelToFixed;
        public attentionPage() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(attentionPage));
            topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            labelToFixed = new DevExpress.XtraReports.UI.XRLabel();
            labelToContact = new DevExpress.XtraReports.UI.XRLabel();
            rtfData = new DevExpress.XtraReports.UI.XRRichText();
            labelFrom = new DevExpress.XtraReports.UI.XRLabel();
            labelClient = new DevExpress.XtraReports.UI.XRLabel();
            pTo = new DevExpress.XtraReports.Parameters.Parameter();
            pToContact = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(rtfData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // topMarginBand1
            // 
            topMarginBand1.HeightF = 46.875F;
            topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            bottomMarginBand1.HeightF = 50F;
            bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { labelToFixed, labelToContact, rtfData, labelFrom, labelClient });
            Detail.HeightF = 728.125F;
            Detail.Name = "Detail";
            // 
            // labelToFixed
            // 
            labelToFixed.Font = new DevExpress.Drawing.DXFont("Arial", 14F, DevExpress.Drawing.DXFontStyle.Bold);
            labelToFixed.LocationFloat = new DevExpress.Utils.PointFloat(25F, 132.7501F);
            labelToFixed.Multiline = true;
            labelToFixed.Name = "labelToFixed";
            labelToFixed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelToFixed.SizeF = new System.Drawing.SizeF(129.1667F, 23F);
            labelToFixed.StylePriority.UseFont = false;
            labelToFixed.Text = "To contact :";
            // 
            // labelToContact
            // 
            labelToContact.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pContactName]") });
            labelToContact.Font = new DevExpress.Drawing.DXFont("Arial", 16F);
            labelToContact.LocationFloat = new DevExpress.Utils.PointFloat(25F, 97.75008F);
            labelToContact.Multiline = true;
            labelToContact.Name = "labelToContact";
            labelToContact.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelToContact.SizeF = new System.Drawing.SizeF(604.1667F, 30F);
            labelToContact.StylePriority.UseFont = false;
            // 
            // rtfData
            // 
            rtfData.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "SerializableRtfString", "[ReportBase.ReportTempDefinition.Definition]") });
            rtfData.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            rtfData.LocationFloat = new DevExpress.Utils.PointFloat(25F, 162.3751F);
            rtfData.Name = "rtfData";
            rtfData.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            rtfData.SerializableRtfString = resources.GetString("rtfData.SerializableRtfString");
            rtfData.SizeF = new System.Drawing.SizeF(604.1667F, 514.6666F);
            rtfData.StylePriority.UseFont = false;
            // 
            // labelFrom
            // 
            labelFrom.Font = new DevExpress.Drawing.DXFont("Arial", 14F, DevExpress.Drawing.DXFontStyle.Bold);
            labelFrom.LocationFloat = new DevExpress.Utils.PointFloat(25F, 69.75008F);
            labelFrom.Multiline = true;
            labelFrom.Name = "labelFrom";
            labelFrom.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelFrom.SizeF = new System.Drawing.SizeF(129.1667F, 23F);
            labelFrom.StylePriority.UseFont = false;
            labelFrom.Text = "From :";
            // 
            // labelClient
            // 
            labelClient.Font = new DevExpress.Drawing.DXFont("Arial", 20F, DevExpress.Drawing.DXFontStyle.Bold);
            labelClient.LocationFloat = new DevExpress.Utils.PointFloat(25F, 25.99999F);
            labelClient.Multiline = true;
            labelClient.Name = "labelClient";
            labelClient.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labelClient.SizeF = new System.Drawing.SizeF(604.1667F, 33.41669F);
            labelClient.StylePriority.UseFont = false;
            labelClient.StylePriority.UseTextAlignment = false;
            labelClient.Text = "Client Name to go on Letter Head";
            labelClient.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // pTo
            // 
            pTo.AllowNull = true;
            pTo.Description = "pTo";
            pTo.Name = "pTo";
            pTo.Visible = false;
            // 
            // pToContact
            // 
            pToContact.AllowNull = true;
            pToContact.Description = "Contact Name";
            pToContact.Name = "pContactName";
            pToContact.Visible = false;
            // 
            // attentionPage
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { topMarginBand1, bottomMarginBand1, Detail });
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 47F, 50F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTo, pToContact });
            Version = "24.1";
            ((System.ComponentModel.ISupportInitialize)(rtfData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
#pragma warning restore
