using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Requisitions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

#nullable enable
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
	[ReportTemplate(ReportTypeEnum.RequsitionLab)]
	public class RequisitionLab : XtraReport, ILogoSettable
	{
		private Dictionary<int, WatermarkValues> _watermark;
		private System.ComponentModel.IContainer components;
		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private XRLabel xrLabel25;
		private XRPictureBox xrPictureBox1;
		private XRLabel xrLabel27;
		private GroupHeaderBand GroupHeaderClientInfo;
		private XRLabel xrLabel5;
		private XRLabel xrLabel4;
		private XRLabel xrLabel2;
		private XRLabel xrLabel3;
		private GroupHeaderBand GroupHeader1;
		private XRTable xrTable1;
		private XRTableRow xrTableRow1;
		private XRTableCell xrTableCell3;
		private XRTableRow xrTableRow2;
		private XRTableCell xrTableCell6;
		private XRTableCell xrTableCell9;
		private XRTableCell xrTableCell10;
		private XRTableRow xrTableRow3;
		private XRTableCell xrTableCell1;
		private XRTableCell xrTableCell4;
		private XRTableCell xrTableCell11;
		private XRTableRow xrTableRow7;
		private XRTableCell xrTableCell7;
		private XRTableCell xrTableCell30;
		private XRTableCell xrTableCell28;
		private XRTableCell xrTableCell8;
		private XRTableCell xrTableCell2;
		private XRTableRow xrTableRow4;
		private XRTableCell xrTableCell13;
		private XRTableCell xrTableCell14;
		private XRTableCell xrTableCell15;
		private XRTableCell xrTableCell16;
		private XRTableRow xrTableRow5;
		private XRTableCell xrTableCell18;
		private XRTableCell xrTableCell22;
		private XRTableRow xrTableRow6;
		private XRTableCell xrTableCell23;
		private XRTableCell xrTableCell24;
		private XRTable xrTable3;
		private XRTableRow xrTableRow9;
		private XRTableCell xrTableCell21;
		private XRTable xrTable4;
		private XRTableRow xrTableRow11;
		private XRTableCell xrTableCell27;
		private XRTable xrTable5;
		private XRTableRow xrTableRow12;
		private XRTableCell xrTableCell31;
		private XRTableRow xrTableRow13;
		private XRTableCell xrTableCell32;
		private DetailReportBand DetailReport;
		private DetailBand Detail1;
		private XRTable xrTable7;
		private XRTableRow xrTableRow17;
		private XRTableCell xrTableCell39;
		private XRTableCell xrTableCell40;
		private XRTableCell xrTableCell41;
		private GroupHeaderBand GroupHeader2;
		private XRTable xrTable6;
		private XRTableRow xrTableRow16;
		private XRTableCell xrTableCell36;
		private XRTableCell xrTableCell37;
		private XRTableCell xrTableCell38;
		private GroupFooterBand GroupFooter1;
		private XRTable xrTable8;
		private XRTableRow xrTableRow18;
		private XRTableCell xrTableCell42;
		private XRTableCell xrTableCell43;
		private XRTableCell xrTableCell44;
		private XRTableRow xrTableRow19;
		private XRTableCell xrTableCell46;
		private XRTableRow xrTableRow20;
		private XRTableCell xrTableCell48;
		private XRTableCell xrTableCell49;
		private XRTableCell xrTableCell50;
		private DevExpress.XtraReports.Parameters.Parameter Address;
		private DevExpress.XtraReports.Parameters.Parameter Fax;
		private DevExpress.XtraReports.Parameters.Parameter Phone;
		private DevExpress.XtraReports.Parameters.Parameter Url;
		private XRBarCode xrBarCode1;
		private XRPanel xrPanel1;
		private XRLabel xrLabel1;
		private XRPanel xrPanel2;
		private XRPanel xrPanel3;
		private XRLabel xrLabel8;
		private XRPanel xrPanel4;
		private XRLabel xrLabel9;
		private XRLabel xrLabel10;
		private XRSubreport xrSubreport1;
		private XRPageInfo xrPageInfo2;
		private XRPageInfo xrPageInfo1;
		private XRLabel xrLabel47;
		private ObjectDataSource RequisitionLabDataSource;
		private XRTable xrTable2;
		private XRTableRow xrTableRow15;
		private XRTableCell xrTableCell34;
		private XRTableCell xrTableCell35;
		private XRTableCell xrTableCell54;
		private XRLabel xrLabel11;
		private XRLabel xrLabel12;
		private XRLabel xrLabel13;
		private XRLabel xrLabel26;
		private XRTableCell xrTableCell5;
		private XRTableCell xrTableCell12;
		private CalculatedField phyDisplay;
		private XRPictureBox xrPictureBox2;
		private XRLabel xrLabel14;
		private XRRichText xrRichText2;
		private XRRichText xrRichText1;
		private SubBand SubBandTestComment;
		private XRRichText xrRichText4;
		private XRRichText xrRichText3;
		private XRLabel xrLabel6;
		private DevExpress.XtraReports.Parameters.Parameter HeaderAddressAlignParameter;
		private XRRichText xrRichText5;

		public RequisitionLab()
		{
			InitializeComponent();
			_watermark = new Dictionary<int, WatermarkValues>();
		}

		public void SetLogo(DXImage image)
		{
			xrPictureBox1.Image = image;
			var hAlign = Parameters[ApplicationConstantReports.HeaderAddressAlign]?.Value?.ToString();
			xrPictureBox1.ImageAlignment = hAlign == XtraReportPositions.LogoPositionLeft ? ImageAlignment.MiddleLeft : hAlign == XtraReportPositions.LogoPositionRight ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter;
		}

		#region Before Print
		private void RequisitionLab_BeforePrint(object sender, CancelEventArgs e)
		{
			var lst = ((IEnumerable)ComponentStorage.Cast<ObjectDataSource>().ToList().SingleOrDefault()).Cast<RequistionResultViewModel>().ToList();
			((XtraReport)xrSubreport1.ReportSource).DataSource = lst.SelectMany(c => c.bills);
		}

		private void RequisitionLab_AfterPrint(object sender, EventArgs e)
		{
			foreach (Page page in PrintingSystem.Pages)
			{
				if (_watermark.ContainsKey(page.Index))
				{
					var text = _watermark[page.Index].Text;
					page.AssignWatermark(ReportHelper.CreateWatermark(text, _watermark[page.Index].color));
				}
			}
			_watermark.Clear();
		}
		#endregion


		#region Some Events
		private void xrTableCell21_PrintOnPage(object sender, PrintOnPageEventArgs e)
		{
			var s = sender as XRLabel;
			if (s is null || s.Tag is null)
				return;

			RequisitionStatus status;
			if (s.Tag is RequisitionStatus)
			{
				status = (RequisitionStatus)s.Tag;
				if (_watermark.ContainsKey(e.PageIndex))
					return;
			}
			else
				return;

			switch (status)
			{
				case RequisitionStatus.Printed:
					var w = new WatermarkValues()
					{
						Page = e.PageIndex,
						Text = status.ToString(),
						color = Color.Red
					};
					_watermark.Add(e.PageIndex, w);
					break;
				case RequisitionStatus.Approved:
					var w1 = new WatermarkValues()
					{
						Page = e.PageIndex,
						Text = status.ToString(),
						color = Color.Green
					};
					_watermark.Add(e.PageIndex, w1);
					break;
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Code128Generator code128Generator1 = new Code128Generator();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RequisitionLab));
			Detail = new DetailBand();
			TopMargin = new TopMarginBand();
			xrLabel26 = new XRLabel();
			xrLabel25 = new XRLabel();
			xrPictureBox1 = new XRPictureBox();
			xrLabel27 = new XRLabel();
			Address = new DevExpress.XtraReports.Parameters.Parameter();
			BottomMargin = new BottomMarginBand();
			xrPageInfo2 = new XRPageInfo();
			xrPageInfo1 = new XRPageInfo();
			xrLabel47 = new XRLabel();
			Url = new DevExpress.XtraReports.Parameters.Parameter();
			GroupHeaderClientInfo = new GroupHeaderBand();
			xrBarCode1 = new XRBarCode();
			xrLabel11 = new XRLabel();
			xrLabel12 = new XRLabel();
			xrLabel5 = new XRLabel();
			xrLabel4 = new XRLabel();
			xrLabel2 = new XRLabel();
			xrLabel3 = new XRLabel();
			GroupHeader1 = new GroupHeaderBand();
			xrTable2 = new XRTable();
			xrTableRow15 = new XRTableRow();
			xrTableCell34 = new XRTableCell();
			xrTableCell35 = new XRTableCell();
			xrTableCell54 = new XRTableCell();
			xrPanel1 = new XRPanel();
			xrTable1 = new XRTable();
			xrTableRow7 = new XRTableRow();
			xrTableCell7 = new XRTableCell();
			xrTableRow1 = new XRTableRow();
			xrTableCell3 = new XRTableCell();
			xrTableCell30 = new XRTableCell();
			xrTableCell28 = new XRTableCell();
			xrTableRow2 = new XRTableRow();
			xrTableCell6 = new XRTableCell();
			xrTableCell8 = new XRTableCell();
			xrTableCell9 = new XRTableCell();
			xrTableCell10 = new XRTableCell();
			xrTableRow3 = new XRTableRow();
			xrTableCell1 = new XRTableCell();
			xrTableCell2 = new XRTableCell();
			xrTableCell4 = new XRTableCell();
			xrTableCell11 = new XRTableCell();
			xrTableRow4 = new XRTableRow();
			xrTableCell13 = new XRTableCell();
			xrTableCell14 = new XRTableCell();
			xrTableCell15 = new XRTableCell();
			xrTableCell16 = new XRTableCell();
			xrTableRow5 = new XRTableRow();
			xrTableCell18 = new XRTableCell();
			xrTableCell22 = new XRTableCell();
			xrTableRow6 = new XRTableRow();
			xrTableCell23 = new XRTableCell();
			xrTableCell24 = new XRTableCell();
			xrLabel1 = new XRLabel();
			xrPanel2 = new XRPanel();
			xrLabel6 = new XRLabel();
			xrLabel14 = new XRLabel();
			xrPictureBox2 = new XRPictureBox();
			xrTable3 = new XRTable();
			xrTableRow9 = new XRTableRow();
			xrTableCell21 = new XRTableCell();
			xrLabel13 = new XRLabel();
			xrPanel3 = new XRPanel();
			xrTable4 = new XRTable();
			xrTableRow11 = new XRTableRow();
			xrTableCell27 = new XRTableCell();
			xrLabel8 = new XRLabel();
			xrPanel4 = new XRPanel();
			xrTable5 = new XRTable();
			xrTableRow12 = new XRTableRow();
			xrTableCell31 = new XRTableCell();
			xrTableRow13 = new XRTableRow();
			xrTableCell32 = new XRTableCell();
			xrLabel9 = new XRLabel();
			xrLabel10 = new XRLabel();
			xrSubreport1 = new XRSubreport();
			DetailReport = new DetailReportBand();
			Detail1 = new DetailBand();
			xrTable7 = new XRTable();
			xrTableRow17 = new XRTableRow();
			xrTableCell39 = new XRTableCell();
			xrTableCell40 = new XRTableCell();
			xrTableCell41 = new XRTableCell();
			xrTableCell5 = new XRTableCell();
			SubBandTestComment = new SubBand();
			xrRichText5 = new XRRichText();
			xrRichText4 = new XRRichText();
			xrRichText3 = new XRRichText();
			GroupHeader2 = new GroupHeaderBand();
			xrTable6 = new XRTable();
			xrTableRow16 = new XRTableRow();
			xrTableCell36 = new XRTableCell();
			xrTableCell37 = new XRTableCell();
			xrTableCell38 = new XRTableCell();
			xrTableCell12 = new XRTableCell();
			RequisitionLabDataSource = new ObjectDataSource(components);
			GroupFooter1 = new GroupFooterBand();
			xrTable8 = new XRTable();
			xrTableRow18 = new XRTableRow();
			xrTableCell42 = new XRTableCell();
			xrTableCell43 = new XRTableCell();
			xrTableCell44 = new XRTableCell();
			xrTableRow19 = new XRTableRow();
			xrTableCell46 = new XRTableCell();
			xrRichText2 = new XRRichText();
			xrRichText1 = new XRRichText();
			xrTableRow20 = new XRTableRow();
			xrTableCell48 = new XRTableCell();
			xrTableCell49 = new XRTableCell();
			xrTableCell50 = new XRTableCell();
			Fax = new DevExpress.XtraReports.Parameters.Parameter();
			Phone = new DevExpress.XtraReports.Parameters.Parameter();
			phyDisplay = new CalculatedField();
			HeaderAddressAlignParameter = new DevExpress.XtraReports.Parameters.Parameter();
			((ISupportInitialize)xrTable2).BeginInit();
			((ISupportInitialize)xrTable1).BeginInit();
			((ISupportInitialize)xrTable3).BeginInit();
			((ISupportInitialize)xrTable4).BeginInit();
			((ISupportInitialize)xrTable5).BeginInit();
			((ISupportInitialize)xrTable7).BeginInit();
			((ISupportInitialize)xrRichText5).BeginInit();
			((ISupportInitialize)xrRichText4).BeginInit();
			((ISupportInitialize)xrRichText3).BeginInit();
			((ISupportInitialize)xrTable6).BeginInit();
			((ISupportInitialize)RequisitionLabDataSource).BeginInit();
			((ISupportInitialize)xrTable8).BeginInit();
			((ISupportInitialize)xrRichText2).BeginInit();
			((ISupportInitialize)xrRichText1).BeginInit();
			((ISupportInitialize)this).BeginInit();
			// 
			// Detail
			// 
			Detail.HeightF = 0F;
			Detail.Name = StringLookup.Get(5809);
			Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			Detail.TextAlignment = TextAlignment.TopLeft;
			// 
			// TopMargin
			// 
			TopMargin.Controls.AddRange(new XRControl[] { xrLabel26, xrLabel25, xrPictureBox1, xrLabel27 });
			TopMargin.HeightF = 114F;
			TopMargin.Name = StringLookup.Get(5822);
			TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			TopMargin.TextAlignment = TextAlignment.TopLeft;
			// 
			// xrLabel26
			// 
			xrLabel26.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
			xrLabel26.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
			xrLabel26.ForeColor = Color.SteelBlue;
			xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80.39586F);
			xrLabel26.Name = StringLookup.Get(6107);
			xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel26.SizeF = new SizeF(370.0556F, 15.20834F);
			xrLabel26.StylePriority.UseFont = false;
			xrLabel26.StylePriority.UseForeColor = false;
			xrLabel26.StylePriority.UseTextAlignment = false;
			xrLabel26.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrLabel25
			// 
			xrLabel25.BorderWidth = 0F;
			xrLabel25.Font = new DXFont(StringLookup.Get(5930), 20F, DXFontStyle.Bold);
			xrLabel25.ForeColor = Color.Black;
			xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(421.5834F, 56.6042F);
			xrLabel25.Name = StringLookup.Get(13379);
			xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel25.SizeF = new SizeF(374.4166F, 39F);
			xrLabel25.StylePriority.UseBorderWidth = false;
			xrLabel25.StylePriority.UseFont = false;
			xrLabel25.StylePriority.UseForeColor = false;
			xrLabel25.StylePriority.UseTextAlignment = false;
			xrLabel25.Text = StringLookup.Get(68542);
			xrLabel25.TextAlignment = TextAlignment.MiddleRight;
			// 
			// xrPictureBox1
			// 
			xrPictureBox1.Borders = BorderSide.None;
			xrPictureBox1.ImageAlignment = ImageAlignment.MiddleLeft;
			xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 30.39586F);
			xrPictureBox1.Name = StringLookup.Get(6126);
			xrPictureBox1.SizeF = new SizeF(370.0556F, 50F);
			xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
			xrPictureBox1.StylePriority.UseBorders = false;
			// 
			// xrLabel27
			// 
			xrLabel27.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
			xrLabel27.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
			xrLabel27.ForeColor = Color.SteelBlue;
			xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95.64581F);
			xrLabel27.Name = StringLookup.Get(5941);
			xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel27.SizeF = new SizeF(370.0556F, 13.54166F);
			xrLabel27.StylePriority.UseFont = false;
			xrLabel27.StylePriority.UseForeColor = false;
			xrLabel27.StylePriority.UseTextAlignment = false;
			xrLabel27.Text = StringLookup.Get(5960);
			xrLabel27.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// Address
			// 
			Address.Description = StringLookup.Get(2347);
			Address.Name = StringLookup.Get(2347);
			// 
			// BottomMargin
			// 
			BottomMargin.Controls.AddRange(new XRControl[] { xrPageInfo2, xrPageInfo1, xrLabel47 });
			BottomMargin.HeightF = 81F;
			BottomMargin.Name = StringLookup.Get(6380);
			BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			BottomMargin.TextAlignment = TextAlignment.TopLeft;
			// 
			// xrPageInfo2
			// 
			xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 8F);
			xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(526.6665F, 9.999974F);
			xrPageInfo2.Name = StringLookup.Get(6459);
			xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrPageInfo2.SizeF = new SizeF(269.3334F, 18F);
			xrPageInfo2.StylePriority.UseFont = false;
			xrPageInfo2.StylePriority.UseTextAlignment = false;
			xrPageInfo2.TextAlignment = TextAlignment.MiddleRight;
			xrPageInfo2.TextFormatString = StringLookup.Get(6428);
			// 
			// xrPageInfo1
			// 
			xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 8F);
			xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(280.9848F, 9.999974F);
			xrPageInfo1.Name = StringLookup.Get(6405);
			xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrPageInfo1.PageInfo = PageInfo.DateTime;
			xrPageInfo1.SizeF = new SizeF(226.052F, 18F);
			xrPageInfo1.StylePriority.UseFont = false;
			xrPageInfo1.StylePriority.UseTextAlignment = false;
			xrPageInfo1.TextAlignment = TextAlignment.MiddleCenter;
			xrPageInfo1.TextFormatString = StringLookup.Get(13429);
			// 
			// xrLabel47
			// 
			xrLabel47.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
			xrLabel47.Font = new DXFont(StringLookup.Get(5930), 8F);
			xrLabel47.ForeColor = Color.Navy;
			xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
			xrLabel47.Name = StringLookup.Get(13525);
			xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel47.SizeF = new SizeF(275.9478F, 18F);
			xrLabel47.StylePriority.UseFont = false;
			xrLabel47.StylePriority.UseForeColor = false;
			xrLabel47.StylePriority.UseTextAlignment = false;
			xrLabel47.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// Url
			// 
			Url.Description = StringLookup.Get(2380);
			Url.Name = StringLookup.Get(2380);
			// 
			// GroupHeaderClientInfo
			// 
			GroupHeaderClientInfo.Controls.AddRange(new XRControl[] { xrBarCode1, xrLabel11, xrLabel12, xrLabel5, xrLabel4, xrLabel2, xrLabel3 });
			GroupHeaderClientInfo.GroupFields.AddRange(new GroupField[] {
				new GroupField(StringLookup.Get(62631), XRColumnSortOrder.Ascending)});
			GroupHeaderClientInfo.HeightF = 117.4583F;
			GroupHeaderClientInfo.Level = 1;
			GroupHeaderClientInfo.Name = StringLookup.Get(57114);
			GroupHeaderClientInfo.PageBreak = PageBreak.AfterBand;
			GroupHeaderClientInfo.RepeatEveryPage = true;
			// 
			// xrBarCode1
			// 
			xrBarCode1.AutoModule = true;
			xrBarCode1.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(62350))});
			xrBarCode1.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
			xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(596.0003F, 0F);
			xrBarCode1.Name = StringLookup.Get(10795);
			xrBarCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
			xrBarCode1.SizeF = new SizeF(199.9993F, 80.45829F);
			xrBarCode1.StylePriority.UseFont = false;
			xrBarCode1.StylePriority.UseTextAlignment = false;
			xrBarCode1.Symbology = code128Generator1;
			xrBarCode1.TextAlignment = TextAlignment.MiddleCenter;
			// 
			// xrLabel11
			// 
			xrLabel11.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold | DXFontStyle.Italic);
			xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(571.6666F, 94.4583F);
			xrLabel11.Name = StringLookup.Get(7414);
			xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel11.SizeF = new SizeF(100F, 23F);
			xrLabel11.StylePriority.UseFont = false;
			xrLabel11.StylePriority.UseTextAlignment = false;
			xrLabel11.Text = StringLookup.Get(23749);
			xrLabel11.TextAlignment = TextAlignment.MiddleRight;
			// 
			// xrLabel12
			// 
			xrLabel12.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(62414))});
			xrLabel12.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
			xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(671.6666F, 94.4583F);
			xrLabel12.Name = StringLookup.Get(6654);
			xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel12.SizeF = new SizeF(124.3334F, 23F);
			xrLabel12.StylePriority.UseFont = false;
			xrLabel12.StylePriority.UseTextAlignment = false;
			xrLabel12.Text = StringLookup.Get(6710);
			xrLabel12.TextAlignment = TextAlignment.MiddleRight;
			// 
			// xrLabel5
			// 
			xrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34237))});
			xrLabel5.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
			xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 68.99995F);
			xrLabel5.Name = StringLookup.Get(7016);
			xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel5.SizeF = new SizeF(370.0556F, 23.00001F);
			xrLabel5.StylePriority.UseFont = false;
			xrLabel5.StylePriority.UseTextAlignment = false;
			xrLabel5.Text = StringLookup.Get(6822);
			xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrLabel4
			// 
			xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6839))});
			xrLabel4.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
			xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.99997F);
			xrLabel4.Name = StringLookup.Get(7384);
			xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel4.SizeF = new SizeF(370.0556F, 23F);
			xrLabel4.StylePriority.UseFont = false;
			xrLabel4.StylePriority.UseTextAlignment = false;
			xrLabel4.Text = StringLookup.Get(6822);
			xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrLabel2
			// 
			xrLabel2.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
			xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrLabel2.Name = StringLookup.Get(6778);
			xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel2.SizeF = new SizeF(370.0556F, 23F);
			xrLabel2.StylePriority.UseFont = false;
			xrLabel2.StylePriority.UseTextAlignment = false;
			xrLabel2.Text = StringLookup.Get(57157);
			xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrLabel3
			// 
			xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28769))});
			xrLabel3.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Italic);
			xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
			xrLabel3.Name = StringLookup.Get(6822);
			xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel3.SizeF = new SizeF(370.0556F, 23F);
			xrLabel3.StylePriority.UseFont = false;
			xrLabel3.StylePriority.UseTextAlignment = false;
			xrLabel3.Text = StringLookup.Get(6822);
			xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// GroupHeader1
			// 
			GroupHeader1.Controls.AddRange(new XRControl[] { xrTable2, xrPanel1, xrLabel1, xrPanel2, xrPanel3, xrLabel8, xrPanel4, xrLabel9, xrLabel10, xrSubreport1 });
			GroupHeader1.HeightF = 319.1667F;
			GroupHeader1.Name = StringLookup.Get(6614);
			// 
			// xrTable2
			// 
			xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 176.0416F);
			xrTable2.Name = StringLookup.Get(7874);
			xrTable2.Rows.AddRange(new XRTableRow[] { xrTableRow15 });
			xrTable2.SizeF = new SizeF(795.9995F, 52.50003F);
			// 
			// xrTableRow15
			// 
			xrTableRow15.Cells.AddRange(new XRTableCell[] { xrTableCell34, xrTableCell35, xrTableCell54 });
			xrTableRow15.Name = StringLookup.Get(15345);
			xrTableRow15.Weight = 2.100000866795067D;
			// 
			// xrTableCell34
			// 
			xrTableCell34.BackColor = Color.Transparent;
			xrTableCell34.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell34.Multiline = true;
			xrTableCell34.Name = StringLookup.Get(17636);
			xrTableCell34.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell34.StylePriority.UseBackColor = false;
			xrTableCell34.StylePriority.UseFont = false;
			xrTableCell34.StylePriority.UsePadding = false;
			xrTableCell34.StylePriority.UseTextAlignment = false;
			xrTableCell34.Text = StringLookup.Get(57210);
			xrTableCell34.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell34.Weight = 1.0400045254968266D;
			// 
			// xrTableCell35
			// 
			xrTableCell35.BackColor = Color.Transparent;
			xrTableCell35.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell35.Multiline = true;
			xrTableCell35.Name = StringLookup.Get(17702);
			xrTableCell35.StylePriority.UseBackColor = false;
			xrTableCell35.StylePriority.UseFont = false;
			xrTableCell35.StylePriority.UseTextAlignment = false;
			xrTableCell35.Text = StringLookup.Get(57311);
			xrTableCell35.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell35.Weight = 0.8795935863082481D;
			// 
			// xrTableCell54
			// 
			xrTableCell54.BackColor = Color.Transparent;
			xrTableCell54.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell54.Multiline = true;
			xrTableCell54.Name = StringLookup.Get(15852);
			xrTableCell54.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell54.StylePriority.UseBackColor = false;
			xrTableCell54.StylePriority.UseFont = false;
			xrTableCell54.StylePriority.UsePadding = false;
			xrTableCell54.StylePriority.UseTextAlignment = false;
			xrTableCell54.Text = StringLookup.Get(57396);
			xrTableCell54.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell54.Weight = 1.0804018881949249D;
			// 
			// xrPanel1
			// 
			xrPanel1.Borders = BorderSide.None;
			xrPanel1.Controls.AddRange(new XRControl[] { xrTable1 });
			xrPanel1.KeepTogether = false;
			xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrPanel1.Name = StringLookup.Get(16796);
			xrPanel1.SizeF = new SizeF(561.2499F, 176.0416F);
			xrPanel1.StylePriority.UseBorders = false;
			// 
			// xrTable1
			// 
			xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrTable1.Name = StringLookup.Get(7650);
			xrTable1.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTable1.Rows.AddRange(new XRTableRow[] { xrTableRow7, xrTableRow1, xrTableRow2, xrTableRow3, xrTableRow4, xrTableRow5, xrTableRow6 });
			xrTable1.SizeF = new SizeF(561.2499F, 175F);
			xrTable1.StylePriority.UsePadding = false;
			xrTable1.StylePriority.UseTextAlignment = false;
			xrTable1.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrTableRow7
			// 
			xrTableRow7.Cells.AddRange(new XRTableCell[] { xrTableCell7 });
			xrTableRow7.Name = StringLookup.Get(12659);
			xrTableRow7.Weight = 1D;
			// 
			// xrTableCell7
			// 
			xrTableCell7.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell7.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell7.Name = StringLookup.Get(7972);
			xrTableCell7.StylePriority.UseBackColor = false;
			xrTableCell7.StylePriority.UseFont = false;
			xrTableCell7.StylePriority.UseTextAlignment = false;
			xrTableCell7.Text = StringLookup.Get(57493);
			xrTableCell7.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell7.Weight = 5D;
			// 
			// xrTableRow1
			// 
			xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell3, xrTableCell30, xrTableCell28 });
			xrTableRow1.Name = StringLookup.Get(7667);
			xrTableRow1.Weight = 1D;
			// 
			// xrTableCell3
			// 
			xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(13816))});
			xrTableCell3.Font = new DXFont(StringLookup.Get(33384), 18F, DXFontStyle.Bold);
			xrTableCell3.Name = StringLookup.Get(7762);
			xrTableCell3.StylePriority.UseFont = false;
			xrTableCell3.Text = StringLookup.Get(7762);
			xrTableCell3.Weight = 3D;
			// 
			// xrTableCell30
			// 
			xrTableCell30.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
			xrTableCell30.Name = StringLookup.Get(17435);
			xrTableCell30.StylePriority.UseFont = false;
			xrTableCell30.Text = StringLookup.Get(33988);
			xrTableCell30.Weight = 0.5658541956406545D;
			// 
			// xrTableCell28
			// 
			xrTableCell28.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24290))});
			xrTableCell28.Font = new DXFont(StringLookup.Get(33384), 18F, DXFontStyle.Bold);
			xrTableCell28.Name = StringLookup.Get(17381);
			xrTableCell28.StylePriority.UseFont = false;
			xrTableCell28.Weight = 1.4341458043593454D;
			// 
			// xrTableRow2
			// 
			xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTableCell6, xrTableCell8, xrTableCell9, xrTableCell10 });
			xrTableRow2.Name = StringLookup.Get(7891);
			xrTableRow2.Weight = 1D;
			// 
			// xrTableCell6
			// 
			xrTableCell6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell6.Name = StringLookup.Get(7914);
			xrTableCell6.StylePriority.UseFont = false;
			xrTableCell6.Text = StringLookup.Get(57532);
			xrTableCell6.Weight = 1.0512251593656823D;
			// 
			// xrTableCell8
			// 
			xrTableCell8.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34407))});
			xrTableCell8.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell8.Name = StringLookup.Get(8026);
			xrTableCell8.StylePriority.UseFont = false;
			xrTableCell8.Text = StringLookup.Get(8026);
			xrTableCell8.Weight = 1.9487748406343177D;
			// 
			// xrTableCell9
			// 
			xrTableCell9.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
			xrTableCell9.Name = StringLookup.Get(8076);
			xrTableCell9.StylePriority.UseFont = false;
			xrTableCell9.Text = StringLookup.Get(57555);
			xrTableCell9.Weight = 0.4730554466860921D;
			// 
			// xrTableCell10
			// 
			xrTableCell10.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57564))});
			xrTableCell10.Font = new DXFont(StringLookup.Get(33384), 18F, DXFontStyle.Bold);
			xrTableCell10.Name = StringLookup.Get(8144);
			xrTableCell10.StylePriority.UseFont = false;
			xrTableCell10.Weight = 1.5269445533139079D;
			// 
			// xrTableRow3
			// 
			xrTableRow3.Cells.AddRange(new XRTableCell[] { xrTableCell1, xrTableCell2, xrTableCell4, xrTableCell11 });
			xrTableRow3.Name = StringLookup.Get(11160);
			xrTableRow3.Weight = 1D;
			// 
			// xrTableCell1
			// 
			xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell1.Name = StringLookup.Get(7690);
			xrTableCell1.StylePriority.UseFont = false;
			xrTableCell1.Text = StringLookup.Get(33835);
			xrTableCell1.Weight = 1.0512251593656823D;
			// 
			// xrTableCell2
			// 
			xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24327))});
			xrTableCell2.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell2.Name = StringLookup.Get(7724);
			xrTableCell2.StylePriority.UseFont = false;
			xrTableCell2.Text = StringLookup.Get(7724);
			xrTableCell2.Weight = 1.4071081231050209D;
			// 
			// xrTableCell4
			// 
			xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell4.Name = StringLookup.Get(7796);
			xrTableCell4.StylePriority.UseFont = false;
			xrTableCell4.Text = StringLookup.Get(33940);
			xrTableCell4.Weight = 0.5416667175292968D;
			// 
			// xrTableCell11
			// 
			xrTableCell11.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33951))});
			xrTableCell11.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell11.Name = StringLookup.Get(11732);
			xrTableCell11.StylePriority.UseFont = false;
			xrTableCell11.Text = StringLookup.Get(11732);
			xrTableCell11.Weight = 2D;
			// 
			// xrTableRow4
			// 
			xrTableRow4.Cells.AddRange(new XRTableCell[] { xrTableCell13, xrTableCell14, xrTableCell15, xrTableCell16 });
			xrTableRow4.Name = StringLookup.Get(11501);
			xrTableRow4.Weight = 1D;
			// 
			// xrTableCell13
			// 
			xrTableCell13.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell13.Name = StringLookup.Get(11786);
			xrTableCell13.StylePriority.UseFont = false;
			xrTableCell13.Text = StringLookup.Get(57595);
			xrTableCell13.Weight = 1.0512251593656823D;
			// 
			// xrTableCell14
			// 
			xrTableCell14.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33907))});
			xrTableCell14.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell14.Name = StringLookup.Get(12719);
			xrTableCell14.StylePriority.UseFont = false;
			xrTableCell14.Text = StringLookup.Get(12719);
			xrTableCell14.Weight = 1.4071081231050209D;
			// 
			// xrTableCell15
			// 
			xrTableCell15.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell15.Name = StringLookup.Get(12746);
			xrTableCell15.StylePriority.UseFont = false;
			xrTableCell15.Text = StringLookup.Get(33999);
			xrTableCell15.Weight = 0.5416667175292968D;
			// 
			// xrTableCell16
			// 
			xrTableCell16.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34012))});
			xrTableCell16.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell16.Name = StringLookup.Get(12927);
			xrTableCell16.StylePriority.UseFont = false;
			xrTableCell16.Text = StringLookup.Get(12927);
			xrTableCell16.Weight = 2D;
			// 
			// xrTableRow5
			// 
			xrTableRow5.Cells.AddRange(new XRTableCell[] { xrTableCell18, xrTableCell22 });
			xrTableRow5.Name = StringLookup.Get(11855);
			xrTableRow5.Weight = 1D;
			// 
			// xrTableCell18
			// 
			xrTableCell18.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell18.Name = StringLookup.Get(12451);
			xrTableCell18.StylePriority.UseFont = false;
			xrTableCell18.Text = StringLookup.Get(34129);
			xrTableCell18.Weight = 1.0512251593656823D;
			// 
			// xrTableCell22
			// 
			xrTableCell22.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57612))});
			xrTableCell22.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell22.Name = StringLookup.Get(12337);
			xrTableCell22.StylePriority.UseFont = false;
			xrTableCell22.Weight = 3.9487748406343175D;
			// 
			// xrTableRow6
			// 
			xrTableRow6.Cells.AddRange(new XRTableCell[] { xrTableCell23, xrTableCell24 });
			xrTableRow6.Name = StringLookup.Get(11709);
			xrTableRow6.Weight = 1D;
			// 
			// xrTableCell23
			// 
			xrTableCell23.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrTableCell23.Name = StringLookup.Get(16586);
			xrTableCell23.StylePriority.UseFont = false;
			xrTableCell23.Text = StringLookup.Get(34043);
			xrTableCell23.Weight = 1.0512251593656823D;
			// 
			// xrTableCell24
			// 
			xrTableCell24.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30336))});
			xrTableCell24.Font = new DXFont(StringLookup.Get(33384), 10F);
			xrTableCell24.Name = StringLookup.Get(17102);
			xrTableCell24.StylePriority.UseFont = false;
			xrTableCell24.Text = StringLookup.Get(17102);
			xrTableCell24.Weight = 3.948774840634318D;
			// 
			// xrLabel1
			// 
			xrLabel1.Borders = BorderSide.None;
			xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(561.2499F, 0F);
			xrLabel1.Name = StringLookup.Get(6710);
			xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel1.SizeF = new SizeF(21.45837F, 176.0416F);
			xrLabel1.StylePriority.UseBorders = false;
			// 
			// xrPanel2
			// 
			xrPanel2.Borders = BorderSide.None;
			xrPanel2.Controls.AddRange(new XRControl[] { xrLabel6, xrLabel14, xrPictureBox2, xrTable3, xrLabel13 });
			xrPanel2.KeepTogether = false;
			xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(582.7083F, 0F);
			xrPanel2.Name = StringLookup.Get(17236);
			xrPanel2.SizeF = new SizeF(213.2915F, 176.0416F);
			xrPanel2.StylePriority.UseBorders = false;
			// 
			// xrLabel6
			// 
			xrLabel6.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57764))});
			xrLabel6.Font = new DXFont(StringLookup.Get(5930), 9F);
			xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 145F);
			xrLabel6.Multiline = true;
			xrLabel6.Name = StringLookup.Get(7142);
			xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel6.SizeF = new SizeF(213.2917F, 18F);
			xrLabel6.StylePriority.UseFont = false;
			xrLabel6.StylePriority.UseTextAlignment = false;
			xrLabel6.Text = StringLookup.Get(7142);
			xrLabel6.TextAlignment = TextAlignment.MiddleCenter;
			// 
			// xrLabel14
			// 
			xrLabel14.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(0F, 127F);
			xrLabel14.Multiline = true;
			xrLabel14.Name = StringLookup.Get(7614);
			xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel14.SizeF = new SizeF(213.2917F, 18F);
			xrLabel14.StylePriority.UseFont = false;
			xrLabel14.StylePriority.UseTextAlignment = false;
			xrLabel14.Text = StringLookup.Get(57731);
			xrLabel14.TextAlignment = TextAlignment.MiddleCenter;
			// 
			// xrPictureBox2
			// 
			xrPictureBox2.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(57673), StringLookup.Get(57696))});
			xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(20.29199F, 27.00002F);
			xrPictureBox2.Name = StringLookup.Get(27750);
			xrPictureBox2.SizeF = new SizeF(175F, 82F);
			xrPictureBox2.Sizing = ImageSizeMode.StretchImage;
			// 
			// xrTable3
			// 
			xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrTable3.Name = StringLookup.Get(11484);
			xrTable3.Rows.AddRange(new XRTableRow[] { xrTableRow9 });
			xrTable3.SizeF = new SizeF(213.2915F, 25F);
			// 
			// xrTableRow9
			// 
			xrTableRow9.Cells.AddRange(new XRTableCell[] { xrTableCell21 });
			xrTableRow9.Name = StringLookup.Get(12069);
			xrTableRow9.Weight = 1D;
			// 
			// xrTableCell21
			// 
			xrTableCell21.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell21.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(62350)),
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(70333))});
			xrTableCell21.Font = new DXFont(StringLookup.Get(5930), 11F, DXFontStyle.Bold | DXFontStyle.Italic);
			xrTableCell21.Name = StringLookup.Get(12156);
			xrTableCell21.StylePriority.UseBackColor = false;
			xrTableCell21.StylePriority.UseFont = false;
			xrTableCell21.StylePriority.UseTextAlignment = false;
			xrTableCell21.Text = StringLookup.Get(12156);
			xrTableCell21.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell21.Weight = 1D;
			xrTableCell21.PrintOnPage += new PrintOnPageEventHandler(xrTableCell21_PrintOnPage);
			// 
			// xrLabel13
			// 
			xrLabel13.Font = new DXFont(StringLookup.Get(5930), 9.75F);
			xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 109F);
			xrLabel13.Name = StringLookup.Get(6572);
			xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel13.SizeF = new SizeF(213.2917F, 18F);
			xrLabel13.StylePriority.UseFont = false;
			xrLabel13.StylePriority.UseTextAlignment = false;
			xrLabel13.Text = StringLookup.Get(57825);
			xrLabel13.TextAlignment = TextAlignment.TopCenter;
			// 
			// xrPanel3
			// 
			xrPanel3.Borders = BorderSide.None;
			xrPanel3.Controls.AddRange(new XRControl[] { xrTable4 });
			xrPanel3.KeepTogether = false;
			xrPanel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 228.5416F);
			xrPanel3.Name = StringLookup.Get(16194);
			xrPanel3.SizeF = new SizeF(421.5835F, 25F);
			xrPanel3.StylePriority.UseBorders = false;
			// 
			// xrTable4
			// 
			xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrTable4.Name = StringLookup.Get(11838);
			xrTable4.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTable4.Rows.AddRange(new XRTableRow[] { xrTableRow11 });
			xrTable4.SizeF = new SizeF(421.5834F, 25F);
			xrTable4.StylePriority.UsePadding = false;
			// 
			// xrTableRow11
			// 
			xrTableRow11.Cells.AddRange(new XRTableCell[] { xrTableCell27 });
			xrTableRow11.Name = StringLookup.Get(21054);
			xrTableRow11.Weight = 1D;
			// 
			// xrTableCell27
			// 
			xrTableCell27.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell27.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell27.Name = StringLookup.Get(17354);
			xrTableCell27.StylePriority.UseBackColor = false;
			xrTableCell27.StylePriority.UseFont = false;
			xrTableCell27.StylePriority.UseTextAlignment = false;
			xrTableCell27.Text = StringLookup.Get(57948);
			xrTableCell27.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell27.Weight = 1D;
			// 
			// xrLabel8
			// 
			xrLabel8.Borders = BorderSide.None;
			xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(421.5835F, 228.5416F);
			xrLabel8.Name = StringLookup.Get(7262);
			xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel8.SizeF = new SizeF(27.41647F, 62.5F);
			xrLabel8.StylePriority.UseBorders = false;
			// 
			// xrPanel4
			// 
			xrPanel4.Borders = BorderSide.None;
			xrPanel4.Controls.AddRange(new XRControl[] { xrTable5 });
			xrPanel4.KeepTogether = false;
			xrPanel4.LocationFloat = new DevExpress.Utils.PointFloat(448.9999F, 228.5416F);
			xrPanel4.Name = StringLookup.Get(16613);
			xrPanel4.SizeF = new SizeF(346.9998F, 62.5F);
			xrPanel4.StylePriority.UseBorders = false;
			// 
			// xrTable5
			// 
			xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrTable5.Name = StringLookup.Get(11692);
			xrTable5.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTable5.Rows.AddRange(new XRTableRow[] { xrTableRow12, xrTableRow13 });
			xrTable5.SizeF = new SizeF(346.9999F, 50F);
			xrTable5.StylePriority.UsePadding = false;
			// 
			// xrTableRow12
			// 
			xrTableRow12.Cells.AddRange(new XRTableCell[] { xrTableCell31 });
			xrTableRow12.Name = StringLookup.Get(18200);
			xrTableRow12.Weight = 1D;
			// 
			// xrTableCell31
			// 
			xrTableCell31.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell31.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell31.Name = StringLookup.Get(17487);
			xrTableCell31.StylePriority.UseBackColor = false;
			xrTableCell31.StylePriority.UseFont = false;
			xrTableCell31.StylePriority.UseTextAlignment = false;
			xrTableCell31.Text = StringLookup.Get(57987);
			xrTableCell31.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell31.Weight = 1D;
			// 
			// xrTableRow13
			// 
			xrTableRow13.Cells.AddRange(new XRTableCell[] { xrTableCell32 });
			xrTableRow13.Name = StringLookup.Get(18406);
			xrTableRow13.Weight = 1D;
			// 
			// xrTableCell32
			// 
			xrTableCell32.BackColor = Color.Transparent;
			xrTableCell32.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58006))});
			xrTableCell32.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell32.Name = StringLookup.Get(17545);
			xrTableCell32.StylePriority.UseBackColor = false;
			xrTableCell32.StylePriority.UseFont = false;
			xrTableCell32.StylePriority.UseTextAlignment = false;
			xrTableCell32.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell32.Weight = 1D;
			// 
			// xrLabel9
			// 
			xrLabel9.Borders = BorderSide.None;
			xrLabel9.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
			xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 291.0416F);
			xrLabel9.Name = StringLookup.Get(6922);
			xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel9.SizeF = new SizeF(123.9583F, 28.12502F);
			xrLabel9.StylePriority.UseBorders = false;
			xrLabel9.StylePriority.UseFont = false;
			xrLabel9.StylePriority.UsePadding = false;
			xrLabel9.StylePriority.UseTextAlignment = false;
			xrLabel9.Text = StringLookup.Get(58029);
			xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrLabel10
			// 
			xrLabel10.Borders = BorderSide.None;
			xrLabel10.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58068))});
			xrLabel10.Font = new DXFont(StringLookup.Get(33384), 9F);
			xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(123.9583F, 291.0416F);
			xrLabel10.Name = StringLookup.Get(6314);
			xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel10.SizeF = new SizeF(672.0414F, 28.12503F);
			xrLabel10.StylePriority.UseBorders = false;
			xrLabel10.StylePriority.UseFont = false;
			xrLabel10.StylePriority.UseTextAlignment = false;
			xrLabel10.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrSubreport1
			// 
			xrSubreport1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 253.5416F);
			xrSubreport1.Name = StringLookup.Get(10433);
			xrSubreport1.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(10458), null, StringLookup.Get(62631)));
			xrSubreport1.ReportSource = new SubInsuranceMin();
			xrSubreport1.SizeF = new SizeF(421.5834F, 37.50006F);
			// 
			// DetailReport
			// 
			DetailReport.Bands.AddRange(new Band[] { Detail1, GroupHeader2 });
			DetailReport.DataMember = StringLookup.Get(8216);
			DetailReport.DataSource = RequisitionLabDataSource;
			DetailReport.Level = 0;
			DetailReport.Name = StringLookup.Get(8227);
			// 
			// Detail1
			// 
			Detail1.Controls.AddRange(new XRControl[] { xrTable7 });
			Detail1.HeightF = 25F;
			Detail1.Name = StringLookup.Get(8252);
			Detail1.SubBands.AddRange(new SubBand[] { SubBandTestComment });
			// 
			// xrTable7
			// 
			xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrTable7.Name = StringLookup.Get(17984);
			xrTable7.Rows.AddRange(new XRTableRow[] { xrTableRow17 });
			xrTable7.SizeF = new SizeF(795.9996F, 25F);
			// 
			// xrTableRow17
			// 
			xrTableRow17.Cells.AddRange(new XRTableCell[] { xrTableCell39, xrTableCell40, xrTableCell41, xrTableCell5 });
			xrTableRow17.Name = StringLookup.Get(16027);
			xrTableRow17.Weight = 1D;
			// 
			// xrTableCell39
			// 
			xrTableCell39.BackColor = Color.Transparent;
			xrTableCell39.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
			xrTableCell39.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell39.Name = StringLookup.Get(22734);
			xrTableCell39.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell39.StylePriority.UseBackColor = false;
			xrTableCell39.StylePriority.UseFont = false;
			xrTableCell39.StylePriority.UsePadding = false;
			xrTableCell39.StylePriority.UseTextAlignment = false;
			xrTableCell39.Text = StringLookup.Get(7715);
			xrTableCell39.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell39.Weight = 1.5249040976338004D;
			// 
			// xrTableCell40
			// 
			xrTableCell40.BackColor = Color.Transparent;
			xrTableCell40.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58133))});
			xrTableCell40.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell40.Name = StringLookup.Get(19982);
			xrTableCell40.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell40.StylePriority.UseBackColor = false;
			xrTableCell40.StylePriority.UseFont = false;
			xrTableCell40.StylePriority.UsePadding = false;
			xrTableCell40.StylePriority.UseTextAlignment = false;
			xrTableCell40.Text = StringLookup.Get(58170);
			xrTableCell40.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell40.Weight = 1.5249040976338004D;
			// 
			// xrTableCell41
			// 
			xrTableCell41.BackColor = Color.Transparent;
			xrTableCell41.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58195))});
			xrTableCell41.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell41.Name = StringLookup.Get(25669);
			xrTableCell41.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell41.StylePriority.UseBackColor = false;
			xrTableCell41.StylePriority.UseFont = false;
			xrTableCell41.StylePriority.UsePadding = false;
			xrTableCell41.StylePriority.UseTextAlignment = false;
			xrTableCell41.Text = StringLookup.Get(58218);
			xrTableCell41.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell41.Weight = 1.267241730087105D;
			// 
			// xrTableCell5
			// 
			xrTableCell5.BackColor = Color.Transparent;
			xrTableCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58237))});
			xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell5.Name = StringLookup.Get(7830);
			xrTableCell5.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell5.StylePriority.UseBackColor = false;
			xrTableCell5.StylePriority.UseFont = false;
			xrTableCell5.StylePriority.UsePadding = false;
			xrTableCell5.StylePriority.UseTextAlignment = false;
			xrTableCell5.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell5.Weight = 0.25766061366289517D;
			// 
			// SubBandTestComment
			// 
			SubBandTestComment.Controls.AddRange(new XRControl[] { xrRichText5, xrRichText4, xrRichText3 });
			SubBandTestComment.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(70413))});
			SubBandTestComment.HeightF = 18.08332F;
			SubBandTestComment.Name = StringLookup.Get(58566);
			// 
			// xrRichText5
			// 
			xrRichText5.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(58715))});
			xrRichText5.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrRichText5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrRichText5.Name = StringLookup.Get(10273);
			xrRichText5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrRichText5.SerializableRtfString = resources.GetString(StringLookup.Get(10296));
			xrRichText5.SizeF = new SizeF(265.3333F, 18.08332F);
			xrRichText5.StylePriority.UseFont = false;
			// 
			// xrRichText4
			// 
			xrRichText4.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(58670))});
			xrRichText4.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrRichText4.LocationFloat = new DevExpress.Utils.PointFloat(265.3334F, 0F);
			xrRichText4.Name = StringLookup.Get(10671);
			xrRichText4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrRichText4.SerializableRtfString = resources.GetString(StringLookup.Get(10694));
			xrRichText4.SizeF = new SizeF(265.3333F, 18.08332F);
			xrRichText4.StylePriority.UseFont = false;
			// 
			// xrRichText3
			// 
			xrRichText3.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(58603))});
			xrRichText3.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrRichText3.LocationFloat = new DevExpress.Utils.PointFloat(530.6667F, 0F);
			xrRichText3.Name = StringLookup.Get(11304);
			xrRichText3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrRichText3.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
			xrRichText3.SizeF = new SizeF(265.3333F, 18.08332F);
			xrRichText3.StylePriority.UseFont = false;
			// 
			// GroupHeader2
			// 
			GroupHeader2.Controls.AddRange(new XRControl[] { xrTable6 });
			GroupHeader2.HeightF = 25F;
			GroupHeader2.Name = StringLookup.Get(6897);
			GroupHeader2.RepeatEveryPage = true;
			// 
			// xrTable6
			// 
			xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 0F);
			xrTable6.Name = StringLookup.Get(17839);
			xrTable6.Rows.AddRange(new XRTableRow[] { xrTableRow16 });
			xrTable6.SizeF = new SizeF(795.9993F, 25F);
			// 
			// xrTableRow16
			// 
			xrTableRow16.Cells.AddRange(new XRTableCell[] { xrTableCell36, xrTableCell37, xrTableCell38, xrTableCell12 });
			xrTableRow16.Name = StringLookup.Get(15906);
			xrTableRow16.Weight = 1D;
			// 
			// xrTableCell36
			// 
			xrTableCell36.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell36.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell36.Name = StringLookup.Get(17729);
			xrTableCell36.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell36.StylePriority.UseBackColor = false;
			xrTableCell36.StylePriority.UseFont = false;
			xrTableCell36.StylePriority.UsePadding = false;
			xrTableCell36.StylePriority.UseTextAlignment = false;
			xrTableCell36.Text = StringLookup.Get(7715);
			xrTableCell36.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell36.Weight = 1.3333326176775764D;
			// 
			// xrTableCell37
			// 
			xrTableCell37.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell37.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell37.Name = StringLookup.Get(18001);
			xrTableCell37.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell37.StylePriority.UseBackColor = false;
			xrTableCell37.StylePriority.UseFont = false;
			xrTableCell37.StylePriority.UsePadding = false;
			xrTableCell37.StylePriority.UseTextAlignment = false;
			xrTableCell37.Text = StringLookup.Get(58760);
			xrTableCell37.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell37.Weight = 1.3333344491693406D;
			// 
			// xrTableCell38
			// 
			xrTableCell38.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell38.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell38.Name = StringLookup.Get(22686);
			xrTableCell38.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell38.StylePriority.UseBackColor = false;
			xrTableCell38.StylePriority.UseFont = false;
			xrTableCell38.StylePriority.UsePadding = false;
			xrTableCell38.StylePriority.UseTextAlignment = false;
			xrTableCell38.Text = StringLookup.Get(58787);
			xrTableCell38.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell38.Weight = 1.1080418220314865D;
			// 
			// xrTableCell12
			// 
			xrTableCell12.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell12.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(45192), StringLookup.Get(70942)),
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(58806))});
			xrTableCell12.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell12.Name = StringLookup.Get(11759);
			xrTableCell12.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell12.StylePriority.UseBackColor = false;
			xrTableCell12.StylePriority.UseFont = false;
			xrTableCell12.StylePriority.UsePadding = false;
			xrTableCell12.StylePriority.UseTextAlignment = false;
			xrTableCell12.Text = StringLookup.Get(59057);
			xrTableCell12.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell12.Weight = 0.22529111112159628D;
			// 
			// RequisitionLabDataSource
			// 
			RequisitionLabDataSource.DataSource = typeof(RequistionResultViewModel);
			RequisitionLabDataSource.Name = StringLookup.Get(70893);
			// 
			// GroupFooter1
			// 
			GroupFooter1.Controls.AddRange(new XRControl[] { xrTable8 });
			GroupFooter1.HeightF = 77.08334F;
			GroupFooter1.Name = StringLookup.Get(11013);
			// 
			// xrTable8
			// 
			xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrTable8.Name = StringLookup.Get(19965);
			xrTable8.Rows.AddRange(new XRTableRow[] { xrTableRow18, xrTableRow19, xrTableRow20 });
			xrTable8.SizeF = new SizeF(795.9999F, 75.00002F);
			// 
			// xrTableRow18
			// 
			xrTableRow18.Cells.AddRange(new XRTableCell[] { xrTableCell42, xrTableCell43, xrTableCell44 });
			xrTableRow18.Name = StringLookup.Get(16142);
			xrTableRow18.Weight = 1D;
			// 
			// xrTableCell42
			// 
			xrTableCell42.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell42.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell42.Name = StringLookup.Get(18225);
			xrTableCell42.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell42.StylePriority.UseBackColor = false;
			xrTableCell42.StylePriority.UseFont = false;
			xrTableCell42.StylePriority.UsePadding = false;
			xrTableCell42.StylePriority.UseTextAlignment = false;
			xrTableCell42.Text = StringLookup.Get(59064);
			xrTableCell42.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell42.Weight = 1.394682288193023D;
			// 
			// xrTableCell43
			// 
			xrTableCell43.BackColor = Color.Transparent;
			xrTableCell43.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell43.Name = StringLookup.Get(18512);
			xrTableCell43.StylePriority.UseBackColor = false;
			xrTableCell43.StylePriority.UseFont = false;
			xrTableCell43.StylePriority.UseTextAlignment = false;
			xrTableCell43.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell43.Weight = 0.07460333659927712D;
			// 
			// xrTableCell44
			// 
			xrTableCell44.BackColor = Color.FromArgb(189, 217, 247);
			xrTableCell44.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell44.Name = StringLookup.Get(18431);
			xrTableCell44.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell44.StylePriority.UseBackColor = false;
			xrTableCell44.StylePriority.UseFont = false;
			xrTableCell44.StylePriority.UsePadding = false;
			xrTableCell44.StylePriority.UseTextAlignment = false;
			xrTableCell44.Text = StringLookup.Get(69751);
			xrTableCell44.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell44.Weight = 1.5307143752076997D;
			// 
			// xrTableRow19
			// 
			xrTableRow19.Cells.AddRange(new XRTableCell[] { xrTableCell46 });
			xrTableRow19.Name = StringLookup.Get(15397);
			xrTableRow19.Weight = 1D;
			// 
			// xrTableCell46
			// 
			xrTableCell46.BackColor = Color.Transparent;
			xrTableCell46.Controls.AddRange(new XRControl[] { xrRichText2, xrRichText1 });
			xrTableCell46.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell46.Name = StringLookup.Get(18591);
			xrTableCell46.StylePriority.UseBackColor = false;
			xrTableCell46.StylePriority.UseFont = false;
			xrTableCell46.StylePriority.UseTextAlignment = false;
			xrTableCell46.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell46.Weight = 3D;
			// 
			// xrRichText2
			// 
			xrRichText2.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(59148))});
			xrRichText2.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrRichText2.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 2.000038F);
			xrRichText2.Name = StringLookup.Get(11948);
			xrRichText2.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
			xrRichText2.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
			xrRichText2.SizeF = new SizeF(406.1495F, 23F);
			xrRichText2.StylePriority.UseFont = false;
			// 
			// xrRichText1
			// 
			xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
				new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(59191))});
			xrRichText1.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			xrRichText1.Name = StringLookup.Get(11394);
			xrRichText1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			xrRichText1.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
			xrRichText1.SizeF = new SizeF(370.0556F, 22.99999F);
			xrRichText1.StylePriority.UseFont = false;
			// 
			// xrTableRow20
			// 
			xrTableRow20.Cells.AddRange(new XRTableCell[] { xrTableCell48, xrTableCell49, xrTableCell50 });
			xrTableRow20.Name = StringLookup.Get(15514);
			xrTableRow20.Weight = 1D;
			// 
			// xrTableCell48
			// 
			xrTableCell48.BackColor = Color.Transparent;
			xrTableCell48.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell48.Name = StringLookup.Get(18458);
			xrTableCell48.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell48.StylePriority.UseBackColor = false;
			xrTableCell48.StylePriority.UseFont = false;
			xrTableCell48.StylePriority.UsePadding = false;
			xrTableCell48.StylePriority.UseTextAlignment = false;
			xrTableCell48.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell48.Weight = 1.394682288193023D;
			// 
			// xrTableCell49
			// 
			xrTableCell49.BackColor = Color.Transparent;
			xrTableCell49.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
			xrTableCell49.Name = StringLookup.Get(18539);
			xrTableCell49.StylePriority.UseBackColor = false;
			xrTableCell49.StylePriority.UseFont = false;
			xrTableCell49.StylePriority.UseTextAlignment = false;
			xrTableCell49.TextAlignment = TextAlignment.MiddleCenter;
			xrTableCell49.Weight = 0.07460333659927712D;
			// 
			// xrTableCell50
			// 
			xrTableCell50.BackColor = Color.Transparent;
			xrTableCell50.Font = new DXFont(StringLookup.Get(5930), 10F);
			xrTableCell50.Name = StringLookup.Get(18699);
			xrTableCell50.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
			xrTableCell50.StylePriority.UseBackColor = false;
			xrTableCell50.StylePriority.UseFont = false;
			xrTableCell50.StylePriority.UsePadding = false;
			xrTableCell50.StylePriority.UseTextAlignment = false;
			xrTableCell50.TextAlignment = TextAlignment.MiddleLeft;
			xrTableCell50.Weight = 1.5307143752076997D;
			// 
			// Fax
			// 
			Fax.Description = StringLookup.Get(2373);
			Fax.Name = StringLookup.Get(2373);
			// 
			// Phone
			// 
			Phone.Description = StringLookup.Get(2362);
			Phone.Name = StringLookup.Get(2362);
			// 
			// phyDisplay
			// 
			phyDisplay.DataMember = StringLookup.Get(8216);
			phyDisplay.Expression = StringLookup.Get(13544);
			phyDisplay.Name = StringLookup.Get(13661);
			// 
			// HeaderAddressAlignParameter
			// 
			HeaderAddressAlignParameter.Description = ApplicationConstantReports.HeaderAddressAlign;
			HeaderAddressAlignParameter.Name = ApplicationConstantReports.HeaderAddressAlign;
			HeaderAddressAlignParameter.ValueInfo = StringLookup.Get(2899);
			HeaderAddressAlignParameter.Visible = false;
			// 
			// RequisitionLab
			// 
			Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, GroupHeaderClientInfo, GroupHeader1, DetailReport, GroupFooter1 });
			CalculatedFields.AddRange(new CalculatedField[] { phyDisplay });
			ComponentStorage.AddRange(new IComponent[] { RequisitionLabDataSource });
			DataSource = RequisitionLabDataSource;
			Margins = new DXMargins(25F, 29F, 114F, 81F);
			Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { Address, Fax, Phone, Url, HeaderAddressAlignParameter });
			Version = StringLookup.Get(10363);
			BeforePrint += new BeforePrintEventHandler(RequisitionLab_BeforePrint);
			AfterPrint += new EventHandler(RequisitionLab_AfterPrint);
			((ISupportInitialize)xrTable2).EndInit();
			((ISupportInitialize)xrTable1).EndInit();
			((ISupportInitialize)xrTable3).EndInit();
			((ISupportInitialize)xrTable4).EndInit();
			((ISupportInitialize)xrTable5).EndInit();
			((ISupportInitialize)xrTable7).EndInit();
			((ISupportInitialize)xrRichText5).EndInit();
			((ISupportInitialize)xrRichText4).EndInit();
			((ISupportInitialize)xrRichText3).EndInit();
			((ISupportInitialize)xrTable6).EndInit();
			((ISupportInitialize)RequisitionLabDataSource).EndInit();
			((ISupportInitialize)xrTable8).EndInit();
			((ISupportInitialize)xrRichText2).EndInit();
			((ISupportInitialize)xrRichText1).EndInit();
			((ISupportInitialize)this).EndInit();
		}
	}
}
