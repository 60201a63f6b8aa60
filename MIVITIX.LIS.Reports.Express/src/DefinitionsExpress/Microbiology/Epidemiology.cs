/*
 * Builds a paged epidemiology report from EpidemiologyReportDTO records that an object data source
 * supplies. The constructor lays out the report: the top margin holds the logo and the header
 * labels, the bottom margin holds the footer, and a group header carries the subreports.
 * Report_BeforePrint then gives each subreport one collection, flattened across all records.
 * SetLogo, called through ILogoSettable, reads the ReportType parameter, so that parameter must
 * hold its final value before SetLogo runs if the alignment is to match it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using Aoe;
using Image = System.Drawing.Image;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// The top-level epidemiology report. It groups the records by Id, starts each group on a new
    /// page and stacks ten subreport bands under each group header. A band prints only when its
    /// collection on the current record is not empty.
    /// </summary>
    public class Epidemiology : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Owns objectDataSource1, which is created with this container, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        /// <summary>
        /// This is the only component that InitializeComponent adds to ComponentStorage.
        /// Report_BeforePrint depends on that when it looks the data source up.
        /// </summary>
        private ObjectDataSource objectDataSource1;
        private XRSubreport MicrobiologySummaryReport;
        private GroupHeaderBand GroupHeader1;
        private SubBand SubBand1;
        private SubBand SubBand2;
        private XRSubreport EpidemiologyCultureTypeSummaryReport;
        private XRPictureBox xrLogo;
        private XRLabel xrTitleLabel;
        private XRLabel xrSubtitleLabel;
        /// <summary>
        /// Parameter1 sets the title text, and an empty or null value hides both the title and the
        /// fixed "Epidemiology" subtitle.
        /// </summary>
        private Parameter parameter1;
        /// <summary>
        /// Parameter2 fills the footer label at the bottom left.
        /// </summary>
        private Parameter parameter2;
        private Parameter parameter3;
        /// <summary>
        /// Parameter4 fills the right-aligned header label.
        /// </summary>
        private Parameter parameter4;
        private SubBand SubBand3;
        private XRSubreport BacterialIncidenceByOrganismReport;
        private XRPageInfo xrPageNumber;
        private XRPageInfo xrPrintDate;
        private XRLabel xrFooterLabel;
        private SubBand SubBand4;
        private SubBand SubBand5;
        private SubBand SubBand6;
        private SubBand SubBand7;
        private SubBand SubBand8;
        private SubBand SubBand9;
        private XRSubreport BacterialIncidenceByCultureTypeReport;
        private XRSubreport BacterialIncidenceByPatientReport;
        private XRSubreport SusceptibilitySummaryReport;
        private XRSubreport MultiDrugOrganismIncidenceReport;
        private XRSubreport IncidenceOfInfectionByOrganismReport;
        private SubBand SubBand10;
        private XRSubreport InfectionRateReport;
        /// <summary>
        /// Renders BacterialIncidenceByOrganismGraphic from the same BacterieIncidenceOrganism
        /// collection as BacterialIncidenceByOrganismReport. It is also the only subreport that
        /// gets BeginDate and EndDate, bound from the record's StartDate and EndDate.
        /// </summary>
        private XRSubreport IncidenceOfInfectionByOrganismSummaryReport;
        private XRLabel xrHeaderRightLabel;
        /// <summary>
        /// SetLogo finds this parameter by its Name "ReportType" and never reads the field.
        /// </summary>
        private Parameter reportTypeParameter;

        public Epidemiology()
        {
            InitializeComponent();
        }
        public void SetLogo(DXImage image)
        {
            xrLogo.Image = (Image)image;
            // The logo is aligned by the ReportType parameter. RES and AL align it left and SS
            // aligns it right. A missing parameter, a null value or any other code centres it. The
            // designer default for ReportType is RES, so it aligns left unless a caller sets
            // another value.
            var imageAlignment = Parameters["ReportType"]?.Value?.ToString() switch
            {
                "RES" => DevExpress.XtraPrinting.ImageAlignment.MiddleLeft,
                "AL" => DevExpress.XtraPrinting.ImageAlignment.MiddleLeft,
                "SS" => DevExpress.XtraPrinting.ImageAlignment.MiddleRight,
                _ => DevExpress.XtraPrinting.ImageAlignment.MiddleCenter
            };

            // The alignment is recomputed on each call, so calling SetLogo again after ReportType
            // changes re-aligns the logo.
            xrLogo.ImageAlignment = imageAlignment;
        }
        private void GroupHeader1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        /// <summary>
        /// Handles the report's own BeforePrint event and assigns every subreport's DataSource
        /// there, so the data is in place before any group prints.
        /// </summary>
        private void Report_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SingleOrDefault throws if ComponentStorage holds more than one ObjectDataSource. It
            // returns null if there is none, and the Cast on the next line then fails.
            var objectDataSource = ComponentStorage.Cast<ObjectDataSource>().ToList().SingleOrDefault();

            // Every subreport receives rows from all records in the data source, flattened into
            // one list. Each subreport binds its own Id parameter to the current group's Id, so it
            // can show a single record's rows from that shared list.
            var objDST = objectDataSource.Cast<EpidemiologyReportDTO>().ToList();

            ((MicrobiologySummary)MicrobiologySummaryReport.ReportSource).DataSource = objDST.SelectMany(p => p.MicrobiologySummary).ToList();
            ((EpidemiologyCultureTypeSummary)EpidemiologyCultureTypeSummaryReport.ReportSource).DataSource = objDST.SelectMany(p => p.EpidemiologyCultureTypeSummary).ToList();
            ((BacterialIncidenceByOrganism)BacterialIncidenceByOrganismReport.ReportSource).DataSource = objDST.SelectMany(p => p.BacterieIncidenceOrganism).ToList();
            ((BacterialIncidenceByCultureType)BacterialIncidenceByCultureTypeReport.ReportSource).DataSource = objDST.SelectMany(p => p.BacterieIncidenceCultureType).ToList();
            ((BacterialIncidenceByPatient)BacterialIncidenceByPatientReport.ReportSource).DataSource = objDST.SelectMany(p => p.BacterieIncidencePatient).ToList();
            ((SusceptibilitySummary)SusceptibilitySummaryReport.ReportSource).DataSource = objDST.SelectMany(p => p.SusceptibilitySummary).ToList();
            ((MultiDrugOrganismIncidence)MultiDrugOrganismIncidenceReport.ReportSource).DataSource = objDST.SelectMany(p => p.MultiDrugOrganismIncidence).ToList();
            ((IncidenceInfectionOrganismGraphi)IncidenceOfInfectionByOrganismReport.ReportSource).DataSource = objDST.SelectMany(p => p.IncidenceOfInfectionByOrganism).ToList();
            ((BacterialIncidenceByOrganismGraphic)IncidenceOfInfectionByOrganismSummaryReport.ReportSource).DataSource = objDST.SelectMany(p => p.BacterieIncidenceOrganism).ToList();
            ((InfectionRateFormFacility)InfectionRateReport.ReportSource).DataSource = objDST.SelectMany(p => p.InfectionRate).ToList();
        }

        protected override void Dispose(bool disposing)
        {
            // The null check covers a Dispose that runs before InitializeComponent has created the
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top and bottom Margins, 111.4583 and 50, equal the TopMargin and BottomMargin band
        /// heights, so those bands fill the margins exactly. Detail and GroupHeader1 both have a
        /// height of zero, so only the 23-unit sub-bands take up space, and each subreport grows
        /// from there. The Parameters collection receives all five parameters, including ReportType
        /// with the default "RES".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TopMargin = new TopMarginBand();
            this.xrHeaderRightLabel = new XRLabel();
            this.xrLogo = new XRPictureBox();
            this.xrTitleLabel = new XRLabel();
            this.xrSubtitleLabel = new XRLabel();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageNumber = new XRPageInfo();
            this.xrPrintDate = new XRPageInfo();
            this.xrFooterLabel = new XRLabel();
            this.Detail = new DetailBand();
            this.GroupHeader1 = new GroupHeaderBand();
            this.SubBand1 = new SubBand();
            this.MicrobiologySummaryReport = new XRSubreport();
            this.SubBand2 = new SubBand();
            this.EpidemiologyCultureTypeSummaryReport = new XRSubreport();
            this.SubBand3 = new SubBand();
            this.BacterialIncidenceByOrganismReport = new XRSubreport();
            this.SubBand4 = new SubBand();
            this.IncidenceOfInfectionByOrganismSummaryReport = new XRSubreport();
            this.SubBand5 = new SubBand();
            this.BacterialIncidenceByCultureTypeReport = new XRSubreport();
            this.SubBand6 = new SubBand();
            this.BacterialIncidenceByPatientReport = new XRSubreport();
            this.SubBand7 = new SubBand();
            this.SusceptibilitySummaryReport = new XRSubreport();
            this.SubBand8 = new SubBand();
            this.MultiDrugOrganismIncidenceReport = new XRSubreport();
            this.SubBand9 = new SubBand();
            this.IncidenceOfInfectionByOrganismReport = new XRSubreport();
            this.SubBand10 = new SubBand();
            this.InfectionRateReport = new XRSubreport();
            this.parameter1 = new Parameter();
            this.parameter2 = new Parameter();
            this.parameter3 = new Parameter();
            this.parameter4 = new Parameter();
            this.objectDataSource1 = new ObjectDataSource(this.components);
            this.reportTypeParameter = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.xrHeaderRightLabel,
            this.xrLogo,
            this.xrTitleLabel,
            this.xrSubtitleLabel});
            this.TopMargin.HeightF = 111.4583F;
            this.TopMargin.Name = "TopMargin";
            // 
            // xrHeaderRightLabel
            // 
            this.xrHeaderRightLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "?Parameter4")});
            this.xrHeaderRightLabel.Font = new DXFont("Arial", 8F);
            this.xrHeaderRightLabel.LocationFloat = new DevExpress.Utils.PointFloat(481.6667F, 78.45827F);
            this.xrHeaderRightLabel.Multiline = true;
            this.xrHeaderRightLabel.Name = "xrHeaderRightLabel";
            this.xrHeaderRightLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrHeaderRightLabel.SizeF = new SizeF(318.3333F, 23F);
            this.xrHeaderRightLabel.StylePriority.UseFont = false;
            this.xrHeaderRightLabel.StylePriority.UseTextAlignment = false;
            this.xrHeaderRightLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLogo
            // 
            this.xrLogo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
            this.xrLogo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 21.20831F);
            this.xrLogo.Name = "xrLogo";
            this.xrLogo.SizeF = new SizeF(370.0556F, 50F);
            this.xrLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.xrLogo.StylePriority.UseBorders = false;
            // 
            // xrTitleLabel
            // 
            this.xrTitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "?Parameter1"),
            new ExpressionBinding("BeforePrint", "Visible", "Not IsNullOrEmpty(?Parameter1)")});
            this.xrTitleLabel.Font = new DXFont("Arial", 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrTitleLabel.ForeColor = Color.SteelBlue;
            this.xrTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 71.24995F);
            this.xrTitleLabel.Name = "xrTitleLabel";
            this.xrTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTitleLabel.SizeF = new SizeF(347.3056F, 15.20834F);
            this.xrTitleLabel.StylePriority.UseFont = false;
            this.xrTitleLabel.StylePriority.UseForeColor = false;
            this.xrTitleLabel.StylePriority.UseTextAlignment = false;
            this.xrTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrSubtitleLabel
            // 
            this.xrSubtitleLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "Not IsNullOrEmpty(?Parameter1)")});
            this.xrSubtitleLabel.Font = new DXFont("Arial", 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrSubtitleLabel.ForeColor = Color.SteelBlue;
            this.xrSubtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 86.45834F);
            this.xrSubtitleLabel.Name = "xrSubtitleLabel";
            this.xrSubtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrSubtitleLabel.SizeF = new SizeF(347.3056F, 13.54166F);
            this.xrSubtitleLabel.StylePriority.UseFont = false;
            this.xrSubtitleLabel.StylePriority.UseForeColor = false;
            this.xrSubtitleLabel.StylePriority.UseTextAlignment = false;
            this.xrSubtitleLabel.Text = "Epidemiology";
            this.xrSubtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrPageNumber,
            this.xrPrintDate,
            this.xrFooterLabel});
            this.BottomMargin.HeightF = 50F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // xrPageNumber
            // 
            this.xrPageNumber.Font = new DXFont("Arial", 8F);
            this.xrPageNumber.LocationFloat = new DevExpress.Utils.PointFloat(653.2085F, 0F);
            this.xrPageNumber.Name = "xrPageNumber";
            this.xrPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageNumber.SizeF = new SizeF(143.7915F, 18.83335F);
            this.xrPageNumber.StylePriority.UseFont = false;
            this.xrPageNumber.StylePriority.UseTextAlignment = false;
            this.xrPageNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrPageNumber.TextFormatString = "Page {0} of {1}";
            // 
            // xrPrintDate
            // 
            this.xrPrintDate.Font = new DXFont("Arial", 8F);
            this.xrPrintDate.LocationFloat = new DevExpress.Utils.PointFloat(318.8126F, 0F);
            this.xrPrintDate.Name = "xrPrintDate";
            this.xrPrintDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPrintDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPrintDate.SizeF = new SizeF(155.2083F, 22.83331F);
            this.xrPrintDate.StylePriority.UseFont = false;
            this.xrPrintDate.StylePriority.UseTextAlignment = false;
            this.xrPrintDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrPrintDate.TextFormatString = "{0:dd/MM/yyyy HH:mm}";
            // 
            // xrFooterLabel
            // 
            this.xrFooterLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "?Parameter2")});
            this.xrFooterLabel.Font = new DXFont("Arial", 8F);
            this.xrFooterLabel.ForeColor = Color.SteelBlue;
            this.xrFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.xrFooterLabel.Name = "xrFooterLabel";
            this.xrFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrFooterLabel.SizeF = new SizeF(187.5F, 22.83331F);
            this.xrFooterLabel.StylePriority.UseBackColor = false;
            this.xrFooterLabel.StylePriority.UseFont = false;
            this.xrFooterLabel.StylePriority.UseForeColor = false;
            this.xrFooterLabel.StylePriority.UseTextAlignment = false;
            this.xrFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField("Id", XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 0F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.PageBreak = PageBreak.BeforeBand;
            this.GroupHeader1.SubBands.AddRange(new SubBand[] {
            this.SubBand1,
            this.SubBand2,
            this.SubBand3,
            this.SubBand4,
            this.SubBand5,
            this.SubBand6,
            this.SubBand7,
            this.SubBand8,
            this.SubBand9,
            this.SubBand10});
            this.GroupHeader1.BeforePrint += new BeforePrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // SubBand1
            // 
            this.SubBand1.Controls.AddRange(new XRControl[] {
            this.MicrobiologySummaryReport});
            this.SubBand1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[MicrobiologySummary][].Count() > 0")});
            this.SubBand1.HeightF = 23F;
            this.SubBand1.Name = "SubBand1";
            // 
            // MicrobiologySummaryReport
            // 
            this.MicrobiologySummaryReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.MicrobiologySummaryReport.Name = "MicrobiologySummaryReport";
            this.MicrobiologySummaryReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.MicrobiologySummaryReport.ReportSource = new MicrobiologySummary();
            this.MicrobiologySummaryReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand2
            // 
            this.SubBand2.Controls.AddRange(new XRControl[] {
            this.EpidemiologyCultureTypeSummaryReport});
            this.SubBand2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[EpidemiologyCultureTypeSummary][].Count() > 0")});
            this.SubBand2.HeightF = 23F;
            this.SubBand2.Name = "SubBand2";
            // 
            // EpidemiologyCultureTypeSummaryReport
            // 
            this.EpidemiologyCultureTypeSummaryReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.EpidemiologyCultureTypeSummaryReport.Name = "EpidemiologyCultureTypeSummaryReport";
            this.EpidemiologyCultureTypeSummaryReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.EpidemiologyCultureTypeSummaryReport.ReportSource = new EpidemiologyCultureTypeSummary();
            this.EpidemiologyCultureTypeSummaryReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand3
            // 
            this.SubBand3.Controls.AddRange(new XRControl[] {
            this.BacterialIncidenceByOrganismReport});
            this.SubBand3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[BacterieIncidenceOrganism][].Count() > 0")});
            this.SubBand3.HeightF = 23F;
            this.SubBand3.Name = "SubBand3";
            // 
            // BacterialIncidenceByOrganismReport
            // 
            this.BacterialIncidenceByOrganismReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.BacterialIncidenceByOrganismReport.Name = "BacterialIncidenceByOrganismReport";
            this.BacterialIncidenceByOrganismReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.BacterialIncidenceByOrganismReport.ReportSource = new BacterialIncidenceByOrganism();
            this.BacterialIncidenceByOrganismReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand4
            // 
            this.SubBand4.Controls.AddRange(new XRControl[] {
            this.IncidenceOfInfectionByOrganismSummaryReport});
            this.SubBand4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[BacterieIncidenceOrganism][].Count() > 0")});
            this.SubBand4.HeightF = 23F;
            this.SubBand4.Name = "SubBand4";
            // 
            // IncidenceOfInfectionByOrganismSummaryReport
            // 
            this.IncidenceOfInfectionByOrganismSummaryReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.IncidenceOfInfectionByOrganismSummaryReport.Name = "IncidenceOfInfectionByOrganismSummaryReport";
            this.IncidenceOfInfectionByOrganismSummaryReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.IncidenceOfInfectionByOrganismSummaryReport.ParameterBindings.Add(new ParameterBinding("BeginDate", null, "StartDate"));
            this.IncidenceOfInfectionByOrganismSummaryReport.ParameterBindings.Add(new ParameterBinding("EndDate", null, "EndDate"));
            this.IncidenceOfInfectionByOrganismSummaryReport.ReportSource = new BacterialIncidenceByOrganismGraphic();
            this.IncidenceOfInfectionByOrganismSummaryReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand5
            // 
            this.SubBand5.Controls.AddRange(new XRControl[] {
            this.BacterialIncidenceByCultureTypeReport});
            this.SubBand5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[BacterieIncidenceCultureType][].Count() > 0")});
            this.SubBand5.HeightF = 23F;
            this.SubBand5.Name = "SubBand5";
            // 
            // BacterialIncidenceByCultureTypeReport
            // 
            this.BacterialIncidenceByCultureTypeReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.BacterialIncidenceByCultureTypeReport.Name = "BacterialIncidenceByCultureTypeReport";
            this.BacterialIncidenceByCultureTypeReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.BacterialIncidenceByCultureTypeReport.ReportSource = new BacterialIncidenceByCultureType();
            this.BacterialIncidenceByCultureTypeReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand6
            // 
            this.SubBand6.Controls.AddRange(new XRControl[] {
            this.BacterialIncidenceByPatientReport});
            this.SubBand6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[BacterieIncidencePatient][].Count() > 0")});
            this.SubBand6.HeightF = 23F;
            this.SubBand6.Name = "SubBand6";
            // 
            // BacterialIncidenceByPatientReport
            // 
            this.BacterialIncidenceByPatientReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.BacterialIncidenceByPatientReport.Name = "BacterialIncidenceByPatientReport";
            this.BacterialIncidenceByPatientReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.BacterialIncidenceByPatientReport.ReportSource = new BacterialIncidenceByPatient();
            this.BacterialIncidenceByPatientReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand7
            // 
            this.SubBand7.Controls.AddRange(new XRControl[] {
            this.SusceptibilitySummaryReport});
            this.SubBand7.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[SusceptibilitySummary][].Count() > 0")});
            this.SubBand7.HeightF = 23F;
            this.SubBand7.Name = "SubBand7";
            // 
            // SusceptibilitySummaryReport
            // 
            this.SusceptibilitySummaryReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.SusceptibilitySummaryReport.Name = "SusceptibilitySummaryReport";
            this.SusceptibilitySummaryReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.SusceptibilitySummaryReport.ReportSource = new SusceptibilitySummary();
            this.SusceptibilitySummaryReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand8
            // 
            this.SubBand8.Controls.AddRange(new XRControl[] {
            this.MultiDrugOrganismIncidenceReport});
            this.SubBand8.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[MultiDrugOrganismIncidence][].Count() > 0")});
            this.SubBand8.HeightF = 23F;
            this.SubBand8.Name = "SubBand8";
            // 
            // MultiDrugOrganismIncidenceReport
            // 
            this.MultiDrugOrganismIncidenceReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.MultiDrugOrganismIncidenceReport.Name = "MultiDrugOrganismIncidenceReport";
            this.MultiDrugOrganismIncidenceReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.MultiDrugOrganismIncidenceReport.ReportSource = new MultiDrugOrganismIncidence();
            this.MultiDrugOrganismIncidenceReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand9
            // 
            this.SubBand9.Controls.AddRange(new XRControl[] {
            this.IncidenceOfInfectionByOrganismReport});
            this.SubBand9.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[IncidenceOfInfectionByOrganism][].Count() > 0")});
            this.SubBand9.HeightF = 23F;
            this.SubBand9.Name = "SubBand9";
            // 
            // IncidenceOfInfectionByOrganismReport
            // 
            this.IncidenceOfInfectionByOrganismReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.IncidenceOfInfectionByOrganismReport.Name = "IncidenceOfInfectionByOrganismReport";
            this.IncidenceOfInfectionByOrganismReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.IncidenceOfInfectionByOrganismReport.ReportSource = new IncidenceInfectionOrganismGraphi();
            this.IncidenceOfInfectionByOrganismReport.SizeF = new SizeF(800F, 23F);
            // 
            // SubBand10
            // 
            this.SubBand10.Controls.AddRange(new XRControl[] {
            this.InfectionRateReport});
            this.SubBand10.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[InfectionRate][].Count() > 0")});
            this.SubBand10.HeightF = 23F;
            this.SubBand10.Name = "SubBand10";
            // 
            // InfectionRateReport
            // 
            this.InfectionRateReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.InfectionRateReport.Name = "InfectionRateReport";
            this.InfectionRateReport.ParameterBindings.Add(new ParameterBinding("Id", null, "Id"));
            this.InfectionRateReport.ReportSource = new InfectionRateFormFacility();
            this.InfectionRateReport.SizeF = new SizeF(800F, 23F);
            // 
            // parameter1
            // 
            this.parameter1.Description = "Parameter1";
            this.parameter1.Name = "Parameter1";
            this.parameter1.Visible = false;
            // 
            // parameter2
            // 
            this.parameter2.AllowNull = true;
            this.parameter2.Description = "Parameter2";
            this.parameter2.Name = "Parameter2";
            this.parameter2.Visible = false;
            // 
            // parameter3
            // 
            this.parameter3.AllowNull = true;
            this.parameter3.Description = "Parameter3";
            this.parameter3.Name = "Parameter3";
            this.parameter3.Visible = false;
            // 
            // parameter4
            // 
            this.parameter4.AllowNull = true;
            this.parameter4.Description = "Parameter4";
            this.parameter4.Name = "Parameter4";
            this.parameter4.Visible = false;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(EpidemiologyReportDTO);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // reportTypeParameter
            // 
            this.reportTypeParameter.Description = "ReportType";
            this.reportTypeParameter.Name = "ReportType";
            this.reportTypeParameter.ValueInfo = "RES";
            this.reportTypeParameter.Visible = false;
            // 
            // Epidemiology
            // 
            this.Bands.AddRange(new Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail,
            this.GroupHeader1});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Font = new DXFont("Arial", 9.75F);
            this.Margins = new DXMargins(25F, 25F, 111.4583F, 50F);
            this.Parameters.AddRange(new Parameter[] {
            this.parameter1,
            this.parameter2,
            this.parameter3,
            this.parameter4,
            this.reportTypeParameter});
            this.Version = "23.1";
            this.BeforePrint += new BeforePrintEventHandler(this.Report_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
