using System.ComponentModel;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    public class MultiDrugOrganismIncidence : XtraReport
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        public MultiDrugOrganismIncidence()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var diagram1 = new DevExpress.XtraCharts.XYDiagram();
            var series1 = new DevExpress.XtraCharts.Series();
            var xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            TopMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            DetailBand = new DevExpress.XtraReports.UI.DetailBand();
            xrLabelClinicianName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelProvinceName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelFacilityName = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeaderBandTable = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCellHeaderOrganism = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellHeaderUniqueCase = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellHeaderEpisodeId = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCellHeaderOrganismCount = new DevExpress.XtraReports.UI.XRTableCell();
            xrLabelOrganismCount = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeaderBandProvince = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabelAgeGroup18Period = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelAgeGroup618Period = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelAgeGroup05Period = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelFacilityCode = new DevExpress.XtraReports.UI.XRLabel();
            FacilityCodeparameter = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHeaderBandFacility = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabelReportingPeriod = new DevExpress.XtraReports.UI.XRLabel();
            GroupFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrChart2 = new DevExpress.XtraReports.UI.XRChart();
            DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            GroupHeaderBand1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            GroupFooterBand1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrLabelTotal = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelTotal3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabelOrganismCount2 = new DevExpress.XtraReports.UI.XRLabel();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrChart2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)diagram1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)series1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            //
            // TopMarginBand
            //
            TopMarginBand.HeightF = 66F;
            TopMarginBand.Name = "TopMarginBand";
            //
            // BottomMarginBand
            //
            BottomMarginBand.HeightF = 60F;
            BottomMarginBand.Name = "BottomMarginBand";
            //
            // DetailBand
            //
            DetailBand.HeightF = 0F;
            DetailBand.Name = "DetailBand";
            //
            // xrLabelClinicianName
            //
            xrLabelClinicianName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClinicianName]") });
            xrLabelClinicianName.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabelClinicianName.LocationFloat = new DevExpress.Utils.PointFloat(259.4107F, 0F);
            xrLabelClinicianName.Name = "xrLabelClinicianName";
            xrLabelClinicianName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelClinicianName.SizeF = new System.Drawing.SizeF(257.4108F, 20F);
            xrLabelClinicianName.StylePriority.UseFont = false;
            xrLabelClinicianName.StylePriority.UseTextAlignment = false;
            xrLabelClinicianName.Text = "xrLabelClinicianName";
            xrLabelClinicianName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // xrLabelProvinceName
            //
            xrLabelProvinceName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProvinceName]") });
            xrLabelProvinceName.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabelProvinceName.LocationFloat = new DevExpress.Utils.PointFloat(516.8215F, 0F);
            xrLabelProvinceName.Name = "xrLabelProvinceName";
            xrLabelProvinceName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelProvinceName.SizeF = new System.Drawing.SizeF(96.95087F, 20F);
            xrLabelProvinceName.StylePriority.UseFont = false;
            xrLabelProvinceName.StylePriority.UseTextAlignment = false;
            xrLabelProvinceName.Text = "xrLabelProvinceName";
            xrLabelProvinceName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            //
            // xrLabelFacilityName
            //
            xrLabelFacilityName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FacilityName]") });
            xrLabelFacilityName.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            xrLabelFacilityName.LocationFloat = new DevExpress.Utils.PointFloat(613.7725F, 0F);
            xrLabelFacilityName.Name = "xrLabelFacilityName";
            xrLabelFacilityName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            xrLabelFacilityName.SizeF = new System.Drawing.SizeF(186.2275F, 20F);
            xrLabelFacilityName.StylePriority.UseFont = false;
            xrLabelFacilityName.StylePriority.UsePadding = false;
            xrLabelFacilityName.StylePriority.UseTextAlignment = false;
            xrLabelFacilityName.Text = "xrLabelProvinceName";
            xrLabelFacilityName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            //
            // GroupHeaderBandTable
            //
            GroupHeaderBandTable.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            GroupHeaderBandTable.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("OrganismType", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeaderBandTable.HeightF = 31.04165F;
            GroupHeaderBandTable.Level = 1;
            GroupHeaderBandTable.Name = "GroupHeaderBandTable";
            GroupHeaderBandTable.RepeatEveryPage = true;
            //
            // xrTable1
            //
            xrTable1.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            xrTable1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.5F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            xrTable1.SizeF = new System.Drawing.SizeF(798F, 31.04165F);
            xrTable1.StylePriority.UseBackColor = false;
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UsePadding = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // xrTableRow1
            //
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCellHeaderOrganism, xrTableCellHeaderUniqueCase, xrTableCellHeaderEpisodeId, xrTableCellHeaderOrganismCount });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1.1786374718997432D;
            //
            // xrTableCellHeaderOrganism
            //
            xrTableCellHeaderOrganism.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCellHeaderOrganism.Name = "xrTableCellHeaderOrganism";
            xrTableCellHeaderOrganism.StylePriority.UseFont = false;
            xrTableCellHeaderOrganism.Text = "Organism Type";
            xrTableCellHeaderOrganism.Weight = 2.7057720170300987D;
            //
            // xrTableCellHeaderUniqueCase
            //
            xrTableCellHeaderUniqueCase.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCellHeaderUniqueCase.Multiline = true;
            xrTableCellHeaderUniqueCase.Name = "xrTableCellHeaderUniqueCase";
            xrTableCellHeaderUniqueCase.StylePriority.UseFont = false;
            xrTableCellHeaderUniqueCase.Text = "Total Episodes";
            xrTableCellHeaderUniqueCase.Weight = 2.7057720170300987D;
            //
            // xrTableCellHeaderEpisodeId
            //
            xrTableCellHeaderEpisodeId.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCellHeaderEpisodeId.Multiline = true;
            xrTableCellHeaderEpisodeId.Name = "xrTableCellHeaderEpisodeId";
            xrTableCellHeaderEpisodeId.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCellHeaderEpisodeId.StylePriority.UseFont = false;
            xrTableCellHeaderEpisodeId.StylePriority.UsePadding = false;
            xrTableCellHeaderEpisodeId.StylePriority.UseTextAlignment = false;
            xrTableCellHeaderEpisodeId.Text = "Episode IDs";
            xrTableCellHeaderEpisodeId.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCellHeaderEpisodeId.Weight = 1.0190993445482237D;
            //
            // xrTableCellHeaderOrganismCount
            //
            xrTableCellHeaderOrganismCount.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCellHeaderOrganismCount.Multiline = true;
            xrTableCellHeaderOrganismCount.Name = "xrTableCellHeaderOrganismCount";
            xrTableCellHeaderOrganismCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 5, 0, 0, 100F);
            xrTableCellHeaderOrganismCount.StylePriority.UseFont = false;
            xrTableCellHeaderOrganismCount.StylePriority.UsePadding = false;
            xrTableCellHeaderOrganismCount.StylePriority.UseTextAlignment = false;
            xrTableCellHeaderOrganismCount.Text = "Incidence Rates<br>(per 100 000 Resistant Cases Reported)";
            xrTableCellHeaderOrganismCount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCellHeaderOrganismCount.Weight = 1.9575297808457575D;
            //
            // xrLabelOrganismCount
            //
            xrLabelOrganismCount.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "'MultiDrugOrganismType: '+ [MultiDrugOrganismType].ToString()") });
            xrLabelOrganismCount.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabelOrganismCount.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabelOrganismCount.Multiline = true;
            xrLabelOrganismCount.Name = "xrLabelOrganismCount";
            xrLabelOrganismCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelOrganismCount.SizeF = new System.Drawing.SizeF(420.8333F, 23F);
            xrLabelOrganismCount.StylePriority.UseFont = false;
            xrLabelOrganismCount.Text = "xrLabelOrganismCount";
            //
            // GroupHeaderBandProvince
            //
            GroupHeaderBandProvince.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelAgeGroup18Period, xrLabelAgeGroup618Period, xrLabelAgeGroup05Period, xrLabelFacilityCode });
            GroupHeaderBandProvince.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("OrganismType", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeaderBandProvince.HeightF = 81.99997F;
            GroupHeaderBandProvince.Level = 2;
            GroupHeaderBandProvince.Name = "GroupHeaderBandProvince";
            GroupHeaderBandProvince.RepeatEveryPage = true;
            //
            // xrLabelAgeGroup18Period
            //
            xrLabelAgeGroup18Period.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabelAgeGroup18Period.LocationFloat = new DevExpress.Utils.PointFloat(0F, 46F);
            xrLabelAgeGroup18Period.Name = "xrLabelAgeGroup18Period";
            xrLabelAgeGroup18Period.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelAgeGroup18Period.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabelAgeGroup18Period.StylePriority.UseFont = false;
            xrLabelAgeGroup18Period.StylePriority.UseTextAlignment = false;
            xrLabelAgeGroup18Period.Text = "xrLabelAgeGroup18Period";
            xrLabelAgeGroup18Period.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // xrLabelAgeGroup618Period
            //
            xrLabelAgeGroup618Period.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabelAgeGroup618Period.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99998F);
            xrLabelAgeGroup618Period.Name = "xrLabelAgeGroup618Period";
            xrLabelAgeGroup618Period.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelAgeGroup618Period.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabelAgeGroup618Period.StylePriority.UseFont = false;
            xrLabelAgeGroup618Period.StylePriority.UseTextAlignment = false;
            xrLabelAgeGroup618Period.Text = "xrLabelAgeGroup618Period";
            xrLabelAgeGroup618Period.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // xrLabelAgeGroup05Period
            //
            xrLabelAgeGroup05Period.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabelAgeGroup05Period.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabelAgeGroup05Period.Name = "xrLabelAgeGroup05Period";
            xrLabelAgeGroup05Period.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelAgeGroup05Period.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabelAgeGroup05Period.StylePriority.UseFont = false;
            xrLabelAgeGroup05Period.StylePriority.UseTextAlignment = false;
            xrLabelAgeGroup05Period.Text = "xrLabelAgeGroup05Period";
            xrLabelAgeGroup05Period.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // xrLabelFacilityCode
            //
            xrLabelFacilityCode.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabelFacilityCode.LocationFloat = new DevExpress.Utils.PointFloat(0F, 63.99997F);
            xrLabelFacilityCode.Name = "xrLabelFacilityCode";
            xrLabelFacilityCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelFacilityCode.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabelFacilityCode.StylePriority.UseFont = false;
            xrLabelFacilityCode.StylePriority.UseTextAlignment = false;
            xrLabelFacilityCode.Text = "xrLabelFacilityCode";
            xrLabelFacilityCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // FacilityCodeparameter
            //
            FacilityCodeparameter.Description = "FacilityCodeparameter";
            FacilityCodeparameter.Name = "FacilityCodeparameter";
            FacilityCodeparameter.Type = typeof(int);
            FacilityCodeparameter.ValueInfo = "0";
            //
            // GroupHeaderBandFacility
            //
            GroupHeaderBandFacility.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelReportingPeriod });
            GroupHeaderBandFacility.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("OrganismType", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeaderBandFacility.HeightF = 27.66666F;
            GroupHeaderBandFacility.Level = 3;
            GroupHeaderBandFacility.Name = "GroupHeaderBandFacility";
            GroupHeaderBandFacility.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            GroupHeaderBandFacility.RepeatEveryPage = true;
            //
            // xrLabelReportingPeriod
            //
            xrLabelReportingPeriod.Font = new DevExpress.Drawing.DXFont("Segoe UI", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabelReportingPeriod.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabelReportingPeriod.Multiline = true;
            xrLabelReportingPeriod.Name = "xrLabelReportingPeriod";
            xrLabelReportingPeriod.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelReportingPeriod.SizeF = new System.Drawing.SizeF(800F, 27.66666F);
            xrLabelReportingPeriod.StylePriority.UseFont = false;
            xrLabelReportingPeriod.StylePriority.UseTextAlignment = false;
            xrLabelReportingPeriod.Text = "xrLabelReportingPeriod";
            xrLabelReportingPeriod.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            //
            // GroupFooterBand
            //
            GroupFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrChart2 });
            GroupFooterBand.HeightF = 298.9584F;
            GroupFooterBand.Name = "GroupFooterBand";
            //
            // xrChart2
            //
            xrChart2.BorderColor = System.Drawing.Color.Black;
            xrChart2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            diagram1.AxisX.VisibleInPanesSerializable = "-1";
            diagram1.AxisY.Interlaced = true;
            diagram1.AxisY.MinorCount = 4;
            diagram1.AxisY.VisibleInPanesSerializable = "-1";
            diagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.False;
            diagram1.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.False;
            diagram1.DefaultPane.EnableAxisYScrolling = DevExpress.Utils.DefaultBoolean.False;
            diagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.False;
            diagram1.PaneLayout.Direction = DevExpress.XtraCharts.PaneLayoutDirection.Horizontal;
            diagram1.Rotated = true;
            xrChart2.Diagram = diagram1;
            xrChart2.Legend.Name = "Default Legend";
            xrChart2.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            xrChart2.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 9.999974F);
            xrChart2.Name = "xrChart2";
            series1.ArgumentDataMember = "OrganismType";
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "";
            series1.ValueDataMembersSerializable = "IncidenceRate";
            xrChart2.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series1 };
            xrChart2.SeriesTemplate.ArgumentDataMember = "OrganismType";
            xrChart2.SeriesTemplate.ValueDataMembersSerializable = "IncidenceRate";
            xrChart2.SizeF = new System.Drawing.SizeF(780F, 288.9584F);
            //
            // DetailReport
            //
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, GroupHeaderBand1, GroupFooterBand1 });
            DetailReport.DataMember = "ProvinceDistribution";
            DetailReport.DataSource = objectDataSource1;
            DetailReport.Level = 0;
            DetailReport.Name = "ReportHeader1";
            //
            // Detail
            //
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelClinicianName, xrLabelProvinceName, xrLabelFacilityName });
            Detail.HeightF = 20F;
            Detail.Name = "Detail";
            //
            // GroupHeaderBand1
            //
            GroupHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelOrganismCount });
            GroupHeaderBand1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("OrganismType", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeaderBand1.HeightF = 23F;
            GroupHeaderBand1.Name = "GroupHeaderBand1";
            //
            // GroupFooterBand1
            //
            GroupFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabelTotal, xrLabelTotal3, xrLabelOrganismCount2 });
            GroupFooterBand1.HeightF = 20F;
            GroupFooterBand1.Name = "GroupFooterBand1";
            //
            // xrLabelTotal
            //
            xrLabelTotal.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrLabelTotal.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(613.7725F, 0F);
            xrLabelTotal.Name = "xrLabelTotal";
            xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelTotal.SizeF = new System.Drawing.SizeF(186.2274F, 20F);
            xrLabelTotal.StylePriority.UseBorders = false;
            xrLabelTotal.StylePriority.UseFont = false;
            xrLabelTotal.StylePriority.UseTextAlignment = false;
            xrLabelTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            //
            // xrLabelTotal3
            //
            xrLabelTotal3.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrLabelTotal3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabelTotal3.LocationFloat = new DevExpress.Utils.PointFloat(259.4107F, 0F);
            xrLabelTotal3.Name = "xrLabelTotal3";
            xrLabelTotal3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelTotal3.SizeF = new System.Drawing.SizeF(257.4108F, 20F);
            xrLabelTotal3.StylePriority.UseBorders = false;
            xrLabelTotal3.StylePriority.UseFont = false;
            xrLabelTotal3.StylePriority.UseTextAlignment = false;
            xrLabelTotal3.Text = "Total";
            xrLabelTotal3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            //
            // xrLabelOrganismCount2
            //
            xrLabelOrganismCount2.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrLabelOrganismCount2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[OrganismCount]") });
            xrLabelOrganismCount2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabelOrganismCount2.LocationFloat = new DevExpress.Utils.PointFloat(516.8215F, 0F);
            xrLabelOrganismCount2.Name = "xrLabelOrganismCount2";
            xrLabelOrganismCount2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelOrganismCount2.SizeF = new System.Drawing.SizeF(96.95087F, 20F);
            xrLabelOrganismCount2.StylePriority.UseBorders = false;
            xrLabelOrganismCount2.StylePriority.UseFont = false;
            xrLabelOrganismCount2.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrLabelOrganismCount2.Summary = xrSummary1;
            xrLabelOrganismCount2.Text = "xrLabelProvinceName";
            xrLabelOrganismCount2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            //
            // objectDataSource1
            //
            objectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Reports.Epidemiology.MultiDrugOrganismIncidenceDTO);
            objectDataSource1.Name = "objectDataSource1";
            //
            // MultiDrugOrganismIncidence
            //
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMarginBand, BottomMarginBand, DetailBand, GroupHeaderBandTable, GroupHeaderBandProvince, GroupHeaderBandFacility, GroupFooterBand, DetailReport });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            FilterString = "[FacilityCode] = [Parameters.FacilityCodeparameter] Or [Parameters.FacilityCodepa" +
    "rameter] = 0";
            Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(25F, 25F, 66F, 60F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            FacilityCodeparameter});
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)diagram1).EndInit();
            ((System.ComponentModel.ISupportInitialize)series1).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrChart2).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();

        }

        #endregion

        #region Fields

        private TopMarginBand TopMarginBand;

        private BottomMarginBand BottomMarginBand;

        private DetailBand DetailBand;

        private DetailBand Detail;

        private GroupFooterBand GroupFooterBand;

        private GroupHeaderBand GroupHeaderBandTable;

        private XRTable xrTable1;

        private XRTableRow xrTableRow1;

        private XRTableCell xrTableCellHeaderOrganism;

        private XRTableCell xrTableCellHeaderUniqueCase;

        private XRTableCell xrTableCellHeaderEpisodeId;

        private XRTableCell xrTableCellHeaderOrganismCount;

        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;

        private XRLabel xrLabelClinicianName;

        private XRLabel xrLabelProvinceName;

        private XRLabel xrLabelFacilityName;

        private GroupHeaderBand GroupHeaderBandProvince;

        private DetailReportBand DetailReport;

        private GroupHeaderBand GroupHeaderBand1;

        private XRLabel xrLabelOrganismCount;

        private GroupFooterBand GroupFooterBand1;

        private XRLabel xrLabelTotal;

        private XRLabel xrLabelTotal3;

        private XRLabel xrLabelOrganismCount2;

        private XRLabel xrLabelAgeGroup18Period;

        private XRLabel xrLabelAgeGroup618Period;

        private XRLabel xrLabelAgeGroup05Period;

        private XRLabel xrLabelFacilityCode;

        private GroupHeaderBand GroupHeaderBandFacility;

        private XRChart xrChart2;

        private XRLabel xrLabelReportingPeriod;

        private DevExpress.XtraReports.Parameters.Parameter FacilityCodeparameter;

        #endregion
    }
}
