using System;
using System.Collections.Generic;
using System.ComponentModel;
using Aoe;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.Core.Shared.Enums;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    [ReportTemplate(ReportTypeEnum.FAX)]
	public partial class LaboratoryResultsFax : DevExpress.XtraReports.UI.XtraReport
	{
        private const string Canceled = "Canceled";
        bool _hideFirstHeader; 
        private List<int> listWatermarks;
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRControlStyle Title;
        private XRControlStyle FieldCaption;
        private XRControlStyle PageInfo;
        private XRControlStyle DataField;
        private GroupHeaderBand GroupHeader_Order;
        private XRLabel xrLabel1;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        private XRLabel xrLabel25;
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
        private XRTableCell xrTableCell53;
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
        private XRTable xrTable19;
        private XRTableRow xrTableRow38;
        private XRTableCell xrTableCell119;
        private XRTableCell xrTableCell120;
        private XRTableCell xrTableCell121;
        private XRTableCell xrTableCell122;
        private XRTableCell xrTableCell123;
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
        private Parameter Address;
        private Parameter Fax;
        private Parameter Url;
        private Parameter Phone;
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
        private CalculatedField FindingFormattedName;
        private SubBand SubBandM2MOrganismComment;
        private SubBand SubBandSensitivityHeader;
        private XRLabel xrLabel37;
        private CalculatedField ResultDisplay;
        private SubBand SubBandComments;
        private DetailReportBand DetailReport_PathologyResult;
        private DetailBand Detail14;
        private XRRichText xrRichResult;
        private GroupHeaderBand GroupHeader_GroupSort;
        private Parameter NormalResultCaption;
        private Parameter AbnormalResultCaption;
        private Parameter FooterDescription;
        private GroupHeaderBand GroupHeaderHeaderStandarReport;
        private XRTable xrTable7;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell72;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell74;
        private XRTableCell xrTableCell76;
        private XRTableCell xrTableCell77;
        private XRTableCell xrTableCell82;
        private SubBand SubBand_AdditionalCopies;
        private SubBand SubBand_ReportCancelationReason;
        private XRLabel xrLabel46;
        private XRLabel xrLabel45;
        private XRLabel xrLabel47;
        private SubBand SubBand_ToxNormalComment;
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
        private SubBand SubBand2;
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
        private Parameter ShowCollectionTime;
        private CalculatedField collectionDateFormatted;
        private CalculatedField receivedDateFormatted;
        private CalculatedField reportedDateFormatted;
        private CalculatedField TitlePatologia;
        private XRTable xrTable2;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell60;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell61;
        private XRLabel xrLabel63;
        private XRRichText xrRichText3;
        private XRLabel xrLabel64;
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
        private GroupFooterBand GroupFooter1;
        private GroupHeaderBand GroupHeader2;
        private XRLabel xrLabel57;
        private Parameter LabnamHeader;
        private XRLabel xrLabel20;
        private SubBand SubBand3;
        private SubBand SubBand4;
        private XRRichText xrRichText22;
        private XRRichText xrRichText23;
        private GroupHeaderBand GroupHeader3;
        private XRLabel xrLabel22;
        private SubBand SubBand5;
        private XRLabel xrLabel24;
        private Parameter HeaderAddressAlign;
        private XRRichText xrRichText_CommentFooter;
        private SubBand SubBand6;
        private XRRichText xrRichText24;
        private SubBand SubBand7;
        private XRRichText xrRichText25;
        private XRLabel xrLabel39;
        private GroupHeaderBand GroupHeaderGroupTestSort;
        private GroupHeaderBand GroupHeaderParentTestSort;

        public LaboratoryResultsFax()
		{
			InitializeComponent();
            listWatermarks = new List<int>();
        }

        private void GroupHeader2_BeforePrint(object sender, CancelEventArgs e)
        {
            _hideFirstHeader = true;
        }

        private void xrLabel1_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            if (sender != null)
            {
				var xrLabelSender = sender as DevExpress.XtraReports.UI.XRLabel;
				if (xrLabelSender != null)
				{
					if (xrLabelSender.Tag != null)
					{
                        if ((bool)xrLabelSender.Tag && listWatermarks != null)
                        {
                            listWatermarks.Add(e.PageIndex);
                        }
                    }
                }
            }
        }

        private void LaboratoryResults_AfterPrint(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraPrinting.Page page in this.PrintingSystem.Pages)
            {
                if (listWatermarks.IndexOf(page.Index) != -1)
                    page.AssignWatermark((DevExpress.XtraPrinting.Drawing.PageWatermark)ReportHelper.CreateWatermark(Properties.Resources.LitBlue, System.Drawing.Color.Gray));
            }
        }

        private void GroupHeader_ReportType_BeforePrint(object sender, CancelEventArgs e)
        {
            e.Cancel = _hideFirstHeader;
            _hideFirstHeader = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
