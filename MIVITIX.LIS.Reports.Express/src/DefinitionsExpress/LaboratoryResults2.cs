/*
 * Defines a DevExpress XtraReport that the ReportTemplate attribute ties to
 * ReportTypeEnum.LaboratoryResults, and that also implements Aoe.ILogoSettable. The constructor's
 * only step is InitializeComponent, so the band, control, parameter and data source fields
 * declared here get any setup they have there. SetLogo writes into xrPictureBox1 and takes its
 * alignment from a report parameter. GroupHeader2_BeforePrint only sets the _hideFirstHeader flag.
 * xrLabel1_PrintOnPage appends a page index to listWatermarks whenever a label whose Tag is true
 * prints. Both handlers keep state in instance fields, so that state belongs to a single report
 * object and lasts as long as it does.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.Attributes;


namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportTemplate(ReportTypeEnum.LaboratoryResults)]
    public partial class LaboratoryResults2 : XtraReport, Aoe.ILogoSettable
    {
        const string Canceled = "Canceled";
        /// <summary>
        /// Starts false; GroupHeader2_BeforePrint turns it on and nothing in the class turns it
        /// off, so once set it stays true for this instance.
        /// </summary>
        private bool _hideFirstHeader = false;
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// XRControlStyle objects are named styles that controls can point to, so shared fonts,
        /// colours and borders can be changed in one place.
        /// </summary>
        private XRControlStyle Title;
        private XRControlStyle FieldCaption;
        private XRControlStyle PageInfo;
        private XRControlStyle DataField;
        /// <summary>
        /// A GroupHeaderBand prints at the start of each group of rows that share a group field
        /// value, before the detail rows of that group.
        /// </summary>
        private GroupHeaderBand GroupHeader_Order;
        /// <summary>
        /// xrLabel1_PrintOnPage casts the sender's Tag to bool, so any label it handles must hold
        /// either null or a boxed bool in Tag.
        /// </summary>
        private XRLabel xrLabel1;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        /// <summary>
        /// SetLogo writes this control's Image and ImageAlignment on every call, replacing whatever
        /// was there before.
        /// </summary>
        private XRPictureBox xrPictureBox1;
        private XRLabel xrLabel25;
        /// <summary>
        /// A DetailReportBand prints the rows of a nested data member, using its own detail band,
        /// once for each row of its parent band.
        /// </summary>
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private GroupHeaderBand GroupHeader_ParentTest;
        private GroupHeaderBand GroupHeader_GroupTestName;
        private XRLabel xrLabel3;
        private XRLabel xrLabel4;
        private XRTable xrTable3;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell18;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell19;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell20;
        private XRTable xrTable4;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell22;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell31;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell35;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell39;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell17;
        private XRTable xrTable5;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell26;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell54;
        private XRTableCell xrTableCell55;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell57;
        private XRTableCell xrTableCell47;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell51;
        private XRTableRow xrTableRow20;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell32;
        private DetailReportBand DetailReport_MicrobiologyResults;
        private DetailBand Detail2;
        private GroupHeaderBand GroupHeader4;
        private XRLabel xrLabel2;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private XRLabel xrLabel10;
        private DetailReportBand DetailReport3;
        private DetailBand Detail4;
        private XRLabel xrLabel11;
        private DetailReportBand DetailReport4;
        private DetailBand Detail5;
        private DetailReportBand DetailReport_SpecimenValidity;
        private DetailBand Detail6;
        private GroupHeaderBand GroupHeader6;
        private XRTable xrTable9;
        private XRTableRow xrTableRow24;
        private XRTableCell xrTableCell79;
        private XRTableCell xrTableCell80;
        private XRTableCell xrTableCell81;
        private DetailReportBand DetailReport_ImmunoassayScreen;
        private DetailBand Detail7;
        private GroupHeaderBand GroupHeader7;
        private XRTable xrTable11;
        private XRTableRow xrTableRow27;
        private XRTableCell xrTableCell86;
        private XRTableCell xrTableCell87;
        private XRTableCell xrTableCell88;
        private DetailReportBand DetailReport_ExpectedPositive;
        private DetailBand Detail8;
        private GroupHeaderBand GroupHeader8;
        private XRTable xrTable12;
        private XRTableRow xrTableRow28;
        private XRTableCell xrTableCell89;
        private XRTableRow xrTableRow29;
        private XRTableCell xrTableCell90;
        private XRTableCell xrTableCell91;
        private XRTableCell xrTableCell92;
        private XRTableCell xrTableCell93;
        private XRTable xrTable13;
        private XRTableRow xrTableRow30;
        private XRTableCell xrTableCell94;
        private XRTableCell xrTableCell95;
        private XRTableCell xrTableCell96;
        private XRTableCell xrTableCell97;
        private DetailReportBand DetailReport_UnexpectedNegativeResult;
        private DetailBand Detail9;
        private GroupHeaderBand GroupHeader9;
        private XRTable xrTable14;
        private XRTableRow xrTableRow31;
        private XRTableCell xrTableCell98;
        private XRTableRow xrTableRow32;
        private XRTableCell xrTableCell99;
        private XRTableCell xrTableCell100;
        private XRTableCell xrTableCell101;
        private XRTableCell xrTableCell102;
        private XRTable xrTable15;
        private XRTableRow xrTableRow33;
        private XRTableCell xrTableCell103;
        private XRTableCell xrTableCell104;
        private XRTableCell xrTableCell105;
        private XRTableCell xrTableCell106;
        private DetailReportBand DetailReport_UnexpectedPositive;
        private DetailBand Detail10;
        private GroupHeaderBand GroupHeader10;
        private XRTable xrTable16;
        private XRTableRow xrTableRow34;
        private XRTableCell xrTableCell107;
        private XRTableRow xrTableRow35;
        private XRTableCell xrTableCell108;
        private XRTableCell xrTableCell109;
        private XRTableCell xrTableCell110;
        private XRTable xrTable17;
        private XRTableRow xrTableRow36;
        private XRTableCell xrTableCell111;
        private XRTableCell xrTableCell112;
        private XRTableCell xrTableCell113;
        private DetailReportBand DetailReport_ToxNormalResults;
        private DetailBand Detail11;
        private GroupHeaderBand GroupHeader11;
        private XRTable xrTable18;
        private XRTableRow xrTableRow37;
        private XRTableCell xrTableCell114;
        private XRTableCell xrTableCell115;
        private XRTableCell xrTableCell116;
        private XRTableCell xrTableCell117;
        private GroupHeaderBand GroupHeaderGroupTest;
        private XRLabel xrLabel6;
        private GroupHeaderBand GroupHeaderParentTest;
        private XRLabel xrLabel7;
        private DetailReportBand DetailReport_PreviousResults;
        private DetailBand Detail12;
        private GroupHeaderBand GroupHeader14;
        private XRTable xrTable20;
        private XRTableRow xrTableRow39;
        private XRTableCell xrTableCell124;
        private XRTableRow xrTableRow40;
        private XRTableCell xrTableCell125;
        private XRTableCell xrTableCell126;
        private XRTable xrTable21;
        private XRTableRow xrTableRow41;
        private XRTableCell xrTableCell127;
        private XRTableCell xrTableCell131;
        private XRTableCell xrTableCell128;
        private XRTableCell xrTableCell130;
        private XRTableCell xrTableCell129;
        private XRTableRow xrTableRow42;
        private XRTableCell xrTableCell132;
        private XRTableCell xrTableCell133;
        private XRTableCell xrTableCell134;
        private XRTableCell xrTableCell135;
        private XRTableCell xrTableCell136;
        /// <summary>
        /// Report parameters store their Value as object. A reader must convert it, as SetLogo does
        /// with ToString, and has to allow for a null value.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter Address;
        private DevExpress.XtraReports.Parameters.Parameter Fax;
        private DevExpress.XtraReports.Parameters.Parameter Url;
        private DevExpress.XtraReports.Parameters.Parameter Phone;
        private DetailReportBand DetailReport_AbnormalResults;
        private DetailBand Detail13;
        private XRTable xrTable22;
        private XRTableRow xrTableRow43;
        private XRTableCell xrTableCell137;
        private XRTableCell xrTableCell138;
        private XRTableCell xrTableCell139;
        private XRTableCell xrTableCell140;
        private XRTableCell xrTableCell141;
        private XRTableCell xrTableCell142;
        private XRTableCell xrTableCell143;
        private GroupHeaderBand GroupHeader5;
        private XRLabel xrLabel5;
        /// <summary>
        /// XRPageInfo controls show print-time values, such as page numbers or the current date,
        /// rather than data source fields.
        /// </summary>
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel8;
        private XRLabel xrLabel9;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRLabel xrLabel15;
        private XRLabel xrLabel16;
        private XRLabel xrLabel17;
        private XRLabel xrLabel18;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell75;
        /// <summary>
        /// A SubBand prints straight after its parent band and can be hidden on its own, without
        /// hiding the parent.
        /// </summary>
        private SubBand SubBandResultReportComment;
        private XRLabel xrLabel19;
        private SubBand SubBandPreliminaryResultComment;
        private XRLabel xrLabel21;
        private XRLabel xrLabel23;
        private SubBand SubBandFinalResultComment;
        private XRLabel xrLabel28;
        private SubBand SubBandSouces;
        private XRLabel xrLabel29;
        private XRLabel xrLabel30;
        private SubBand SubBandMicroCollectionSitesDisplayText;
        private XRLabel xrLabel31;
        private XRLabel xrLabel32;
        private SubBand SubBandCollected;
        private XRLabel xrLabel33;
        private XRLabel xrLabel34;
        private SubBand SubBandOrganismComment;
        /// <summary>
        /// CalculatedField values are computed for each data row from an expression, not read
        /// directly from the data source.
        /// </summary>
        private CalculatedField FindingFormattedName;
        private SubBand SubBandM2MOrganismComment;
        private SubBand SubBandSensitivityHeader;
        private XRLabel xrLabel37;
        private CalculatedField ResultDisplay;
        private SubBand SubBandComments;
        private DetailReportBand DetailReport_PathologyResult;
        private DetailBand Detail14;
        /// <summary>
        /// XRRichText controls render formatted RTF or HTML content instead of plain text.
        /// </summary>
        private XRRichText xrRichResult;
        private GroupHeaderBand GroupHeader_GroupSort;
        private DevExpress.XtraReports.Parameters.Parameter NormalResultCaption;
        private DevExpress.XtraReports.Parameters.Parameter AbnormalResultCaption;
        private DevExpress.XtraReports.Parameters.Parameter FooterDescription;
        private GroupHeaderBand GroupHeaderHeaderStandarReport;
        private XRTable xrTable7;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell72;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell74;
        private XRTableCell xrTableCell76;
        private XRTableCell xrTableCell77;
        private XRTableCell xrTableCell78;
        private XRTableCell xrTableCell82;
        private SubBand SubBand_AdditionalCopies;
        private SubBand SubBand_ReportCancelationReason;
        private XRLabel xrLabel46;
        private XRLabel xrLabel45;
        private XRLabel xrLabel47;
        private SubBand SubBand_ToxNormalComment;
        /// <summary>
        /// ObjectDataSource comes from DevExpress.DataAccess.ObjectBinding; it binds the report to
        /// .NET objects rather than to a database query.
        /// </summary>
        private ObjectDataSource LaboratoryResultDataSource;
        private GroupHeaderBand GroupHeader_ReportType;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell3;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell5;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell12;
        private CalculatedField TitleReportComment;
        private XRRichText xrRichText1;
        private XRRichText xrRichText2;
        private GroupHeaderBand GroupHeader_ParentTestSort;
        private SubBand SubBand_ValidityComment;
        private SubBand SubBand_ScreenComment;
        private DetailReportBand DetailReport1;
        private DetailBand Detail15;
        private GroupHeaderBand GroupHeader1;
        private XRLabel xrLabel54;
        private XRLabel xrLabel55;
        private CalculatedField ToxicologyVerificationLabel;
        private SubBand SubBand1;
        private XRTable xrTable6;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell64;
        private XRControlStyle xrControlStyle1;
        private XRLabel xrLabel62;
        private XRLabel xrLabel14;
        private XRLabel xrLabel56;
        private XRLabel xrLabel58;
        private XRLabel xrLabel59;
        private XRLabel xrLabel60;
        private XRLabel xrLabel61;
        private XRTable xrTable2;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell61;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell63;
        private SubBand SubBand2;
        private XRTableCell xrTableCell53;
        private XRTable xrTable23;
        private XRTableRow xrTableRow44;
        private XRTableCell xrTableCell41;
        private XRTableRow xrTableRow45;
        private XRTableCell xrTableCell67;
        private XRTable xrTable24;
        private XRTableRow xrTableRow46;
        private XRTableCell xrTableCell42;
        private XRTableRow xrTableRow47;
        private XRTableCell xrTableCell68;
        private XRTable xrTable25;
        private XRTableRow xrTableRow48;
        private XRTableCell xrTableCell43;
        private XRTableRow xrTableRow49;
        private XRTableCell xrTableCell69;
        private DevExpress.XtraReports.Parameters.Parameter ShowCollectionTime;
        private CalculatedField collectionDateFormatted;
        private CalculatedField receivedDateFormatted;
        private CalculatedField reportedDateFormatted;
        private CalculatedField TitlePatologia;
        private XRTable xrTable8;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell65;
        private XRTableRow xrTableRow21;
        private XRTableCell xrTableCell66;
        private XRLabel xrLabel63;
        private XRRichText xrRichText6;
        private XRRichText xrRichText5;
        private XRRichText xrRichText4;
        private XRRichText xrRichText7;
        private XRRichText xrRichText8;
        private XRRichText xrRichText9;
        private XRRichText xrRichText10;
        private XRRichText xrRichText11;
        private XRRichText xrRichText12;
        private XRRichText xrRichText15;
        private XRRichText xrRichText14;
        private XRRichText xrRichText13;
        private XRRichText xrRichText18;
        private XRRichText xrRichText17;
        private XRRichText xrRichText16;
        private XRRichText xrRichText21;
        private XRRichText xrRichText20;
        private XRRichText xrRichText19;
        private XRLabel xrLabel20;
        private XRRichText xrRichText3;
        /// <summary>
        /// A GroupFooterBand prints after the last row of its group, which makes it the counterpart
        /// of a GroupHeaderBand.
        /// </summary>
        private GroupFooterBand GroupFooter1;
        private GroupHeaderBand GroupHeader2;
        private XRLabel xrLabel22;
        private SubBand SubBand3;
        private XRRichText xrRichText22;
        private SubBand SubBand4;
        private XRRichText xrRichText23;
        private GroupHeaderBand GroupHeader3;
        private XRLabel xrLabel24;
        private SubBand SubBand5;
        private XRLabel xrLabel35;
        private DevExpress.XtraReports.Parameters.Parameter HeaderAddressAlign;
        private XRRichText xrRichText_CommentFooter;
        private GroupHeaderBand GroupHeader12;
        private XRLabel xrLabel36;
        private GroupHeaderBand GroupHeader13;
        private XRLabel xrLabel38;
        private SubBand SubBand6;
        private XRRichText xrRichText24;
        private DevExpress.XtraReports.Parameters.Parameter HideLabTech;
        private SubBand SubBand7;
        private XRRichText xrRichText25;
        private XRLabel xrLabel39;
        private GroupHeaderBand GroupHeader_GroupTestSort;
        private GroupHeaderBand GroupHeaderParentTestSort;

        /// <summary>
        /// C# fields such as xrPictureBox1 start out null. InitializeComponent is the only step in
        /// this constructor, so SetLogo works only if that call gives xrPictureBox1 a value.
        /// </summary>
        public LaboratoryResults2()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Sets the logo for Aoe.ILogoSettable. The position comes from the report parameter named by
        /// XtraReportPositions.LogoPositionParameterName, not from an argument, so that parameter
        /// has to hold its value before this call. Calling it again replaces the image and reads
        /// the position again.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            // The explicit cast turns the DXImage argument into the System.Drawing Image type that
            // the picture box's Image property is assigned here.
            xrPictureBox1.Image = (Image)image;
            // Each ?. stops at a null. If the parameter lookup or its Value is null, alignment
            // becomes null instead of the call throwing, and the next line then chooses centre.
            string alignment = Parameters[(XtraReportPositions.LogoPositionParameterName)]?.Value?.ToString();
            // The mapping uses exact, case-sensitive string equality. A value equal to
            // LogoPositionLeft gives MiddleLeft, and one equal to LogoPositionRight gives
            // MiddleRight. Anything else, including null, an empty string or a value that differs
            // only in letter case, gives MiddleCenter. The vertical part is MiddleXxx in every
            // branch.
            xrPictureBox1.ImageAlignment = alignment == XtraReportPositions.LogoPositionLeft ? ImageAlignment.MiddleLeft
                : alignment == XtraReportPositions.LogoPositionRight ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter;
        }

        /// <summary>
        /// Leaves e.Cancel unchanged, so the band still prints. Running it many times has the same
        /// effect as running it once, because it only ever assigns true.
        /// </summary>
        private void GroupHeader2_BeforePrint(object sender, CancelEventArgs e)
        {
            _hideFirstHeader = true;
        }
        /// <summary>
        /// Created at declaration, so it is not null unless something assigns null later. It grows
        /// by one entry for each qualifying PrintOnPage call. A flagged label printing on the same
        /// page twice adds that page index twice, and nothing in the class clears the list, so
        /// rendering the same report object again appends further indexes.
        /// </summary>
        private List<int> listWatermarks = new List<int>();
        private void xrLabel1_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            // The as cast returns null for any sender that is not an XRLabel, and the check below
            // then skips that sender quietly instead of throwing.
            var label = (sender as XRLabel);

            if (label != null)
            {
                // The null test comes first, so an untagged label records nothing. A Tag holding a
                // non-bool object makes the (bool) unboxing throw InvalidCastException. Because &&
                // stops early, the listWatermarks check runs only after the cast has succeeded and
                // returned true.
                if (label.Tag != null && (bool)label.Tag && listWatermarks != null)
                {
                    // For example, a label tagged true that prints on pages with indexes 0 and 2
                    // leaves the list holding 0 and 2 in print order. With Tag false or null it
                    // adds nothing.
                    listWatermarks.Add(e.PageIndex);
                }
            }
        }
    }
}
