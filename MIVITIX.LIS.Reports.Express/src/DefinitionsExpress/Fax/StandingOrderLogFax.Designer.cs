#pragma warning disable 1591

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    partial class StandingOrderLogFax {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.tableDetail = new DevExpress.XtraReports.UI.XRTable();
            this.rowDetailTop = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTop1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTop2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTop3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTop4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowDetail = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellOne = new DevExpress.XtraReports.UI.XRTableCell();
            this.tablePatient = new DevExpress.XtraReports.UI.XRTable();
            this.rowPatientReport = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellPatientReport = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowPatientDetails = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellPatientDetails = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowContactDetails = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellContactDetails = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTwo = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableClinical = new DevExpress.XtraReports.UI.XRTable();
            this.rowClinicalRecord = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellClinicalRecord = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowPassport = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellPassport = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellThree = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableReferral = new DevExpress.XtraReports.UI.XRTable();
            this.rowReferralNote = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellReferralNote = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowConsultant = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellConsultant = new DevExpress.XtraReports.UI.XRTableCell();
            this.rowCoreDiagnosis = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellCoreDiagnosis = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellSuppression = new DevExpress.XtraReports.UI.XRTableCell();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.labelPatientId = new DevExpress.XtraReports.UI.XRLabel();
            this.labelPage = new DevExpress.XtraReports.UI.XRLabel();
            this.labelInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.labelTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.parameterApplicationSuppression = new DevExpress.XtraReports.Parameters.Parameter();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageInfoDateTime = new DevExpress.XtraReports.UI.XRPageInfo();
            this.labelCopyright = new DevExpress.XtraReports.UI.XRLabel();
            this.pageInfoPages = new DevExpress.XtraReports.UI.XRPageInfo();
            this.parameterApplicationSuppression2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterSite = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameterLabNo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ReportHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.labelHeaderLine1 = new DevExpress.XtraReports.UI.XRLabel();
            this.labelHeaderLine2 = new DevExpress.XtraReports.UI.XRLabel();
            this.labelHeaderLine3 = new DevExpress.XtraReports.UI.XRLabel();
            this.groupHeaderColumns = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tableColumnHeaders = new DevExpress.XtraReports.UI.XRTable();
            this.rowColumnHeaders = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellHeader1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeader2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeader3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellHeader4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupHeaderDoctor = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupFooterLine = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.lineSeparator = new DevExpress.XtraReports.UI.XRLine();
            this.groupHeaderSite = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.groupHeaderSentDate = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.tableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePatient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableClinical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableReferral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableColumnHeaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // Detail
            //
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableDetail});
            this.Detail.HeightF = 29.86673F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.Detail_BeforePrint);
            //
            // tableDetail
            //
            this.tableDetail.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableDetail.Name = "tableDetail";
            this.tableDetail.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowDetailTop,
            this.rowDetail});
            this.tableDetail.SizeF = new System.Drawing.SizeF(796.9999F, 29.86673F);
            //
            // rowDetailTop
            //
            this.rowDetailTop.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTop1,
            this.cellTop2,
            this.cellTop3,
            this.cellTop4});
            this.rowDetailTop.Name = "rowDetailTop";
            this.rowDetailTop.Weight = 0.028951727786557843D;
            //
            // cellTop1
            //
            this.cellTop1.Multiline = true;
            this.cellTop1.Name = "cellTop1";
            this.cellTop1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTop1.StylePriority.UsePadding = false;
            this.cellTop1.Weight = 0.8069113097013136D;
            //
            // cellTop2
            //
            this.cellTop2.Multiline = true;
            this.cellTop2.Name = "cellTop2";
            this.cellTop2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTop2.StylePriority.UsePadding = false;
            this.cellTop2.Weight = 0.5881746013147756D;
            //
            // cellTop3
            //
            this.cellTop3.Multiline = true;
            this.cellTop3.Name = "cellTop3";
            this.cellTop3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTop3.StylePriority.UsePadding = false;
            this.cellTop3.Weight = 0.910853277741555D;
            //
            // cellTop4
            //
            this.cellTop4.Font = new DevExpress.Drawing.DXFont("Courier New", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellTop4.Multiline = true;
            this.cellTop4.Name = "cellTop4";
            this.cellTop4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTop4.StylePriority.UseFont = false;
            this.cellTop4.StylePriority.UsePadding = false;
            this.cellTop4.StylePriority.UseTextAlignment = false;
            this.cellTop4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellTop4.Weight = 1.6940608112423559D;
            //
            // rowDetail
            //
            this.rowDetail.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellOne,
            this.cellTwo,
            this.cellThree,
            this.cellSuppression});
            this.rowDetail.Name = "rowDetail";
            this.rowDetail.Weight = 0.16906309057117708D;
            //
            // cellOne
            //
            this.cellOne.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tablePatient});
            this.cellOne.Multiline = true;
            this.cellOne.Name = "ONE";
            this.cellOne.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellOne.Tag = "ONE";
            this.cellOne.Text = "ONE";
            this.cellOne.Weight = 1.1833377673811227D;
            //
            // tablePatient
            //
            this.tablePatient.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tablePatient.Name = "tablePatient";
            this.tablePatient.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowPatientReport,
            this.rowPatientDetails,
            this.rowContactDetails});
            this.tablePatient.SizeF = new System.Drawing.SizeF(235.78F, 69.25004F);
            //
            // rowPatientReport
            //
            this.rowPatientReport.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellPatientReport});
            this.rowPatientReport.Name = "rowPatientReport";
            this.rowPatientReport.Weight = 1D;
            //
            // cellPatientReport
            //
            this.cellPatientReport.Font = new DevExpress.Drawing.DXFont("Courier New", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellPatientReport.Multiline = true;
            this.cellPatientReport.Name = "cellPatientReport";
            this.cellPatientReport.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellPatientReport.StylePriority.UseFont = false;
            this.cellPatientReport.StylePriority.UsePadding = false;
            this.cellPatientReport.StylePriority.UseTextAlignment = false;
            this.cellPatientReport.Text = "PATIENT REPORT";
            this.cellPatientReport.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellPatientReport.Weight = 1D;
            //
            // rowPatientDetails
            //
            this.rowPatientDetails.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellPatientDetails});
            this.rowPatientDetails.Name = "rowPatientDetails";
            this.rowPatientDetails.Weight = 1D;
            //
            // cellPatientDetails
            //
            this.cellPatientDetails.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellPatientDetails.Multiline = true;
            this.cellPatientDetails.Name = "cellPatientDetails";
            this.cellPatientDetails.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellPatientDetails.StylePriority.UseFont = false;
            this.cellPatientDetails.StylePriority.UsePadding = false;
            this.cellPatientDetails.StylePriority.UseTextAlignment = false;
            this.cellPatientDetails.Text = "PATIENT DETAILS";
            this.cellPatientDetails.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellPatientDetails.Weight = 1D;
            //
            // rowContactDetails
            //
            this.rowContactDetails.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellContactDetails});
            this.rowContactDetails.Name = "rowContactDetails";
            this.rowContactDetails.Weight = 1D;
            //
            // cellContactDetails
            //
            this.cellContactDetails.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellContactDetails.Multiline = true;
            this.cellContactDetails.Name = "cellContactDetails";
            this.cellContactDetails.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellContactDetails.StylePriority.UseFont = false;
            this.cellContactDetails.StylePriority.UsePadding = false;
            this.cellContactDetails.StylePriority.UseTextAlignment = false;
            this.cellContactDetails.Text = "CONTACT DETAILS";
            this.cellContactDetails.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellContactDetails.Weight = 1D;
            //
            // cellTwo
            //
            this.cellTwo.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableClinical});
            this.cellTwo.Multiline = true;
            this.cellTwo.Name = "TWO";
            this.cellTwo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellTwo.Tag = "ONE";
            this.cellTwo.Text = "TWO";
            this.cellTwo.Weight = 0.6739274007765022D;
            //
            // tableClinical
            //
            this.tableClinical.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableClinical.Name = "tableClinical";
            this.tableClinical.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowClinicalRecord,
            this.rowPassport});
            this.tableClinical.SizeF = new System.Drawing.SizeF(134.28F, 46.16668F);
            //
            // rowClinicalRecord
            //
            this.rowClinicalRecord.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellClinicalRecord});
            this.rowClinicalRecord.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.rowClinicalRecord.Name = "rowClinicalRecord";
            this.rowClinicalRecord.StylePriority.UseFont = false;
            this.rowClinicalRecord.Weight = 1D;
            //
            // cellClinicalRecord
            //
            this.cellClinicalRecord.Font = new DevExpress.Drawing.DXFont("Courier New", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellClinicalRecord.Multiline = true;
            this.cellClinicalRecord.Name = "cellClinicalRecord";
            this.cellClinicalRecord.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellClinicalRecord.StylePriority.UseFont = false;
            this.cellClinicalRecord.StylePriority.UsePadding = false;
            this.cellClinicalRecord.StylePriority.UseTextAlignment = false;
            this.cellClinicalRecord.Text = "CLINICAL RECORD";
            this.cellClinicalRecord.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellClinicalRecord.Weight = 1D;
            //
            // rowPassport
            //
            this.rowPassport.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellPassport});
            this.rowPassport.Name = "rowPassport";
            this.rowPassport.Weight = 1D;
            //
            // cellPassport
            //
            this.cellPassport.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellPassport.Multiline = true;
            this.cellPassport.Name = "cellPassport";
            this.cellPassport.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellPassport.StylePriority.UseFont = false;
            this.cellPassport.StylePriority.UsePadding = false;
            this.cellPassport.StylePriority.UseTextAlignment = false;
            this.cellPassport.Text = "PASSPORT";
            this.cellPassport.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellPassport.Weight = 1D;
            //
            // cellThree
            //
            this.cellThree.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableReferral});
            this.cellThree.Multiline = true;
            this.cellThree.Name = "THREE";
            this.cellThree.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellThree.Text = "THREE";
            this.cellThree.Weight = 0.7989460291378971D;
            //
            // tableReferral
            //
            this.tableReferral.LocationFloat = new DevExpress.Utils.PointFloat(0.0001220703F, 0F);
            this.tableReferral.Name = "tableReferral";
            this.tableReferral.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowReferralNote,
            this.rowConsultant,
            this.rowCoreDiagnosis});
            this.tableReferral.SizeF = new System.Drawing.SizeF(159.1898F, 69.25004F);
            //
            // rowReferralNote
            //
            this.rowReferralNote.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellReferralNote});
            this.rowReferralNote.Name = "rowReferralNote";
            this.rowReferralNote.Weight = 1D;
            //
            // cellReferralNote
            //
            this.cellReferralNote.Font = new DevExpress.Drawing.DXFont("Courier New", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellReferralNote.Multiline = true;
            this.cellReferralNote.Name = "cellReferralNote";
            this.cellReferralNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellReferralNote.StylePriority.UseFont = false;
            this.cellReferralNote.StylePriority.UsePadding = false;
            this.cellReferralNote.StylePriority.UseTextAlignment = false;
            this.cellReferralNote.Text = "REFERRAL NOTE";
            this.cellReferralNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellReferralNote.Weight = 1D;
            //
            // rowConsultant
            //
            this.rowConsultant.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellConsultant});
            this.rowConsultant.Name = "rowConsultant";
            this.rowConsultant.Weight = 1D;
            //
            // cellConsultant
            //
            this.cellConsultant.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ConsultantDetails.Text]")});
            this.cellConsultant.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellConsultant.Multiline = true;
            this.cellConsultant.Name = "cellConsultant";
            this.cellConsultant.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellConsultant.StylePriority.UseFont = false;
            this.cellConsultant.StylePriority.UsePadding = false;
            this.cellConsultant.StylePriority.UseTextAlignment = false;
            this.cellConsultant.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellConsultant.Weight = 1D;
            //
            // rowCoreDiagnosis
            //
            this.rowCoreDiagnosis.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellCoreDiagnosis});
            this.rowCoreDiagnosis.Name = "rowCoreDiagnosis";
            this.rowCoreDiagnosis.Weight = 1D;
            //
            // cellCoreDiagnosis
            //
            this.cellCoreDiagnosis.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.cellCoreDiagnosis.Multiline = true;
            this.cellCoreDiagnosis.Name = "cellCoreDiagnosis";
            this.cellCoreDiagnosis.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellCoreDiagnosis.StylePriority.UseFont = false;
            this.cellCoreDiagnosis.StylePriority.UsePadding = false;
            this.cellCoreDiagnosis.StylePriority.UseTextAlignment = false;
            this.cellCoreDiagnosis.Text = "CORE DIAGNOSIS";
            this.cellCoreDiagnosis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellCoreDiagnosis.Weight = 1D;
            //
            // cellSuppression
            //
            this.cellSuppression.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SuppressionDesc]")});
            this.cellSuppression.Font = new DevExpress.Drawing.DXFont("Courier New", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSuppression.Multiline = true;
            this.cellSuppression.Name = "cellSuppression";
            this.cellSuppression.Padding = new DevExpress.XtraPrinting.PaddingInfo(4, 2, 2, 0, 100F);
            this.cellSuppression.StylePriority.UseFont = false;
            this.cellSuppression.StylePriority.UsePadding = false;
            this.cellSuppression.StylePriority.UseTextAlignment = false;
            this.cellSuppression.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellSuppression.Weight = 1.3437888027044782D;
            //
            // TopMargin
            //
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelPatientId,
            this.labelPage,
            this.labelInfo,
            this.labelTitle});
            this.TopMargin.HeightF = 133F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // labelPatientId
            //
            this.labelPatientId.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "PATIENT ID (\'[SuppressionDesc]\')")});
            this.labelPatientId.Font = new DevExpress.Drawing.DXFont("Segoe UI", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labelPatientId.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 48.5F);
            this.labelPatientId.Multiline = true;
            this.labelPatientId.Name = "labelPatientId";
            this.labelPatientId.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPatientId.SizeF = new System.Drawing.SizeF(422.9292F, 51.12499F);
            this.labelPatientId.StylePriority.UseFont = false;
            this.labelPatientId.StylePriority.UseTextAlignment = false;
            this.labelPatientId.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            //
            // labelPage
            //
            this.labelPage.Font = new DevExpress.Drawing.DXFont("Courier New", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelPage.ForeColor = System.Drawing.Color.Black;
            this.labelPage.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 114.8333F);
            this.labelPage.Name = "labelPage";
            this.labelPage.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelPage.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.labelPage.StylePriority.UseFont = false;
            this.labelPage.StylePriority.UseForeColor = false;
            this.labelPage.StylePriority.UseTextAlignment = false;
            this.labelPage.Text = "Page:";
            this.labelPage.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // labelInfo
            //
            this.labelInfo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "\'INFO\'")});
            this.labelInfo.Font = new DevExpress.Drawing.DXFont("Courier New", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelInfo.ForeColor = System.Drawing.Color.Black;
            this.labelInfo.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 99.62498F);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelInfo.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.labelInfo.StylePriority.UseFont = false;
            this.labelInfo.StylePriority.UseForeColor = false;
            this.labelInfo.StylePriority.UseTextAlignment = false;
            this.labelInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // labelTitle
            //
            this.labelTitle.Font = new DevExpress.Drawing.DXFont("Mongolian Baiti", 18F);
            this.labelTitle.LocationFloat = new DevExpress.Utils.PointFloat(459.4582F, 94.75002F);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelTitle.SizeF = new System.Drawing.SizeF(337.5417F, 38.24999F);
            this.labelTitle.StylePriority.UseFont = false;
            this.labelTitle.StylePriority.UseTextAlignment = false;
            this.labelTitle.Text = "STANDING ORDER";
            this.labelTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            //
            // parameterApplicationSuppression
            //
            this.parameterApplicationSuppression.Description = "ApplicationSuppression";
            this.parameterApplicationSuppression.Name = "ApplicationSuppression";
            //
            // BottomMargin
            //
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageInfoDateTime,
            this.labelCopyright,
            this.pageInfoPages});
            this.BottomMargin.HeightF = 56.20832F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // pageInfoDateTime
            //
            this.pageInfoDateTime.Font = new DevExpress.Drawing.DXFont("Courier New", 8F);
            this.pageInfoDateTime.LocationFloat = new DevExpress.Utils.PointFloat(318.8126F, 0F);
            this.pageInfoDateTime.Name = "pageInfoDateTime";
            this.pageInfoDateTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDateTime.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfoDateTime.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageInfoDateTime.StylePriority.UseFont = false;
            this.pageInfoDateTime.StylePriority.UseTextAlignment = false;
            this.pageInfoDateTime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoDateTime.TextFormatString = "{0:dd-MMM-yyyy HH:mm}";
            //
            // labelCopyright
            //
            this.labelCopyright.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "\'COPYRIGHT NORTHWIND DIAGNOSTICS 2002 - \'+ [System!Now!Year]")});
            this.labelCopyright.Font = new DevExpress.Drawing.DXFont("Courier New", 8F);
            this.labelCopyright.ForeColor = System.Drawing.Color.Black;
            this.labelCopyright.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelCopyright.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            this.labelCopyright.StylePriority.UseBackColor = false;
            this.labelCopyright.StylePriority.UseFont = false;
            this.labelCopyright.StylePriority.UseForeColor = false;
            this.labelCopyright.StylePriority.UseTextAlignment = false;
            this.labelCopyright.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // pageInfoPages
            //
            this.pageInfoPages.Font = new DevExpress.Drawing.DXFont("Courier New", 9F);
            this.pageInfoPages.LocationFloat = new DevExpress.Utils.PointFloat(670.9167F, 0F);
            this.pageInfoPages.Name = "pageInfoPages";
            this.pageInfoPages.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoPages.SizeF = new System.Drawing.SizeF(126.0832F, 18.83335F);
            this.pageInfoPages.StylePriority.UseFont = false;
            this.pageInfoPages.StylePriority.UseTextAlignment = false;
            this.pageInfoPages.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            //
            // parameterApplicationSuppression2
            //
            this.parameterApplicationSuppression2.Description = "ApplicationSuppression";
            this.parameterApplicationSuppression2.Name = "ApplicationSuppression";
            //
            // parameterSite
            //
            this.parameterSite.Description = "Site";
            this.parameterSite.Name = "Site";
            //
            // parameterLabNo
            //
            this.parameterLabNo.Description = "LabNo";
            this.parameterLabNo.Name = "LabNo";
            //
            // ReportHeader
            //
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labelHeaderLine1,
            this.labelHeaderLine2,
            this.labelHeaderLine3});
            this.ReportHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("CurrentPatient.Site_Code", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.ReportHeader.HeightF = 67.00001F;
            this.ReportHeader.Level = 3;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.ReportHeader.RepeatEveryPage = true;
            //
            // labelHeaderLine1
            //
            this.labelHeaderLine1.Font = new DevExpress.Drawing.DXFont("Courier New", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.labelHeaderLine1.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 2.000014F);
            this.labelHeaderLine1.Name = "labelHeaderLine1";
            this.labelHeaderLine1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderLine1.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.labelHeaderLine1.StylePriority.UseFont = false;
            this.labelHeaderLine1.StylePriority.UseTextAlignment = false;
            this.labelHeaderLine1.Text = "HEADER LINE 1";
            this.labelHeaderLine1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            //
            // labelHeaderLine2
            //
            this.labelHeaderLine2.Font = new DevExpress.Drawing.DXFont("Courier New", 12F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelHeaderLine2.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 25F);
            this.labelHeaderLine2.Name = "labelHeaderLine2";
            this.labelHeaderLine2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderLine2.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.labelHeaderLine2.StylePriority.UseFont = false;
            this.labelHeaderLine2.StylePriority.UseTextAlignment = false;
            this.labelHeaderLine2.Text = "HEADER LINE 2";
            this.labelHeaderLine2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            //
            // labelHeaderLine3
            //
            this.labelHeaderLine3.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.labelHeaderLine3.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 48F);
            this.labelHeaderLine3.Name = "labelHeaderLine3";
            this.labelHeaderLine3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labelHeaderLine3.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            this.labelHeaderLine3.StylePriority.UseFont = false;
            this.labelHeaderLine3.StylePriority.UseTextAlignment = false;
            this.labelHeaderLine3.Text = "HEADER LINE 3";
            this.labelHeaderLine3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            //
            // groupHeaderColumns
            //
            this.groupHeaderColumns.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableColumnHeaders});
            this.groupHeaderColumns.HeightF = 61.45833F;
            this.groupHeaderColumns.Level = 2;
            this.groupHeaderColumns.Name = "groupHeaderColumns";
            this.groupHeaderColumns.RepeatEveryPage = true;
            //
            // tableColumnHeaders
            //
            this.tableColumnHeaders.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.tableColumnHeaders.Name = "tableColumnHeaders";
            this.tableColumnHeaders.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.rowColumnHeaders});
            this.tableColumnHeaders.SizeF = new System.Drawing.SizeF(797F, 61.45833F);
            //
            // rowColumnHeaders
            //
            this.rowColumnHeaders.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellHeader1,
            this.cellHeader2,
            this.cellHeader3,
            this.cellHeader4});
            this.rowColumnHeaders.Name = "rowColumnHeaders";
            this.rowColumnHeaders.Weight = 1.1568627211626838D;
            //
            // cellHeader1
            //
            this.cellHeader1.BackColor = System.Drawing.Color.Transparent;
            this.cellHeader1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellHeader1.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellHeader1.Multiline = true;
            this.cellHeader1.Name = "cellHeader1";
            this.cellHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 9, 0, 100F);
            this.cellHeader1.StylePriority.UseBackColor = false;
            this.cellHeader1.StylePriority.UseBorders = false;
            this.cellHeader1.StylePriority.UseFont = false;
            this.cellHeader1.StylePriority.UsePadding = false;
            this.cellHeader1.StylePriority.UseTextAlignment = false;
            this.cellHeader1.Text = "COLUMN 1";
            this.cellHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellHeader1.Weight = 2.743423063644584D;
            //
            // cellHeader2
            //
            this.cellHeader2.BackColor = System.Drawing.Color.Transparent;
            this.cellHeader2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellHeader2.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellHeader2.Multiline = true;
            this.cellHeader2.Name = "cellHeader2";
            this.cellHeader2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 9, 0, 100F);
            this.cellHeader2.StylePriority.UseBackColor = false;
            this.cellHeader2.StylePriority.UseBorders = false;
            this.cellHeader2.StylePriority.UseFont = false;
            this.cellHeader2.StylePriority.UsePadding = false;
            this.cellHeader2.StylePriority.UseTextAlignment = false;
            this.cellHeader2.Text = "COLUMN 2";
            this.cellHeader2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellHeader2.Weight = 1.5624177250176796D;
            //
            // cellHeader3
            //
            this.cellHeader3.BackColor = System.Drawing.Color.Transparent;
            this.cellHeader3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellHeader3.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellHeader3.Multiline = true;
            this.cellHeader3.Name = "cellHeader3";
            this.cellHeader3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 9, 0, 100F);
            this.cellHeader3.StylePriority.UseBackColor = false;
            this.cellHeader3.StylePriority.UseBorders = false;
            this.cellHeader3.StylePriority.UseFont = false;
            this.cellHeader3.StylePriority.UsePadding = false;
            this.cellHeader3.StylePriority.UseTextAlignment = false;
            this.cellHeader3.Text = "COLUMN 3";
            this.cellHeader3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellHeader3.Weight = 1.8522586091629791D;
            //
            // cellHeader4
            //
            this.cellHeader4.BackColor = System.Drawing.Color.Transparent;
            this.cellHeader4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.cellHeader4.Font = new DevExpress.Drawing.DXFont("Courier New", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellHeader4.Multiline = true;
            this.cellHeader4.Name = "cellHeader4";
            this.cellHeader4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 9, 0, 100F);
            this.cellHeader4.StylePriority.UseBackColor = false;
            this.cellHeader4.StylePriority.UseBorders = false;
            this.cellHeader4.StylePriority.UseFont = false;
            this.cellHeader4.StylePriority.UsePadding = false;
            this.cellHeader4.StylePriority.UseTextAlignment = false;
            this.cellHeader4.Text = "COLUMN 4";
            this.cellHeader4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.cellHeader4.Weight = 3.115410597565969D;
            //
            // groupHeaderDoctor
            //
            this.groupHeaderDoctor.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Discipline.Name", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("Epr.DoctorCode", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("Epr.DoctorDescription", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("Epr.LocationCodeNameTest", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderDoctor.HeightF = 0.333341F;
            this.groupHeaderDoctor.Name = "groupHeaderDoctor";
            this.groupHeaderDoctor.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.GroupFooter1_BeforePrint);
            //
            // groupFooterLine
            //
            this.groupFooterLine.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lineSeparator});
            this.groupFooterLine.HeightF = 4.349772F;
            this.groupFooterLine.Level = 1;
            this.groupFooterLine.Name = "groupFooterLine";
            //
            // lineSeparator
            //
            this.lineSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lineSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.lineSeparator.ForeColor = System.Drawing.Color.Black;
            this.lineSeparator.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineSeparator.Name = "lineSeparator";
            this.lineSeparator.SizeF = new System.Drawing.SizeF(796.9999F, 2.083334F);
            this.lineSeparator.StylePriority.UseBackColor = false;
            this.lineSeparator.StylePriority.UseBorderColor = false;
            this.lineSeparator.StylePriority.UseForeColor = false;
            //
            // groupHeaderSite
            //
            this.groupHeaderSite.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Discipline.Name", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderSite.HeightF = 0F;
            this.groupHeaderSite.Level = 1;
            this.groupHeaderSite.Name = "groupHeaderSite";
            this.groupHeaderSite.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.GroupHeaderSite_BeforePrint);
            //
            // groupHeaderSentDate
            //
            this.groupHeaderSentDate.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Log.ModelSoEpr.LogSentDatetime", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderSentDate.HeightF = 0F;
            this.groupHeaderSentDate.Level = 4;
            this.groupHeaderSentDate.Name = "groupHeaderSentDate";
            //
            // objectDataSource1
            //
            this.objectDataSource1.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Log.SOViewModel);
            this.objectDataSource1.Name = "objectDataSource1";
            //
            // StandingOrderLogFax
            //
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.groupHeaderColumns,
            this.groupHeaderDoctor,
            this.groupFooterLine,
            this.groupHeaderSite,
            this.groupHeaderSentDate});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 133F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameterApplicationSuppression,
            this.parameterApplicationSuppression2,
            this.parameterSite,
            this.parameterLabNo});
            this.Version = "1.1";
            ((System.ComponentModel.ISupportInitialize)(this.tableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePatient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableClinical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableReferral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableColumnHeaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel labelPage;
        private DevExpress.XtraReports.UI.XRLabel labelInfo;
        private DevExpress.XtraReports.Parameters.Parameter parameterApplicationSuppression;
        private DevExpress.XtraReports.Parameters.Parameter parameterApplicationSuppression2;
        private DevExpress.XtraReports.Parameters.Parameter parameterSite;
        private DevExpress.XtraReports.Parameters.Parameter parameterLabNo;
        private DevExpress.XtraReports.UI.GroupHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel labelHeaderLine1;
        private DevExpress.XtraReports.UI.XRLabel labelHeaderLine2;
        private DevExpress.XtraReports.UI.XRLabel labelHeaderLine3;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderColumns;
        private DevExpress.XtraReports.UI.XRTable tableColumnHeaders;
        private DevExpress.XtraReports.UI.XRTableRow rowColumnHeaders;
        private DevExpress.XtraReports.UI.XRTableCell cellHeader1;
        private DevExpress.XtraReports.UI.XRTableCell cellHeader2;
        private DevExpress.XtraReports.UI.XRTableCell cellHeader3;
        private DevExpress.XtraReports.UI.XRTableCell cellHeader4;
        private DevExpress.XtraReports.UI.XRTable tableDetail;
        private DevExpress.XtraReports.UI.XRTableRow rowDetailTop;
        private DevExpress.XtraReports.UI.XRTableCell cellTop1;
        private DevExpress.XtraReports.UI.XRTableCell cellTop2;
        private DevExpress.XtraReports.UI.XRTableCell cellTop3;
        private DevExpress.XtraReports.UI.XRTableCell cellTop4;
        private DevExpress.XtraReports.UI.XRTableRow rowDetail;
        private DevExpress.XtraReports.UI.XRTableCell cellOne;
        private DevExpress.XtraReports.UI.XRTable tablePatient;
        private DevExpress.XtraReports.UI.XRTableRow rowPatientReport;
        private DevExpress.XtraReports.UI.XRTableCell cellPatientReport;
        private DevExpress.XtraReports.UI.XRTableRow rowPatientDetails;
        private DevExpress.XtraReports.UI.XRTableCell cellPatientDetails;
        private DevExpress.XtraReports.UI.XRTableRow rowContactDetails;
        private DevExpress.XtraReports.UI.XRTableCell cellContactDetails;
        private DevExpress.XtraReports.UI.XRTableCell cellTwo;
        private DevExpress.XtraReports.UI.XRTable tableClinical;
        private DevExpress.XtraReports.UI.XRTableRow rowClinicalRecord;
        private DevExpress.XtraReports.UI.XRTableCell cellClinicalRecord;
        private DevExpress.XtraReports.UI.XRTableRow rowPassport;
        private DevExpress.XtraReports.UI.XRTableCell cellPassport;
        private DevExpress.XtraReports.UI.XRTableCell cellThree;
        private DevExpress.XtraReports.UI.XRTable tableReferral;
        private DevExpress.XtraReports.UI.XRTableRow rowReferralNote;
        private DevExpress.XtraReports.UI.XRTableCell cellReferralNote;
        private DevExpress.XtraReports.UI.XRTableRow rowConsultant;
        private DevExpress.XtraReports.UI.XRTableCell cellConsultant;
        private DevExpress.XtraReports.UI.XRTableRow rowCoreDiagnosis;
        private DevExpress.XtraReports.UI.XRTableCell cellCoreDiagnosis;
        private DevExpress.XtraReports.UI.XRTableCell cellSuppression;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoDateTime;
        private DevExpress.XtraReports.UI.XRLabel labelCopyright;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoPages;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRLabel labelPatientId;
        private DevExpress.XtraReports.UI.XRLabel labelTitle;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderDoctor;
        private DevExpress.XtraReports.UI.GroupFooterBand groupFooterLine;
        private DevExpress.XtraReports.UI.XRLine lineSeparator;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderSite;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderSentDate;
    }
}
#pragma warning restore 1591
