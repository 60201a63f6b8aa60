/*
 * Lays out a printable report over VolumeViewModel objects, sorted and grouped ascending by one
 * field, with a heading label per group and a two-row table per record. The top margin holds the
 * logo, address labels and a title, and the bottom margin holds a bound label, the date and page
 * info. SetLogo places the logo after construction and takes its alignment from a report
 * parameter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.Drawing;
using MIVITIX.LIS.Reports.Express.ViewModels.Stadistic;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
	/// <summary>
	/// Informe del volumen de registros
	/// </summary>
	public class OrderVolume : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
	{
		/// <summary>
		/// Holds the object data source created in InitializeComponent, so disposing the container
		/// releases that source too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.UI.DetailBand DetailBand;
		private DevExpress.XtraReports.UI.TopMarginBand TopMarginBand;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMarginBand;
		private DevExpress.XtraReports.UI.XRLabel XrCallbackAddress;
		private DevExpress.XtraReports.UI.XRLabel FacilityAddress;
		private DevExpress.XtraReports.UI.XRPictureBox PictureBox1;
		private DevExpress.XtraReports.Parameters.Parameter LogotipoParameter;
		private DevExpress.XtraReports.Parameters.Parameter LabParameter;
		private DevExpress.XtraReports.Parameters.Parameter LogoAlign;
		private DevExpress.XtraReports.Parameters.Parameter InstituteParameter;
		private DevExpress.XtraReports.UI.XRLabel XrLabel3;
		private DevExpress.XtraReports.UI.XRPageInfo XrPageInfo2;
		private DevExpress.XtraReports.UI.XRPageInfo XrPageInfo1;
		private DevExpress.XtraReports.UI.XRLabel XrLabel2;
		private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
		private DevExpress.XtraReports.UI.XRTable XrTable2;
		private DevExpress.XtraReports.UI.XRTableRow XrTableRow2;
		private DevExpress.XtraReports.UI.XRTableCell XrTableCell7;
		private DevExpress.XtraReports.UI.XRTableCell XrTableCell8;
		private DevExpress.XtraReports.UI.XRTableCell XrTableCell9;
		private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
		private DevExpress.XtraReports.UI.XRLabel XrLabel4;
		private DevExpress.XtraReports.UI.XRTableRow XrTableRow4;
		private DevExpress.XtraReports.UI.XRTableCell XrTableCell17;
		private DevExpress.XtraReports.UI.XRTableCell XrTableCell18;
		private DevExpress.XtraReports.UI.XRTableCell XrTableCell19;
		/// <summary>
		/// Hidden parameter whose name is the same lookup key SetLogo reads to pick the logo
		/// alignment.
		/// </summary>
		private DevExpress.XtraReports.Parameters.Parameter SourceParameter;

		/// <summary>
		/// Informe del volumen de registros
		/// </summary>
		public OrderVolume()
		{
			// SetLogo uses PictureBox1 and the parameters, so it can only run after this setup.
			InitializeComponent();
		}

		/// <summary>
		/// Establece la imagen como logotipo en la parte superior del informe
		/// </summary>
		public void SetLogo(DXImage image)
		{
			PictureBox1.Image = (System.Drawing.Image)image;
			// A missing parameter gives null here, which falls through to centred alignment.
			var parameter = Parameters[StringLookup.Get(2387)]; 
			var alignment=parameter==null?null:parameter.Value?.ToString();
			// One lookup value aligns the logo left and another right; any other value, or a null
			// one, centres it.
			PictureBox1.ImageAlignment = alignment ==StringLookup.Get(2855)
				? ImageAlignment.MiddleLeft
				: alignment == StringLookup.Get(2876)
					?  ImageAlignment.MiddleRight
					 : ImageAlignment.MiddleCenter;
		}
		
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit dispose, and then the base report
			// frees its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Designer generated code

		/// <summary>
		/// BeginInit and EndInit bracket the setup so the table, the data source and the report
		/// apply their settings only after every property is assigned.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DetailBand = new DevExpress.XtraReports.UI.DetailBand();
			XrTable2 = new DevExpress.XtraReports.UI.XRTable();
			XrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
			XrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
			XrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
			XrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
			XrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
			XrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
			XrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
			XrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
			TopMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
			XrCallbackAddress = new DevExpress.XtraReports.UI.XRLabel();
			FacilityAddress = new DevExpress.XtraReports.UI.XRLabel();
			PictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
			XrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
			LogotipoParameter = new DevExpress.XtraReports.Parameters.Parameter();
			BottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
			XrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
			XrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
			XrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
			InstituteParameter = new DevExpress.XtraReports.Parameters.Parameter();
			LabParameter = new DevExpress.XtraReports.Parameters.Parameter();
			LogoAlign = new DevExpress.XtraReports.Parameters.Parameter();
			objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
			GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
			XrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
			SourceParameter = new DevExpress.XtraReports.Parameters.Parameter();
			((System.ComponentModel.ISupportInitialize)(XrTable2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// DetailBand
			// 
			DetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { XrTable2 });
			DetailBand.Name = StringLookup.Get(5809);
			DetailBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			DetailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// XrTable2
			// 
			XrTable2.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
			XrTable2.Name = StringLookup.Get(7650);
			XrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { XrTableRow2, XrTableRow4 });
			XrTable2.SizeF = new System.Drawing.SizeF(300F, 50F);
			// 
			// XrTableRow2
			// 
			XrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { XrTableCell7, XrTableCell8, XrTableCell9 });
			XrTableRow2.Name = StringLookup.Get(7667);
			XrTableRow2.Weight = 1D;
			// 
			// XrTableCell7
			// 
			XrTableCell7.Name = StringLookup.Get(7690);
			XrTableCell7.Text = StringLookup.Get(29123);
			XrTableCell7.Weight = 1D;
			// 
			// XrTableCell8
			// 
			XrTableCell8.Name = StringLookup.Get(7724);
			XrTableCell8.Text = StringLookup.Get(60114);
			XrTableCell8.Weight = 1D;
			// 
			// XrTableCell9
			// 
			XrTableCell9.Name = StringLookup.Get(7762);
			XrTableCell9.Text = StringLookup.Get(36538);
			XrTableCell9.Weight = 1D;
			// 
			// XrTableRow4
			// 
			XrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { XrTableCell17, XrTableCell18, XrTableCell19 });
			XrTableRow4.Name = StringLookup.Get(7891);
			XrTableRow4.Weight = 1D;
			// 
			// XrTableCell17
			// 
			XrTableCell17.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(60127)) });
			XrTableCell17.Name = StringLookup.Get(7796);
			XrTableCell17.Weight = 1D;
			// 
			// XrTableCell18
			// 
			XrTableCell18.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(60150)) });
			XrTableCell18.Name = StringLookup.Get(7830);
			XrTableCell18.Weight = 1D;
			// 
			// XrTableCell19
			// 
			XrTableCell19.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(60177)) });
			XrTableCell19.Name = StringLookup.Get(7914);
			XrTableCell19.Weight = 1D;
			// 
			// TopMarginBand
			// 
			TopMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { XrCallbackAddress, FacilityAddress, PictureBox1, XrLabel3 });
			TopMarginBand.HeightF = 129.875F;
			TopMarginBand.Name = StringLookup.Get(5822);
			TopMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			TopMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// XrCallbackAddress
			// 
			XrCallbackAddress.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
			XrCallbackAddress.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
			XrCallbackAddress.ForeColor = System.Drawing.Color.SteelBlue;
			XrCallbackAddress.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
			XrCallbackAddress.Name = StringLookup.Get(5941);
			XrCallbackAddress.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			XrCallbackAddress.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
			XrCallbackAddress.StylePriority.UseFont = false;
			XrCallbackAddress.StylePriority.UseForeColor = false;
			XrCallbackAddress.StylePriority.UseTextAlignment = false;
			XrCallbackAddress.Text = StringLookup.Get(5960);
			XrCallbackAddress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// FacilityAddress
			// 
			FacilityAddress.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)), new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
			FacilityAddress.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
			FacilityAddress.ForeColor = System.Drawing.Color.SteelBlue;
			FacilityAddress.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
			FacilityAddress.Name = StringLookup.Get(6107);
			FacilityAddress.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			FacilityAddress.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
			FacilityAddress.StylePriority.UseFont = false;
			FacilityAddress.StylePriority.UseForeColor = false;
			FacilityAddress.StylePriority.UseTextAlignment = false;
			FacilityAddress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// PictureBox1
			// 
			PictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
			PictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.58332F);
			PictureBox1.Name = StringLookup.Get(6126);
			PictureBox1.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
			PictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
			PictureBox1.StylePriority.UseBorders = false;
			// 
			// XrLabel3
			// 
			XrLabel3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 16F);
			XrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(370.0556F, 81.62502F);
			XrLabel3.Name = StringLookup.Get(6314);
			XrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			XrLabel3.SizeF = new System.Drawing.SizeF(426.9444F, 38.24998F);
			XrLabel3.StylePriority.UseFont = false;
			XrLabel3.StylePriority.UseTextAlignment = false;
			XrLabel3.Text = StringLookup.Get(60204);
			XrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			// 
			// LogotipoParameter
			// 
			LogotipoParameter.Description = StringLookup.Get(2347);
			LogotipoParameter.Name = StringLookup.Get(2347);
			// 
			// BottomMarginBand
			// 
			BottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { XrPageInfo2, XrPageInfo1, XrLabel2 });
			BottomMarginBand.HeightF = 56.20832F;
			BottomMarginBand.Name = StringLookup.Get(6380);
			BottomMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
			BottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// XrPageInfo2
			// 
			XrPageInfo2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
			XrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
			XrPageInfo2.Name = StringLookup.Get(6405);
			XrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			XrPageInfo2.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
			XrPageInfo2.StylePriority.UseFont = false;
			XrPageInfo2.StylePriority.UseTextAlignment = false;
			XrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			XrPageInfo2.TextFormatString = StringLookup.Get(6428);
			// 
			// XrPageInfo1
			// 
			XrPageInfo1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
			XrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
			XrPageInfo1.Name = StringLookup.Get(6459);
			XrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			XrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
			XrPageInfo1.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
			XrPageInfo1.StylePriority.UseFont = false;
			XrPageInfo1.StylePriority.UseTextAlignment = false;
			XrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			XrPageInfo1.TextFormatString = StringLookup.Get(6482);
			// 
			// XrLabel2
			// 
			XrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)) });
			XrLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
			XrLabel2.ForeColor = System.Drawing.Color.SteelBlue;
			XrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
			XrLabel2.Name = StringLookup.Get(6572);
			XrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			XrLabel2.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
			XrLabel2.StylePriority.UseBackColor = false;
			XrLabel2.StylePriority.UseFont = false;
			XrLabel2.StylePriority.UseForeColor = false;
			XrLabel2.StylePriority.UseTextAlignment = false;
			XrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// InstituteParameter
			// 
			InstituteParameter.Description = StringLookup.Get(2380);
			InstituteParameter.Name = StringLookup.Get(2380);
			// 
			// LabParameter
			// 
			LabParameter.Description = StringLookup.Get(2373);
			LabParameter.Name = StringLookup.Get(2373);
			// 
			// LogoAlign
			// 
			LogoAlign.Description = StringLookup.Get(2362);
			LogoAlign.Name = StringLookup.Get(2362);
			// 
			// objectDataSource1
			// 
			objectDataSource1.DataSource = typeof(VolumeViewModel);
			objectDataSource1.Name = StringLookup.Get(60229);
			// 
			// GroupHeader1
			// 
			GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { XrLabel4 });
			GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new GroupField(StringLookup.Get(60272), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
			GroupHeader1.HeightF = 31.25F;
			GroupHeader1.Name = StringLookup.Get(6614);
			// 
			// XrLabel4
			// 
			XrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(60307)) });
			XrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
			XrLabel4.Name = StringLookup.Get(6710);
			XrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			XrLabel4.SizeF = new System.Drawing.SizeF(234.375F, 23F);
			XrLabel4.Text = StringLookup.Get(6710);
			// 
			// SourceParameter
			// 
			SourceParameter.Description = StringLookup.Get(2387);
			SourceParameter.Name = StringLookup.Get(2387);
			SourceParameter.ValueInfo = StringLookup.Get(2899);
			SourceParameter.Visible = false;
			// 
			// OrderVolume
			// 
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { DetailBand, TopMarginBand, BottomMarginBand, GroupHeader1 });
			ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
			DataSource = objectDataSource1;
			Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 130F, 56F);
			Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { LogotipoParameter, LabParameter, LogoAlign, InstituteParameter, SourceParameter });
			SnapGridSize = 6F;
			Version = StringLookup.Get(14244);
			((System.ComponentModel.ISupportInitialize)(XrTable2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		#endregion
	}
}
