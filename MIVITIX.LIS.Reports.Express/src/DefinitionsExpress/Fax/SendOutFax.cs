/*
 * Lays out a DevExpress report whose rows come from an ObjectDataSource typed to SendOutDTO. Rows
 * are grouped first by two sorted fields in an outer band that repeats on every page and closes
 * with a line, then by one inner field. Each inner group prints a three-column header table above
 * four-column detail rows. Every font name, caption and binding expression comes from
 * StringLookup.Get by numeric key. The constructor builds the whole layout.
 */
using System.Drawing;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

public class SendOutFax : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
{
    private System.ComponentModel.IContainer components;
    private DetailBand detailBand;
    private TopMarginBand topMarginBand;
    private BottomMarginBand bottomMarginBand;
    private XRLabel headerSubtitleLabel;
    private XRLabel headerCaptionLabel;
    private Parameter parameter1;
    private Parameter parameter2;
    private Parameter parameter3;
    private Parameter parameter4;
    private GroupHeaderBand recipientGroupHeader;
    private XRLabel reportTitleLabel;
    private XRPageInfo pageNumberInfo;
    private XRPageInfo dateTimeInfo;
    private XRLabel footerLabel;
    private GroupHeaderBand sectionGroupHeader;
    private XRLabel recipientLabel;
    private XRLabel toCaptionLabel;
    private XRLabel groupCaptionLabel;
    private ObjectDataSource sendOutDataSource;
    private XRTable detailTable;
    private XRTableRow detailTableRow;
    private XRTableCell detailCell1;
    private XRTableCell detailCell2;
    private XRTableCell detailCell3;
    private XRTable headerTable;
    private XRTableRow headerTableRow;
    private XRTableCell headerCell1;
    private XRTableCell headerCell2;
    private XRLabel contactCaptionLabel;
    private XRLabel noteLabel;
    private XRTableCell detailCell4;
    private XRTableCell headerCell3;
    private XRLabel contactValueLabel;
    private XRLabel groupNameLabel;
    private XRLabel groupValueLabel2;
    private XRLabel groupValueLabel1;
    private XRLabel headerRightLabel;
    private GroupFooterBand recipientGroupFooter;
    private XRLine groupFooterLine;
    private XRLabel addressLabel;
    private XRLabel headerTitleLabel;
    private Parameter parameter5;
    private Parameter parameter6;

    public SendOutFax()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Satisfies ILogoSettable, but the image is ignored, so the layout never changes.
    /// </summary>
    public void SetLogo(DevExpress.Drawing.DXImage image)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// BeginInit/EndInit bracket the setup so tables and the data source apply settings together.
    /// Cell Weight values are ratios, not widths. The four detail weights sum to about 2.96, so the
    /// first cell gets 0.28/2.96, about 72 of 750 units. The header cells split the table
    /// differently: the first header cell gets 1/2.10, about 357 units. The top margin of 149 fits
    /// the 148.6-high top band.
    /// </summary>
    private void InitializeComponent()
    {
        detailBand = new DetailBand();
        detailTable = new XRTable();
        detailTableRow = new XRTableRow();
        detailCell1 = new XRTableCell();
        detailCell2 = new XRTableCell();
        detailCell3 = new XRTableCell();
        detailCell4 = new XRTableCell();
        topMarginBand = new TopMarginBand();
        headerTitleLabel = new XRLabel();
        headerSubtitleLabel = new XRLabel();
        headerCaptionLabel = new XRLabel();
        reportTitleLabel = new XRLabel();
        parameter1 = new Parameter();
        bottomMarginBand = new BottomMarginBand();
        pageNumberInfo = new XRPageInfo();
        dateTimeInfo = new XRPageInfo();
        footerLabel = new XRLabel();
        parameter4 = new Parameter();
        parameter2 = new Parameter();
        parameter3 = new Parameter();
        recipientGroupHeader = new GroupHeaderBand();
        addressLabel = new XRLabel();
        headerRightLabel = new XRLabel();
        contactValueLabel = new XRLabel();
        noteLabel = new XRLabel();
        contactCaptionLabel = new XRLabel();
        recipientLabel = new XRLabel();
        toCaptionLabel = new XRLabel();
        sectionGroupHeader = new GroupHeaderBand();
        groupValueLabel2 = new XRLabel();
        groupValueLabel1 = new XRLabel();
        groupNameLabel = new XRLabel();
        headerTable = new XRTable();
        headerTableRow = new XRTableRow();
        headerCell1 = new XRTableCell();
        headerCell2 = new XRTableCell();
        headerCell3 = new XRTableCell();
        groupCaptionLabel = new XRLabel();
        recipientGroupFooter = new GroupFooterBand();
        groupFooterLine = new XRLine();
        sendOutDataSource = new ObjectDataSource();
        parameter5 = new Parameter();
        parameter6 = new Parameter();
        ((System.ComponentModel.ISupportInitialize)detailTable).BeginInit();
        ((System.ComponentModel.ISupportInitialize)headerTable).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sendOutDataSource).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();

