/*
 * Builds a DevExpress laboratory result report bound to an object data source over a result view
 * model, with a logo, page info in the footer, parameters and calculated fields. Page watermarking
 * takes two steps: while pages print, the top-margin marker label records each page it lands on if
 * its Tag is true. After the whole document is built, those pages get a grey watermark and the
 * list is cleared. SetLogo sets the logo's alignment from the HeaderAddressAlign parameter, and
 * the two group header handlers share one flag to hide a header once.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportTemplate(ReportTypeEnum.LaboratoryResultBlank)]
    public class LaboratoryResultBlank : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Text of the watermark that LaboratoryResults_AfterPrint stamps on the recorded pages.
        /// </summary>
        private const string Canceled = "Canceled";
        /// <summary>
        /// Set by GroupHeader2_BeforePrint and read then reset by
        /// GroupHeader_ReportType_BeforePrint, so it suppresses at most one header per setting.
        /// </summary>
        private Boolean _hideFirstHeader;
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRControlStyle Title;
        private XRControlStyle FieldCaption;
        private XRControlStyle PageInfo;
        private XRControlStyle DataField;
        private XRPictureBox xrPictureBox1;
        private Parameter Address;
        private Parameter Fax;
        private Parameter Url;
        private Parameter Phone;
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;
        private CalculatedField FindingFormattedName;
        private CalculatedField ResultDisplay;
        private Parameter NormalResultCaption;
        private Parameter AbnormalResultCaption;
        private Parameter FooterDescription;
        private XRLabel xrLabel47;
        private ObjectDataSource LaboratoryResultDataSource;
        private CalculatedField TitleReportComment;
        private CalculatedField ToxicologyVerificationLabel;
        private XRControlStyle xrControlStyle1;
        private Parameter ShowCollectionTime;
        private CalculatedField collectionDateFormatted;
        private CalculatedField receivedDateFormatted;
        private CalculatedField reportedDateFormatted;
        private CalculatedField TitlePatologia;
        private Parameter HeaderAddressAlign;
        private XRLabel xrLabel_WaterMarkCancelled;
        /// <summary>
        /// Zero-based indexes of pages that need the watermark, filled while pages print.
        /// </summary>
        private List<int> listWatermarks = new List<int>();

        public LaboratoryResultBlank()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        public void SetLogo(DXImage image)
        {
            xrPictureBox1.Image = image;
            string tmp = Parameters["HeaderAddressAlign"]?.Value?.ToString();

            // Only exact, case-sensitive "left" and "right" move the logo; any other value, or a
            // missing parameter, centres it.
            xrPictureBox1.ImageAlignment = tmp == "left" ? ImageAlignment.MiddleLeft : tmp == "right" ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter;
        }

        /// <summary>
        /// Must run before GroupHeader_ReportType_BeforePrint for the suppression to take effect.
        /// </summary>
        private void GroupHeader2_BeforePrint(object sender, CancelEventArgs e) => this._hideFirstHeader = true;


        /// <summary>
        /// Subscribed to xrLabel_WaterMarkCancelled.PrintOnPage in InitializeComponent, so it runs
        /// for each page that label prints on and receives that page's zero-based index.
        /// </summary>
        private void xrLabel1_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {

            // The as-cast turns any sender that is not an XRLabel into null, and such senders are
            // ignored.
            var label = (sender as XRLabel);
            if (label != null)
            {
                if (label.Tag != null)
                {
                    // Tag must hold a bool when set; any other type throws here, and a null Tag
                    // records nothing.
                    if (((bool)label.Tag == true) && (this.listWatermarks != null))
                    {
                        // The same page can be added more than once; the IndexOf lookup below
                        // still matches it once.
                        this.listWatermarks.Add(e.PageIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed to the report's AfterPrint event, so it reads listWatermarks only after the
        /// PrintOnPage calls have recorded their indexes.
        /// </summary>
        private void LaboratoryResults_AfterPrint(object sender, EventArgs e)
        {
            foreach (Page page in this.PrintingSystem.Pages)
            {
                // A linear search, so the cost grows with page count times recorded entries,
                // duplicates included.
                if (this.listWatermarks.IndexOf(page.Index) != -1)
                {
                    // Runs once the document is built, so every page index is final; each page the
                    // marker label printed on gets the grey watermark.
                    page.AssignWatermark((PageWatermark)ReportHelper.CreateWatermark(Canceled, Color.Gray));
                }
            }
            // Clearing keeps indexes from this document from marking pages when the report is
            // built again.
            this.listWatermarks.Clear();
        }

        private void GroupHeader_ReportType_BeforePrint(object sender, CancelEventArgs e)
        {
            // Hides only the first header after GroupHeader2 has printed; clearing the flag lets
            // later headers show again.
            e.Cancel = this._hideFirstHeader;
            this._hideFirstHeader = false;
        }

        /// <summary>
        /// Releases the component container only on an explicit dispose, and the null check covers
        /// a container that was never created. The base class is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every band, control, style, parameter and calculated field, then adds them to
        /// the report between BeginInit and EndInit so the settings are applied as a batch. Most
        /// names come from StringLookup, but HeaderAddressAlign is named with a literal because
        /// SetLogo looks it up by that exact string. The only handlers wired here are the marker
        /// label's PrintOnPage and the report's AfterPrint.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LaboratoryResultBlank));
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.xrPictureBox1 = new XRPictureBox();
            this.Address = new Parameter();
            this.Phone = new Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrLabel47 = new XRLabel();
            this.Url = new Parameter();
            this.FooterDescription = new Parameter();
            this.Title = new XRControlStyle();
            this.FieldCaption = new XRControlStyle();
            this.PageInfo = new XRControlStyle();
            this.DataField = new XRControlStyle();
            this.Fax = new Parameter();
            this.FindingFormattedName = new CalculatedField();
            this.ResultDisplay = new CalculatedField();
            this.NormalResultCaption = new Parameter();
            this.AbnormalResultCaption = new Parameter();
            this.TitleReportComment = new CalculatedField();
            this.ToxicologyVerificationLabel = new CalculatedField();
            this.xrControlStyle1 = new XRControlStyle();
            this.ShowCollectionTime = new Parameter();
            this.collectionDateFormatted = new CalculatedField();
            this.receivedDateFormatted = new CalculatedField();
            this.reportedDateFormatted = new CalculatedField();
            this.TitlePatologia = new CalculatedField();
            this.HeaderAddressAlign = new Parameter();
            this.xrLabel_WaterMarkCancelled = new XRLabel();
            this.LaboratoryResultDataSource = new ObjectDataSource();
            ((ISupportInitialize)this.LaboratoryResultDataSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 158.4167f;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.xrLabel_WaterMarkCancelled,
            this.xrPictureBox1});
            this.TopMargin.HeightF = 109.2916f;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.LocationFloat = new PointFloat(1.039521f, 40.20834f);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(335.6806f, 50f);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // Address
            // 
            this.Address.Description = StringLookup.Get(2347);
            this.Address.Name = StringLookup.Get(2347);
            // 
            // Phone
            // 
            this.Phone.Description = StringLookup.Get(2362);
            this.Phone.Name = StringLookup.Get(2362);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrPageInfo2,
            this.xrPageInfo1,
            this.xrLabel47});
            this.BottomMargin.HeightF = 95.58334f;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 8f);
            this.xrPageInfo2.LocationFloat = new PointFloat(526.6669f, 42.58334f);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.xrPageInfo2.SizeF = new SizeF(269.3334f, 18f);
            this.xrPageInfo2.StyleName = StringLookup.Get(33257);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6428);
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 8f);
            this.xrPageInfo1.LocationFloat = new PointFloat(290.9849f, 42.58334f);
            this.xrPageInfo1.Name = StringLookup.Get(6405);
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new SizeF(226.052f, 18f);
            this.xrPageInfo1.StyleName = StringLookup.Get(33257);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrPageInfo1.TextFormatString = StringLookup.Get(13429);
            // 
            // xrLabel47
            // 
            this.xrLabel47.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.xrLabel47.Font = new DXFont(StringLookup.Get(5930), 8f);
            this.xrLabel47.ForeColor = Color.Navy;
            this.xrLabel47.LocationFloat = new PointFloat(0f, 42.58334f);
            this.xrLabel47.Name = StringLookup.Get(13525);
            this.xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.xrLabel47.SizeF = new SizeF(287.9849f, 18f);
            this.xrLabel47.StylePriority.UseFont = false;
            this.xrLabel47.StylePriority.UseForeColor = false;
            this.xrLabel47.StylePriority.UseTextAlignment = false;
            this.xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Url
            // 
            this.Url.Description = StringLookup.Get(36555);
            this.Url.Name = StringLookup.Get(2380);
            // 
            // FooterDescription
            // 
            this.FooterDescription.Description = StringLookup.Get(36562);
            this.FooterDescription.Name = StringLookup.Get(36599);
            // 
            // Title
            // 
            this.Title.BackColor = Color.Transparent;
            this.Title.BorderColor = Color.Black;
            this.Title.Borders = BorderSide.None;
            this.Title.BorderWidth = 1f;
            this.Title.Font = new DXFont(StringLookup.Get(10242), 20f, DXFontStyle.Bold);
            this.Title.ForeColor = Color.Maroon;
            this.Title.Name = StringLookup.Get(33156);
            // 
            // FieldCaption
            // 
            this.FieldCaption.BackColor = Color.Transparent;
            this.FieldCaption.BorderColor = Color.Black;
            this.FieldCaption.Borders = BorderSide.None;
            this.FieldCaption.BorderWidth = 1f;
            this.FieldCaption.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
            this.FieldCaption.ForeColor = Color.Maroon;
            this.FieldCaption.Name = StringLookup.Get(34300);
            // 
            // PageInfo
            // 
            this.PageInfo.BackColor = Color.Transparent;
            this.PageInfo.BorderColor = Color.Black;
            this.PageInfo.Borders = BorderSide.None;
            this.PageInfo.BorderWidth = 1f;
            this.PageInfo.Font = new DXFont(StringLookup.Get(10242), 10f, DXFontStyle.Bold);
            this.PageInfo.ForeColor = Color.Black;
            this.PageInfo.Name = StringLookup.Get(33257);
            // 
            // DataField
            // 
            this.DataField.BackColor = Color.Transparent;
            this.DataField.BorderColor = Color.Black;
            this.DataField.Borders = BorderSide.None;
            this.DataField.BorderWidth = 1f;
            this.DataField.Font = new DXFont(StringLookup.Get(10242), 10f);
            this.DataField.ForeColor = Color.Black;
            this.DataField.Name = StringLookup.Get(33137);
            this.DataField.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            // 
            // Fax
            // 
            this.Fax.Description = StringLookup.Get(2373);
            this.Fax.Name = StringLookup.Get(2373);
            // 
            // FindingFormattedName
            // 
            this.FindingFormattedName.DataMember = StringLookup.Get(36634);
            this.FindingFormattedName.Expression = StringLookup.Get(36687);
            this.FindingFormattedName.Name = StringLookup.Get(36871);
            // 
            // ResultDisplay
            // 
            this.ResultDisplay.DataMember = StringLookup.Get(36912);
            this.ResultDisplay.Expression = StringLookup.Get(36957);
            this.ResultDisplay.Name = StringLookup.Get(37030);
            // 
            // NormalResultCaption
            // 
            this.NormalResultCaption.Description = StringLookup.Get(37057);
            this.NormalResultCaption.Name = StringLookup.Get(37100);
            this.NormalResultCaption.ValueInfo = StringLookup.Get(37139);
            // 
            // AbnormalResultCaption
            // 
            this.AbnormalResultCaption.Description = StringLookup.Get(37152);
            this.AbnormalResultCaption.Name = StringLookup.Get(37199);
            this.AbnormalResultCaption.ValueInfo = StringLookup.Get(2656);
            // 
            // TitleReportComment
            // 
            this.TitleReportComment.DisplayName = StringLookup.Get(37242);
            this.TitleReportComment.Expression = StringLookup.Get(37279);
            this.TitleReportComment.Name = StringLookup.Get(37242);
            // 
            // ToxicologyVerificationLabel
            // 
            this.ToxicologyVerificationLabel.DataMember = StringLookup.Get(36912);
            this.ToxicologyVerificationLabel.Expression = resources.GetString(StringLookup.Get(37404));
            this.ToxicologyVerificationLabel.Name = StringLookup.Get(37481);
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = Color.DarkGray;
            this.xrControlStyle1.Name = StringLookup.Get(10372);
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            // 
            // ShowCollectionTime
            // 
            this.ShowCollectionTime.Name = StringLookup.Get(37536);
            this.ShowCollectionTime.Type = typeof(bool);
            this.ShowCollectionTime.ValueInfo = StringLookup.Get(10051);
            // 
            // collectionDateFormatted
            // 
            this.collectionDateFormatted.Expression = StringLookup.Get(37573);
            this.collectionDateFormatted.Name = StringLookup.Get(37735);
            // 
            // receivedDateFormatted
            // 
            this.receivedDateFormatted.Expression = StringLookup.Get(37782);
            this.receivedDateFormatted.Name = StringLookup.Get(37932);
            // 
            // reportedDateFormatted
            // 
            this.reportedDateFormatted.Expression = StringLookup.Get(37975);
            this.reportedDateFormatted.Name = StringLookup.Get(38125);
            // 
            // TitlePatologia
            // 
            this.TitlePatologia.DataMember = StringLookup.Get(38168);
            this.TitlePatologia.Expression = StringLookup.Get(38199);
            this.TitlePatologia.Name = StringLookup.Get(38469);
            // 
            // HeaderAddressAlign
            // 
            this.HeaderAddressAlign.Description = StringLookup.Get(12954);
            this.HeaderAddressAlign.Name = "HeaderAddressAlign";
            this.HeaderAddressAlign.ValueInfo = StringLookup.Get(2899);
            this.HeaderAddressAlign.Visible = false;
            // 
            // xrLabel_WaterMarkCancelled
            // 
            this.xrLabel_WaterMarkCancelled.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(38498))});
            this.xrLabel_WaterMarkCancelled.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
            this.xrLabel_WaterMarkCancelled.LocationFloat = new PointFloat(1.039521f, 10.00001f);
            this.xrLabel_WaterMarkCancelled.Name = StringLookup.Get(38535);
            this.xrLabel_WaterMarkCancelled.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.xrLabel_WaterMarkCancelled.SizeF = new SizeF(39.3194f, 23f);
            this.xrLabel_WaterMarkCancelled.StylePriority.UseFont = false;
            this.xrLabel_WaterMarkCancelled.StylePriority.UseTextAlignment = false;
            this.xrLabel_WaterMarkCancelled.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrLabel_WaterMarkCancelled.PrintOnPage += new PrintOnPageEventHandler(this.xrLabel1_PrintOnPage);
            // 
            // LaboratoryResultDataSource
            // 
            this.LaboratoryResultDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.LaboratoryResultViewModel);
            this.LaboratoryResultDataSource.Name = StringLookup.Get(38588);
            // 
            // LaboratoryResultBlank
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.FindingFormattedName,
            this.ResultDisplay,
            this.TitleReportComment,
            this.ToxicologyVerificationLabel,
            this.collectionDateFormatted,
            this.receivedDateFormatted,
            this.reportedDateFormatted,
            this.TitlePatologia});
            this.ComponentStorage.AddRange(new IComponent[] {
            this.LaboratoryResultDataSource});
            this.DataSource = this.LaboratoryResultDataSource;
            this.Margins = new DXMargins(25f, 29f, 109f, 96f);
            this.Parameters.AddRange(new Parameter[] {
            this.Address,
            this.Fax,
            this.Url,
            this.Phone,
            this.NormalResultCaption,
            this.AbnormalResultCaption,
            this.FooterDescription,
            this.ShowCollectionTime,
            this.HeaderAddressAlign});
            this.ScriptsSource = StringLookup.Get(38641);
            this.SnapGridSize = 6f;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.Title,
            this.FieldCaption,
            this.PageInfo,
            this.DataField,
            this.xrControlStyle1});
            this.Version = StringLookup.Get(14244);
            this.AfterPrint += new EventHandler(this.LaboratoryResults_AfterPrint);
            ((ISupportInitialize)this.LaboratoryResultDataSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