        detailBand.Controls.AddRange(new XRControl[] { detailTable });
        detailBand.HeightF = 25f;
        detailBand.Name = StringLookup.Get(5809);
        detailBand.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
        detailBand.TextAlignment = TextAlignment.TopLeft;

        detailTable.LocationFloat = new PointFloat(36.81946f, 0f);
        detailTable.Name = StringLookup.Get(7874);
        detailTable.Rows.AddRange(new XRTableRow[] { detailTableRow });
        detailTable.SizeF = new SizeF(750.1804f, 25f);

        detailTableRow.Cells.AddRange(new XRTableCell[] { detailCell1, detailCell2, detailCell3, detailCell4 });
        detailTableRow.Name = StringLookup.Get(7891);
        detailTableRow.Weight = 1d;

        detailCell1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(73853)) });
        detailCell1.Font = new DXFont(StringLookup.Get(5930), 9.75f);
        detailCell1.Multiline = true;
        detailCell1.Name = StringLookup.Get(7762);
        detailCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        detailCell1.StylePriority.UseFont = false;
        detailCell1.StylePriority.UseTextAlignment = false;
        detailCell1.Text = StringLookup.Get(7715);
        detailCell1.TextAlignment = TextAlignment.MiddleLeft;
        detailCell1.Weight = 0.2847095469706368;

        detailCell2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705)) });
        detailCell2.Font = new DXFont(StringLookup.Get(5930), 9.75f);
        detailCell2.Multiline = true;
        detailCell2.Name = StringLookup.Get(7830);
        detailCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        detailCell2.StylePriority.UseFont = false;
        detailCell2.StylePriority.UsePadding = false;
        detailCell2.StylePriority.UseTextAlignment = false;
        detailCell2.Text = StringLookup.Get(7830);
        detailCell2.TextAlignment = TextAlignment.MiddleLeft;
        detailCell2.Weight = 1.1246320840344248;

        detailCell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(69218)) });
        detailCell3.Font = new DXFont(StringLookup.Get(5930), 9.75f);
        detailCell3.Multiline = true;
        detailCell3.Name = StringLookup.Get(7796);
        detailCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        detailCell3.StylePriority.UseFont = false;
        detailCell3.StylePriority.UseTextAlignment = false;
        detailCell3.Text = StringLookup.Get(73874);
        detailCell3.TextAlignment = TextAlignment.MiddleLeft;
        detailCell3.Weight = 0.7598250312905895;

        detailCell4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050)) });
        detailCell4.Font = new DXFont(StringLookup.Get(5930), 9.75f);
        detailCell4.Multiline = true;
        detailCell4.Name = StringLookup.Get(7972);
        detailCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        detailCell4.StylePriority.UseFont = false;
        detailCell4.StylePriority.UsePadding = false;
        detailCell4.StylePriority.UseTextAlignment = false;
        detailCell4.TextAlignment = TextAlignment.MiddleLeft;
        detailCell4.Weight = 0.7913690244893274;

        topMarginBand.Controls.AddRange(new XRControl[] { headerTitleLabel, headerSubtitleLabel, headerCaptionLabel, reportTitleLabel });
        topMarginBand.HeightF = 148.625f;
        topMarginBand.Name = StringLookup.Get(5822);
        topMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
        topMarginBand.TextAlignment = TextAlignment.TopLeft;

        headerTitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646)) });
        headerTitleLabel.Font = new DXFont(StringLookup.Get(10242), 16f, DXFontStyle.Bold);
        headerTitleLabel.LocationFloat = new PointFloat(4.000092f, 47.45833f);
        headerTitleLabel.Multiline = true;
        headerTitleLabel.Name = StringLookup.Get(31673);
        headerTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerTitleLabel.SizeF = new SizeF(424.3889f, 51.12498f);
        headerTitleLabel.StylePriority.UseFont = false;
        headerTitleLabel.StylePriority.UseTextAlignment = false;
        headerTitleLabel.TextAlignment = TextAlignment.BottomLeft;

        headerSubtitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
        headerSubtitleLabel.Font = new DXFont(StringLookup.Get(5930), 7f, DXFontStyle.Bold | DXFontStyle.Italic);
        headerSubtitleLabel.ForeColor = Color.Black;
        headerSubtitleLabel.LocationFloat = new PointFloat(3.999996f, 113.7917f);
        headerSubtitleLabel.Name = StringLookup.Get(5941);
        headerSubtitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerSubtitleLabel.SizeF = new SizeF(347.3056f, 13.54166f);
        headerSubtitleLabel.StylePriority.UseFont = false;
        headerSubtitleLabel.StylePriority.UseForeColor = false;
        headerSubtitleLabel.StylePriority.UseTextAlignment = false;
        headerSubtitleLabel.Text = StringLookup.Get(5960);
        headerSubtitleLabel.TextAlignment = TextAlignment.TopLeft;

        headerCaptionLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)) });
        headerCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 7f, DXFontStyle.Bold | DXFontStyle.Italic);
        headerCaptionLabel.ForeColor = Color.Black;
        headerCaptionLabel.LocationFloat = new PointFloat(3.999996f, 98.58331f);
        headerCaptionLabel.Name = StringLookup.Get(6107);
        headerCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerCaptionLabel.SizeF = new SizeF(347.3056f, 15.20834f);
        headerCaptionLabel.StylePriority.UseFont = false;
        headerCaptionLabel.StylePriority.UseForeColor = false;
        headerCaptionLabel.StylePriority.UseTextAlignment = false;
        headerCaptionLabel.TextAlignment = TextAlignment.TopLeft;

        reportTitleLabel.Font = new DXFont(StringLookup.Get(5930), 22f, DXFontStyle.Bold);
        reportTitleLabel.LocationFloat = new PointFloat(450.264f, 81.62502f);
        reportTitleLabel.Name = StringLookup.Get(6314);
        reportTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        reportTitleLabel.SizeF = new SizeF(346.7361f, 38.24998f);
        reportTitleLabel.StylePriority.UseFont = false;
        reportTitleLabel.StylePriority.UseTextAlignment = false;
        reportTitleLabel.Text = StringLookup.Get(73893);
        reportTitleLabel.TextAlignment = TextAlignment.MiddleRight;

        parameter1.Description = StringLookup.Get(2347);
        parameter1.Name = StringLookup.Get(2347);

        bottomMarginBand.Controls.AddRange(new XRControl[] { pageNumberInfo, dateTimeInfo, footerLabel });
        bottomMarginBand.HeightF = 56.20832f;
        bottomMarginBand.Name = StringLookup.Get(6380);
        bottomMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
        bottomMarginBand.TextAlignment = TextAlignment.TopLeft;

        pageNumberInfo.Font = new DXFont(StringLookup.Get(5930), 9f);
        pageNumberInfo.LocationFloat = new PointFloat(653.2084f, 0f);
        pageNumberInfo.Name = StringLookup.Get(6405);
        pageNumberInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        pageNumberInfo.SizeF = new SizeF(143.7915f, 18.83335f);
        pageNumberInfo.StylePriority.UseFont = false;
        pageNumberInfo.StylePriority.UseTextAlignment = false;
        pageNumberInfo.TextAlignment = TextAlignment.TopRight;
        pageNumberInfo.TextFormatString = StringLookup.Get(6428);

        dateTimeInfo.Font = new DXFont(StringLookup.Get(5930), 9.75f);
        dateTimeInfo.LocationFloat = new PointFloat(315.7083f, 0f);
        dateTimeInfo.Name = StringLookup.Get(6459);
        dateTimeInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        dateTimeInfo.PageInfo = PageInfo.DateTime;
        dateTimeInfo.SizeF = new SizeF(155.2083f, 22.83331f);
        dateTimeInfo.StylePriority.UseFont = false;
        dateTimeInfo.StylePriority.UseTextAlignment = false;
        dateTimeInfo.TextAlignment = TextAlignment.MiddleCenter;
        dateTimeInfo.TextFormatString = StringLookup.Get(6482);

        footerLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)) });
        footerLabel.Font = new DXFont(StringLookup.Get(5930), 8f);
        footerLabel.ForeColor = Color.Black;
        footerLabel.LocationFloat = new PointFloat(1.589457E-05f, 0f);
        footerLabel.Name = StringLookup.Get(6572);
        footerLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        footerLabel.SizeF = new SizeF(187.5f, 22.83331f);
        footerLabel.StylePriority.UseBackColor = false;
        footerLabel.StylePriority.UseFont = false;
        footerLabel.StylePriority.UseForeColor = false;
        footerLabel.StylePriority.UseTextAlignment = false;
        footerLabel.TextAlignment = TextAlignment.MiddleLeft;

        parameter4.Description = StringLookup.Get(2380);
        parameter4.Name = StringLookup.Get(2380);

        parameter2.Description = StringLookup.Get(2373);
        parameter2.Name = StringLookup.Get(2373);

        parameter3.Description = StringLookup.Get(2362);
        parameter3.Name = StringLookup.Get(2362);

        recipientGroupHeader.Controls.AddRange(new XRControl[] { addressLabel, headerRightLabel, contactValueLabel, noteLabel, contactCaptionLabel, recipientLabel, toCaptionLabel });
        recipientGroupHeader.GroupFields.AddRange(new GroupField[]
        {
            new GroupField(StringLookup.Get(27432), XRColumnSortOrder.Ascending),
            new GroupField(StringLookup.Get(21889), XRColumnSortOrder.Ascending)
        });
        recipientGroupHeader.HeightF = 83.95827f;
        recipientGroupHeader.Level = 1;
        recipientGroupHeader.Name = StringLookup.Get(21908);
        recipientGroupHeader.RepeatEveryPage = true;

        addressLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(73910)) });
        addressLabel.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Italic);
        addressLabel.LocationFloat = new PointFloat(4.000092f, 22.99999f);
        addressLabel.Multiline = true;
        addressLabel.Name = StringLookup.Get(7016);
        addressLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        addressLabel.SizeF = new SizeF(776.9999f, 18f);
        addressLabel.StylePriority.UseFont = false;

        headerRightLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74248)) });
        headerRightLabel.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Italic);
        headerRightLabel.LocationFloat = new PointFloat(477.2084f, 0f);
        headerRightLabel.Multiline = true;
        headerRightLabel.Name = StringLookup.Get(6822);
        headerRightLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerRightLabel.SizeF = new SizeF(319.7919f, 18f);
        headerRightLabel.StylePriority.UseFont = false;
        headerRightLabel.StylePriority.UseTextAlignment = false;
        headerRightLabel.TextAlignment = TextAlignment.MiddleLeft;

        contactValueLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74388)) });
        contactValueLabel.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Italic);
        contactValueLabel.LocationFloat = new PointFloat(115.3751f, 40.99999f);
        contactValueLabel.Multiline = true;
        contactValueLabel.Name = StringLookup.Get(6654);
        contactValueLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        contactValueLabel.SizeF = new SizeF(665.6249f, 18.00003f);
        contactValueLabel.StylePriority.UseFont = false;
        contactValueLabel.StylePriority.UseTextAlignment = false;
        contactValueLabel.Text = StringLookup.Get(6654);
        contactValueLabel.TextAlignment = TextAlignment.MiddleLeft;

        noteLabel.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Italic);
        noteLabel.LocationFloat = new PointFloat(4.000092f, 59.00002f);
        noteLabel.Name = StringLookup.Get(6778);
        noteLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        noteLabel.SizeF = new SizeF(776.9999f, 18f);
        noteLabel.StylePriority.UseFont = false;
        noteLabel.StylePriority.UseTextAlignment = false;
        noteLabel.Text = StringLookup.Get(74425);
        noteLabel.TextAlignment = TextAlignment.MiddleLeft;

        contactCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Italic);
        contactCaptionLabel.LocationFloat = new PointFloat(4.000092f, 40.99999f);
        contactCaptionLabel.Name = StringLookup.Get(6710);
        contactCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        contactCaptionLabel.SizeF = new SizeF(111.375f, 18f);
        contactCaptionLabel.StylePriority.UseFont = false;
        contactCaptionLabel.StylePriority.UseTextAlignment = false;
        contactCaptionLabel.Text = StringLookup.Get(74486);
        contactCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;

        recipientLabel.Font = new DXFont(StringLookup.Get(5930), 11f, DXFontStyle.Bold);
        recipientLabel.LocationFloat = new PointFloat(61.29163f, 0f);
        recipientLabel.Name = StringLookup.Get(6922);
        recipientLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        recipientLabel.SizeF = new SizeF(388.9724f, 23f);
        recipientLabel.StylePriority.UseFont = false;
        recipientLabel.StylePriority.UseTextAlignment = false;
        recipientLabel.Text = StringLookup.Get(74527);
        recipientLabel.TextAlignment = TextAlignment.MiddleLeft;

        toCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
        toCaptionLabel.LocationFloat = new PointFloat(3.999964f, 0f);
        toCaptionLabel.Name = StringLookup.Get(7262);
        toCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        toCaptionLabel.SizeF = new SizeF(57.29166f, 23f);
        toCaptionLabel.StylePriority.UseFont = false;
        toCaptionLabel.StylePriority.UseTextAlignment = false;
        toCaptionLabel.Text = StringLookup.Get(7279);
        toCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;

        sectionGroupHeader.Controls.AddRange(new XRControl[] { groupValueLabel2, groupValueLabel1, groupNameLabel, headerTable, groupCaptionLabel });
        sectionGroupHeader.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(74596), XRColumnSortOrder.Ascending) });
        sectionGroupHeader.HeightF = 48f;
        sectionGroupHeader.Name = StringLookup.Get(74625);

        groupValueLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74662)) });
        groupValueLabel2.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
        groupValueLabel2.LocationFloat = new PointFloat(609.2152f, 0f);
        groupValueLabel2.Multiline = true;
        groupValueLabel2.Name = StringLookup.Get(20487);
        groupValueLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        groupValueLabel2.SizeF = new SizeF(187.7846f, 23f);
        groupValueLabel2.StylePriority.UseFont = false;
        groupValueLabel2.StylePriority.UseTextAlignment = false;
        groupValueLabel2.TextAlignment = TextAlignment.MiddleLeft;

        groupValueLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74719)) });
        groupValueLabel1.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
        groupValueLabel1.LocationFloat = new PointFloat(428.389f, 0f);
        groupValueLabel1.Multiline = true;
        groupValueLabel1.Name = StringLookup.Get(27199);
        groupValueLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        groupValueLabel1.SizeF = new SizeF(180.8262f, 23f);
        groupValueLabel1.StylePriority.UseFont = false;
        groupValueLabel1.StylePriority.UseTextAlignment = false;
        groupValueLabel1.TextAlignment = TextAlignment.MiddleLeft;

        groupNameLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(74770)) });
        groupNameLabel.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
        groupNameLabel.LocationFloat = new PointFloat(146.9166f, 0f);
        groupNameLabel.Multiline = true;
        groupNameLabel.Name = StringLookup.Get(7614);
        groupNameLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        groupNameLabel.SizeF = new SizeF(281.4724f, 23f);
        groupNameLabel.StylePriority.UseFont = false;
        groupNameLabel.StylePriority.UseTextAlignment = false;
        groupNameLabel.Text = StringLookup.Get(7614);
        groupNameLabel.TextAlignment = TextAlignment.MiddleLeft;

        headerTable.LocationFloat = new PointFloat(36.81946f, 23f);
        headerTable.Name = StringLookup.Get(7650);
        headerTable.Rows.AddRange(new XRTableRow[] { headerTableRow });
        headerTable.SizeF = new SizeF(750.1805f, 25f);

        headerTableRow.Cells.AddRange(new XRTableCell[] { headerCell1, headerCell2, headerCell3 });
        headerTableRow.Name = StringLookup.Get(7667);
        headerTableRow.Weight = 1d;

        headerCell1.BackColor = Color.Transparent;
        headerCell1.Borders = BorderSide.All;
        headerCell1.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
        headerCell1.Multiline = true;
        headerCell1.Name = StringLookup.Get(7690);
        headerCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerCell1.StylePriority.UseBackColor = false;
        headerCell1.StylePriority.UseBorders = false;
        headerCell1.StylePriority.UseFont = false;
        headerCell1.StylePriority.UseTextAlignment = false;
        headerCell1.Text = StringLookup.Get(7715);
        headerCell1.TextAlignment = TextAlignment.MiddleLeft;
        headerCell1.Weight = 1d;

        headerCell2.BackColor = Color.Transparent;
        headerCell2.Borders = BorderSide.All;
        headerCell2.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
        headerCell2.Multiline = true;
        headerCell2.Name = StringLookup.Get(7724);
        headerCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerCell2.StylePriority.UseBackColor = false;
        headerCell2.StylePriority.UseBorders = false;
        headerCell2.StylePriority.UseFont = false;
        headerCell2.StylePriority.UseTextAlignment = false;
        headerCell2.Text = StringLookup.Get(73874);
        headerCell2.TextAlignment = TextAlignment.MiddleLeft;
        headerCell2.Weight = 0.5391347015957213;

        headerCell3.BackColor = Color.Transparent;
        headerCell3.Borders = BorderSide.All;
        headerCell3.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
        headerCell3.Multiline = true;
        headerCell3.Name = StringLookup.Get(7914);
        headerCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        headerCell3.StylePriority.UseBackColor = false;
        headerCell3.StylePriority.UseBorders = false;
        headerCell3.StylePriority.UseFont = false;
        headerCell3.StylePriority.UsePadding = false;
        headerCell3.StylePriority.UseTextAlignment = false;
        headerCell3.Text = StringLookup.Get(18932);
        headerCell3.TextAlignment = TextAlignment.MiddleLeft;
        headerCell3.Weight = 0.561516603424154;

        groupCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
        groupCaptionLabel.LocationFloat = new PointFloat(36.81944f, 0f);
        groupCaptionLabel.Name = StringLookup.Get(7384);
        groupCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
        groupCaptionLabel.SizeF = new SizeF(110.0972f, 23f);
        groupCaptionLabel.StylePriority.UseFont = false;
        groupCaptionLabel.StylePriority.UseTextAlignment = false;
        groupCaptionLabel.Text = StringLookup.Get(74861);
        groupCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;

        recipientGroupFooter.Controls.AddRange(new XRControl[] { groupFooterLine });
        recipientGroupFooter.HeightF = 20.08324f;
        recipientGroupFooter.Level = 1;
        recipientGroupFooter.Name = StringLookup.Get(11013);

        groupFooterLine.LocationFloat = new PointFloat(0.0005642573f, 0f);
        groupFooterLine.Name = StringLookup.Get(6639);
        groupFooterLine.SizeF = new SizeF(796.9998f, 6.333351f);

        sendOutDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.SendOutDTO);
        sendOutDataSource.Name = StringLookup.Get(74890);

        parameter5.Name = StringLookup.Get(88938);
        parameter5.Visible = false;

        parameter6.Description = StringLookup.Get(12954);
        parameter6.Name = StringLookup.Get(2387);
        parameter6.ValueInfo = StringLookup.Get(2899);
        parameter6.Visible = false;

        Bands.AddRange(new Band[] { detailBand, topMarginBand, bottomMarginBand, recipientGroupHeader, sectionGroupHeader, recipientGroupFooter });
        ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { sendOutDataSource });
        DataSource = sendOutDataSource;
        Margins = new DXMargins(27f, 26f, 149f, 56f);
        Parameters.AddRange(new Parameter[] { parameter1, parameter2, parameter3, parameter4, parameter5, parameter6 });
        SnapGridSize = 6f;
        Version = StringLookup.Get(14244);

        ((System.ComponentModel.ISupportInitialize)detailTable).EndInit();
        ((System.ComponentModel.ISupportInitialize)headerTable).EndInit();
        ((System.ComponentModel.ISupportInitialize)sendOutDataSource).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
    }
}
