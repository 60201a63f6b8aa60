/*
 * Builds a printable requisition form as a DevExpress report: a table at the top of the page with
 * a logo slot, a bordered header table for each group, three side-by-side subreport columns for
 * the test lines, and a footer of notes, a barcode and a signature grid. InitializeComponent
 * creates and lays out every band and control, binds the report to one ObjectDataSource and hooks
 * BeforePrint. When printing starts, BeforePrint reads the rows back from that data source and
 * gives each subreport column its own slice, chosen by Order. SetLogo fills the picture box after
 * construction, and Address, Phone and Fax are report parameters whose values the caller supplies.
 */
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

#nullable disable

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress;

/// <summary>
/// Report definition for blank requisition
/// </summary>
[ReportTemplate(MIVITIX.Core.Shared.Enums.ReportTypeEnum.BLNKREQ)]
public class BlankRequisition : XtraReport, Aoe.ILogoSettable
{
    /// <summary>
    /// Container that BlankRequisitionDataSource is constructed with, so disposing it in Dispose
    /// also releases the data source.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Detail has zero height, so each bound row prints nothing on its own; the lines appear only
    /// through the subreports.
    /// </summary>
    private DetailBand Detail;
    /// <summary>
    /// Holds xrTable3 (info table, logo cell, title table). As a margin band it repeats on every
    /// page.
    /// </summary>
    private TopMarginBand TopMargin;
    private BottomMarginBand BottomMargin;
    /// <summary>
    /// The three subreports are the test-line columns. They sit at x = 0, 266.33 and 532.67 and are
    /// each 264 wide, all inside SubBand1.
    /// </summary>
    private XRSubreport xrSubreport1;
    /// <summary>
    /// Sorts ascending on one field and prints xrTable1 each time that field's value changes.
    /// SubBand1 with the three columns follows each header.
    /// </summary>
    private GroupHeaderBand GroupHeader1;
    private SubBand SubBand1;
    private XRSubreport xrSubreport3;
    private XRSubreport xrSubreport2;
    /// <summary>
    /// Eight rows whose combined 242.5 height fills GroupHeader1. Cells join Left, Top, Right and
    /// Bottom borders so adjacent cells draw one shared grid line.
    /// </summary>
    private XRTable xrTable1;
    private XRTableRow xrTableRow1;
    private XRTableCell xrTableCell1;
    private XRTableCell xrTableCell2;
    private XRTableCell xrTableCell3;
    private XRTableCell xrTableCell4;
    private XRTableCell xrTableCell5;
    private XRTableCell xrTableCell6;
    private XRTableRow xrTableRow2;
    private XRTableCell xrTableCell7;
    private XRTableCell xrTableCell8;
    private XRTableCell xrTableCell9;
    private XRTableCell xrTableCell11;
    private XRTableCell xrTableCell12;
    private XRTableCell xrTableCell13;
    private XRTableRow xrTableRow3;
    private XRTableCell xrTableCell10;
    private XRTableCell xrTableCell15;
    private XRTableCell xrTableCell16;
    private XRTableCell xrTableCell17;
    private XRTableRow xrTableRow4;
    private XRTableCell xrTableCell14;
    private XRTableCell xrTableCell19;
    private XRTableCell xrTableCell20;
    private XRTableCell xrTableCell21;
    /// <summary>
    /// Each small 12 by 11.5 rectangle shape sits next to a label and prints as an empty tick box;
    /// xrPanel2, xrPanel3 and xrPanel4 follow the same pattern.
    /// </summary>
    private XRPanel xrPanel1;
    private XRLabel xrLabel1;
    private XRLabel xrLabel3;
    private XRLabel xrLabel2;
    private XRShape xrShape1;
    private XRShape xrShape3;
    private XRShape xrShape2;
    private XRTableRow xrTableRow5;
    private XRTableCell xrTableCell18;
    private XRTableCell xrTableCell22;
    private XRTableCell xrTableCell24;
    private XRTableCell xrTableCell25;
    private XRTableCell xrTableCell26;
    private XRPanel xrPanel2;
    private XRLabel xrLabel5;
    private XRShape xrShape5;
    private XRLabel xrLabel4;
    private XRShape xrShape4;
    private XRLabel xrLabel7;
    private XRShape xrShape7;
    private XRLabel xrLabel6;
    private XRShape xrShape6;
    private XRTableRow xrTableRow6;
    private XRTableCell xrTableCell27;
    private XRTableCell xrTableCell28;
    private XRTableCell xrTableCell29;
    private XRTableCell xrTableCell30;
    private XRTableCell xrTableCell31;
    private XRTableRow xrTableRow7;
    private XRTableCell xrTableCell32;
    private XRTableCell xrTableCell33;
    private XRTableCell xrTableCell34;
    private XRTableCell xrTableCell35;
    private XRTableRow xrTableRow8;
    private XRTableCell xrTableCell36;
    /// <summary>
    /// Prints its sub bands in collection order: SubBand2, SubBand3, SubBand5, then SubBand4, so
    /// the signature grid comes last. Its own height is zero, so only the sub bands take space.
    /// </summary>
    private GroupFooterBand GroupFooter1;
    private XRTable xrTable3;
    private XRTableRow xrTableRow15;
    private XRTableCell xrTableCell53;
    private XRTableCell xrTableCell54;
    private XRTableCell xrTableCell55;
    private XRTable xrTable4;
    private XRTableRow xrTableRow16;
    private XRTableCell xrTableCell56;
    private XRTableRow xrTableRow17;
    private XRTableCell xrTableCell57;
    private XRTableRow xrTableRow18;
    private XRTableCell xrTableCell58;
    private XRPanel xrPanel3;
    private XRLabel xrLabel8;
    private XRShape xrShape8;
    private XRLabel xrLabel9;
    private XRShape xrShape9;
    private XRLabel xrLabel10;
    private XRShape xrShape10;
    private XRTable xrTable5;
    private XRTableRow xrTableRow19;
    private XRTableCell xrTableCell60;
    private XRTableCell xrTableCell62;
    private XRTableRow xrTableRow20;
    private XRTableCell xrTableCell59;
    private XRTableRow xrTableRow21;
    private XRTableCell xrTableCell61;
    private XRTableCell xrTableCell23;
    private XRPanel xrPanel4;
    private XRShape xrShape12;
    private XRShape xrShape11;
    private XRLabel xrLabel12;
    private XRLabel xrLabel11;
    /// <summary>
    /// SetLogo writes into this box. With Squeeze sizing, an image larger than 275.67 by 60 is
    /// scaled down proportionally and a smaller one keeps its size.
    /// </summary>
    private XRPictureBox xrPictureBox1;
    private XRLabel xrLabel26;
    private XRLabel xrLabel27;
    /// <summary>
    /// Address, Phone and Fax are added to the report's Parameters, and their values come from
    /// whoever runs the report.
    /// </summary>
    private Parameter Address;
    private Parameter Phone;
    private Parameter Fax;
    private XRTableRow xrTableRow22;
    private XRTableCell xrTableCell63;
    private XRTableRow xrTableRow23;
    private XRTableCell xrTableCell64;
    private SubBand SubBand2;
    private XRTable xrTable6;
    private XRTableRow xrTableRow24;
    private XRTableCell xrTableCell65;
    private SubBand SubBand4;
    private XRTable xrTable2;
    private XRTableRow xrTableRow12;
    private XRTableCell xrTableCell42;
    private XRTableRow xrTableRow13;
    private XRTableCell xrTableCell44;
    private XRTableCell xrTableCell48;
    private XRTableCell xrTableCell45;
    private XRTableCell xrTableCell43;
    private XRTableCell xrTableCell49;
    private XRTableRow xrTableRow14;
    private XRTableCell xrTableCell46;
    private XRTableCell xrTableCell47;
    private XRTableCell xrTableCell50;
    private XRTableCell xrTableCell51;
    private XRTableCell xrTableCell52;
    private SubBand SubBand3;
    /// <summary>
    /// This is the report's own DataSource. BeforePrint reads it back through ComponentStorage, so
    /// it must stay the only component stored there.
    /// </summary>
    private DevExpress.DataAccess.ObjectBinding.ObjectDataSource BlankRequisitionDataSource;
    private SubBand SubBand5;
    private XRPanel xrPanel5;
    /// <summary>
    /// Code 128 barcode whose content comes from an expression binding. AutoModule sizes the bar
    /// width to the 203.6 wide box less its padding of 10 on each side.
    /// </summary>
    private XRBarCode xrBarCode1;
    private XRLabel xrLabel13;
    private XRTable xrTable7;
    private XRTableRow xrTableRow9;
    private XRTableCell xrTableCell37;
    /// <summary>
    /// Starts from RTF text loaded from the class resources, and an expression binding replaces it
    /// when the report prints.
    /// </summary>
    private XRRichText xrRichText1;
    /// <summary>
    /// Zero height, so it prints nothing; it only adds a second ascending grouping over two fields
    /// at Level 1.
    /// </summary>
    private GroupHeaderBand GroupHeader2;

    /// <summary>
    /// Initializes a new instance of the <see cref="BlankRequisition"/> class.
    /// </summary>
    public BlankRequisition()
        => this.InitializeComponent();

    /// <summary>
    /// Sets the logo.
    /// </summary>
    /// <param name="image">The image.</param>
    public void SetLogo(DXImage image)
        => xrPictureBox1.Image = (Image)image;

    /// <summary>
    /// Runs before the report prints. It splits the bound lines across the three side-by-side
    /// subreports, so the form shows at most 75 test lines.
    /// </summary>
    private void BlankRequisition_BeforePrint(object sender, CancelEventArgs e)
    {
        // Rows are read from the single ObjectDataSource held in ComponentStorage. SingleOrDefault
        // throws if more than one is stored, and every row must be a
        // BlankRequisitionLinesViewModel or Cast throws. InitializeComponent stores exactly one.
        var data = this.ComponentStorage.Cast<DevExpress.DataAccess.ObjectBinding.ObjectDataSource>().ToList().SingleOrDefault().Cast<BlankRequisitionLinesViewModel>().ToList();
        // Each column takes 25 consecutive Order values: 1–25 left, 26–50 middle, 51–75 right.
        // Rows with Order below 1 or above 75 are printed in no column.
        this.xrSubreport1.ReportSource.DataSource = data.Where(t => t.Order >= 1 && t.Order <= 25);
        // Each subreport got its own subBlankRequisitionLines instance in InitializeComponent, so
        // setting one column's DataSource leaves the other two untouched. Where is lazy: each
        // slice is filtered from data when its subreport enumerates it.
        this.xrSubreport2.ReportSource.DataSource = data.Where(t => t.Order > 25 && t.Order <= 50);
        this.xrSubreport3.ReportSource.DataSource = data.Where(t => t.Order >= 51 && t.Order <= 75);
    }

    /// <summary>
    /// Disposes the designer container only when called from Dispose(), not from a finalizer, then
    /// lets the base report release its bands and controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // A finalizer call passes false, and then only the base class runs.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        // Runs on both paths so the report's bands and controls are released even when components
        // is null.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is built between the BeginInit and EndInit calls, so tables and the report apply
    /// their settings only once everything is assigned. Margins top and bottom (124.838 and
    /// 38.40535) equal the TopMargin and BottomMargin band heights. GroupFooter1 prints at the page
    /// bottom joined to the last detail, so the footer boxes never start a page on their own.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ShapeRectangle shapeRectangle1 = new ShapeRectangle();
        ShapeRectangle shapeRectangle2 = new ShapeRectangle();
        ShapeRectangle shapeRectangle3 = new ShapeRectangle();
        ShapeRectangle shapeRectangle4 = new ShapeRectangle();
        ShapeRectangle shapeRectangle5 = new ShapeRectangle();
        ShapeRectangle shapeRectangle6 = new ShapeRectangle();
        ShapeRectangle shapeRectangle7 = new ShapeRectangle();
        ShapeRectangle shapeRectangle8 = new ShapeRectangle();
        ShapeRectangle shapeRectangle9 = new ShapeRectangle();
        ShapeRectangle shapeRectangle10 = new ShapeRectangle();
        ShapeRectangle shapeRectangle11 = new ShapeRectangle();
        ShapeRectangle shapeRectangle12 = new ShapeRectangle();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(BlankRequisition));
        Code128Generator code128Generator1 = new Code128Generator();
        this.Detail = new DetailBand();
        this.TopMargin = new TopMarginBand();
        this.xrTable3 = new XRTable();
        this.xrTableRow15 = new XRTableRow();
        this.xrTableCell53 = new XRTableCell();
        this.xrTable5 = new XRTable();
        this.xrTableRow19 = new XRTableRow();
        this.xrTableCell60 = new XRTableCell();
        this.xrTableCell62 = new XRTableCell();
        this.xrTableRow20 = new XRTableRow();
        this.xrTableCell59 = new XRTableCell();
        this.xrTableRow21 = new XRTableRow();
        this.xrTableCell61 = new XRTableCell();
        this.xrTableRow22 = new XRTableRow();
        this.xrTableCell63 = new XRTableCell();
        this.xrTableRow23 = new XRTableRow();
        this.xrTableCell64 = new XRTableCell();
        this.xrTableCell54 = new XRTableCell();
        this.xrLabel26 = new XRLabel();
        this.xrLabel27 = new XRLabel();
        this.xrPictureBox1 = new XRPictureBox();
        this.xrTableCell55 = new XRTableCell();
        this.xrTable4 = new XRTable();
        this.xrTableRow16 = new XRTableRow();
        this.xrTableCell56 = new XRTableCell();
        this.xrTableRow17 = new XRTableRow();
        this.xrTableCell57 = new XRTableCell();
        this.xrTableRow18 = new XRTableRow();
        this.xrTableCell58 = new XRTableCell();
        this.xrPanel3 = new XRPanel();
        this.xrLabel8 = new XRLabel();
        this.xrShape8 = new XRShape();
        this.xrLabel9 = new XRLabel();
        this.xrShape9 = new XRShape();
        this.xrLabel10 = new XRLabel();
        this.xrShape10 = new XRShape();
        this.BottomMargin = new BottomMarginBand();
        this.GroupHeader1 = new GroupHeaderBand();
        this.xrTable1 = new XRTable();
        this.xrTableRow1 = new XRTableRow();
        this.xrTableCell1 = new XRTableCell();
        this.xrTableCell2 = new XRTableCell();
        this.xrTableCell3 = new XRTableCell();
        this.xrTableCell4 = new XRTableCell();
        this.xrTableCell5 = new XRTableCell();
        this.xrTableCell6 = new XRTableCell();
        this.xrTableRow2 = new XRTableRow();
        this.xrTableCell7 = new XRTableCell();
        this.xrTableCell8 = new XRTableCell();
        this.xrTableCell9 = new XRTableCell();
        this.xrTableCell11 = new XRTableCell();
        this.xrTableCell13 = new XRTableCell();
        this.xrTableCell12 = new XRTableCell();
        this.xrTableRow4 = new XRTableRow();
        this.xrTableCell14 = new XRTableCell();
        this.xrTableCell23 = new XRTableCell();
        this.xrPanel4 = new XRPanel();
        this.xrShape12 = new XRShape();
        this.xrShape11 = new XRShape();
        this.xrLabel12 = new XRLabel();
        this.xrLabel11 = new XRLabel();
        this.xrTableCell19 = new XRTableCell();
        this.xrTableCell20 = new XRTableCell();
        this.xrTableCell21 = new XRTableCell();
        this.xrPanel1 = new XRPanel();
        this.xrLabel3 = new XRLabel();
        this.xrLabel2 = new XRLabel();
        this.xrShape3 = new XRShape();
        this.xrShape2 = new XRShape();
        this.xrLabel1 = new XRLabel();
        this.xrShape1 = new XRShape();
        this.xrTableRow3 = new XRTableRow();
        this.xrTableCell10 = new XRTableCell();
        this.xrTableCell15 = new XRTableCell();
        this.xrTableCell16 = new XRTableCell();
        this.xrTableCell17 = new XRTableCell();
        this.xrTableRow5 = new XRTableRow();
        this.xrTableCell18 = new XRTableCell();
        this.xrTableCell22 = new XRTableCell();
        this.xrTableCell24 = new XRTableCell();
        this.xrTableCell25 = new XRTableCell();
        this.xrTableCell26 = new XRTableCell();
        this.xrPanel2 = new XRPanel();
        this.xrLabel7 = new XRLabel();
        this.xrShape7 = new XRShape();
        this.xrLabel6 = new XRLabel();
        this.xrShape6 = new XRShape();
        this.xrLabel5 = new XRLabel();
        this.xrShape5 = new XRShape();
        this.xrLabel4 = new XRLabel();
        this.xrShape4 = new XRShape();
        this.xrTableRow6 = new XRTableRow();
        this.xrTableCell27 = new XRTableCell();
        this.xrTableCell28 = new XRTableCell();
        this.xrTableCell29 = new XRTableCell();
        this.xrTableCell30 = new XRTableCell();
        this.xrTableCell31 = new XRTableCell();
        this.xrTableRow7 = new XRTableRow();
        this.xrTableCell32 = new XRTableCell();
        this.xrTableCell33 = new XRTableCell();
        this.xrTableCell34 = new XRTableCell();
        this.xrTableCell35 = new XRTableCell();
        this.xrTableRow8 = new XRTableRow();
        this.xrTableCell36 = new XRTableCell();
        this.SubBand1 = new SubBand();
        this.xrSubreport3 = new XRSubreport();
        this.xrSubreport2 = new XRSubreport();
        this.xrSubreport1 = new XRSubreport();
        this.GroupFooter1 = new GroupFooterBand();
        this.SubBand2 = new SubBand();
        this.xrTable6 = new XRTable();
        this.xrTableRow24 = new XRTableRow();
        this.xrTableCell65 = new XRTableCell();
        this.SubBand3 = new SubBand();
        this.xrTable7 = new XRTable();
        this.xrTableRow9 = new XRTableRow();
        this.xrTableCell37 = new XRTableCell();
        this.xrRichText1 = new XRRichText();
        this.SubBand5 = new SubBand();
        this.xrPanel5 = new XRPanel();
        this.xrLabel13 = new XRLabel();
        this.xrBarCode1 = new XRBarCode();
        this.SubBand4 = new SubBand();
        this.xrTable2 = new XRTable();
        this.xrTableRow12 = new XRTableRow();
        this.xrTableCell42 = new XRTableCell();
        this.xrTableRow13 = new XRTableRow();
        this.xrTableCell44 = new XRTableCell();
        this.xrTableCell48 = new XRTableCell();
        this.xrTableCell45 = new XRTableCell();
        this.xrTableCell43 = new XRTableCell();
        this.xrTableCell49 = new XRTableCell();
        this.xrTableRow14 = new XRTableRow();
        this.xrTableCell46 = new XRTableCell();
        this.xrTableCell47 = new XRTableCell();
        this.xrTableCell50 = new XRTableCell();
        this.xrTableCell51 = new XRTableCell();
        this.xrTableCell52 = new XRTableCell();
        this.Address = new Parameter();
        this.Phone = new Parameter();
        this.Fax = new Parameter();
        this.BlankRequisitionDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
        this.GroupHeader2 = new GroupHeaderBand();
        ((ISupportInitialize)this.xrTable3).BeginInit();
        ((ISupportInitialize)this.xrTable5).BeginInit();
        ((ISupportInitialize)this.xrTable4).BeginInit();
        ((ISupportInitialize)this.xrTable1).BeginInit();
        ((ISupportInitialize)this.xrTable6).BeginInit();
        ((ISupportInitialize)this.xrTable7).BeginInit();
        ((ISupportInitialize)this.xrRichText1).BeginInit();
        ((ISupportInitialize)this.xrTable2).BeginInit();
        ((ISupportInitialize)this.BlankRequisitionDataSource).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        //
        // Detail
        //
        this.Detail.HeightF = 0F;
        this.Detail.Name = Aoe.StringLookup.GetString(5809);
        this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.Detail.TextAlignment = TextAlignment.TopLeft;
        //
        // TopMargin
        //
        this.TopMargin.Controls.AddRange(new XRControl[] { this.xrTable3 });
        this.TopMargin.HeightF = 124.838F;
        this.TopMargin.Name = Aoe.StringLookup.GetString(5822);
        this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.TopMargin.TextAlignment = TextAlignment.TopLeft;
        //
        // xrTable3
        //
        this.xrTable3.Font = new DXFont(Aoe.StringLookup.GetString(5930), 9.75F);
        this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.88889F);
        this.xrTable3.Name = Aoe.StringLookup.GetString(11484);
        this.xrTable3.Rows.AddRange(new XRTableRow[] { this.xrTableRow15 });
        this.xrTable3.SizeF = new SizeF(799.0001F, 96F);
        this.xrTable3.StylePriority.UseFont = false;
        //
        // xrTableRow15
        //
        this.xrTableRow15.Cells.AddRange(new XRTableCell[] { this.xrTableCell53, this.xrTableCell54, this.xrTableCell55 });
        this.xrTableRow15.Name = Aoe.StringLookup.GetString(15345);
        this.xrTableRow15.Weight = 1.566162878468931D;
        //
        // xrTableCell53
        //
        this.xrTableCell53.Controls.AddRange(new XRControl[] { this.xrTable5 });
        this.xrTableCell53.Multiline = true;
        this.xrTableCell53.Name = Aoe.StringLookup.GetString(15370);
        this.xrTableCell53.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell53.Weight = 0.9649560478191661D;
        //
        // xrTable5
        //
        this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrTable5.Name = Aoe.StringLookup.GetString(11692);
        this.xrTable5.Rows.AddRange(new XRTableRow[] { this.xrTableRow19, this.xrTableRow20, this.xrTableRow21, this.xrTableRow22, this.xrTableRow23 });
        this.xrTable5.SizeF = new SizeF(256.3334F, 95F);
        //
        // xrTableRow19
        //
        this.xrTableRow19.Cells.AddRange(new XRTableCell[] { this.xrTableCell60, this.xrTableCell62 });
        this.xrTableRow19.Name = Aoe.StringLookup.GetString(15397);
        this.xrTableRow19.Weight = 1D;
        //
        // xrTableCell60
        //
        this.xrTableCell60.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Bold | DXFontStyle.Underline);
        this.xrTableCell60.Multiline = true;
        this.xrTableCell60.Name = Aoe.StringLookup.GetString(15422);
        this.xrTableCell60.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell60.StylePriority.UseFont = false;
        this.xrTableCell60.StylePriority.UseTextAlignment = false;
        this.xrTableCell60.Text = Aoe.StringLookup.GetString(15449);
        this.xrTableCell60.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell60.Weight = 0.16103449315021717D;
        //
        // xrTableCell62
        //
        this.xrTableCell62.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(Aoe.StringLookup.GetString(5841), Aoe.StringLookup.GetString(6057), Aoe.StringLookup.GetString(15462))});
        this.xrTableCell62.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Italic);
        this.xrTableCell62.Multiline = true;
        this.xrTableCell62.Name = Aoe.StringLookup.GetString(15487);
        this.xrTableCell62.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell62.StylePriority.UseFont = false;
        this.xrTableCell62.StylePriority.UsePadding = false;
        this.xrTableCell62.StylePriority.UseTextAlignment = false;
        this.xrTableCell62.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell62.Weight = 0.8389655068497828D;
        //
        // xrTableRow20
        //
        this.xrTableRow20.Cells.AddRange(new XRTableCell[] { this.xrTableCell59 });
        this.xrTableRow20.Name = Aoe.StringLookup.GetString(15514);
        this.xrTableRow20.Weight = 0.92D;
        //
        // xrTableCell59
        //
        this.xrTableCell59.Font = new DXFont(Aoe.StringLookup.GetString(5930), 9F, DXFontStyle.Bold);
        this.xrTableCell59.Multiline = true;
        this.xrTableCell59.Name = Aoe.StringLookup.GetString(15539);
        this.xrTableCell59.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell59.StylePriority.UseFont = false;
        this.xrTableCell59.StylePriority.UsePadding = false;
        this.xrTableCell59.StylePriority.UseTextAlignment = false;
        this.xrTableCell59.Text = Aoe.StringLookup.GetString(15566);
        this.xrTableCell59.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell59.Weight = 1D;
        //
        // xrTableRow21
        //
        this.xrTableRow21.Cells.AddRange(new XRTableCell[] { this.xrTableCell61 });
        this.xrTableRow21.Name = Aoe.StringLookup.GetString(15591);
        this.xrTableRow21.Weight = 0.6799999999999998D;
        //
        // xrTableCell61
        //
        this.xrTableCell61.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(Aoe.StringLookup.GetString(5841), Aoe.StringLookup.GetString(6057), Aoe.StringLookup.GetString(15616))});
        this.xrTableCell61.Font = new DXFont(Aoe.StringLookup.GetString(5930), 7F);
        this.xrTableCell61.Multiline = true;
        this.xrTableCell61.Name = Aoe.StringLookup.GetString(15647);
        this.xrTableCell61.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell61.StylePriority.UseFont = false;
        this.xrTableCell61.StylePriority.UsePadding = false;
        this.xrTableCell61.StylePriority.UseTextAlignment = false;
        this.xrTableCell61.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell61.Weight = 1D;
        //
        // xrTableRow22
        //
        this.xrTableRow22.Cells.AddRange(new XRTableCell[] { this.xrTableCell63 });
        this.xrTableRow22.Name = Aoe.StringLookup.GetString(15674);
        this.xrTableRow22.Weight = 0.5999999999999999D;
        //
        // xrTableCell63
        //
        this.xrTableCell63.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(Aoe.StringLookup.GetString(5841), Aoe.StringLookup.GetString(6057), Aoe.StringLookup.GetString(15699))});
        this.xrTableCell63.Font = new DXFont(Aoe.StringLookup.GetString(5930), 7F);
        this.xrTableCell63.Multiline = true;
        this.xrTableCell63.Name = Aoe.StringLookup.GetString(15734);
        this.xrTableCell63.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell63.StylePriority.UseFont = false;
        this.xrTableCell63.StylePriority.UsePadding = false;
        this.xrTableCell63.StylePriority.UseTextAlignment = false;
        this.xrTableCell63.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell63.Weight = 1D;
        //
        // xrTableRow23
        //
        this.xrTableRow23.Cells.AddRange(new XRTableCell[] { this.xrTableCell64 });
        this.xrTableRow23.Name = Aoe.StringLookup.GetString(15761);
        this.xrTableRow23.Weight = 0.5999999999999999D;
        //
        // xrTableCell64
        //
        this.xrTableCell64.Font = new DXFont(Aoe.StringLookup.GetString(5930), 7F);
        this.xrTableCell64.Multiline = true;
        this.xrTableCell64.Name = Aoe.StringLookup.GetString(15786);
        this.xrTableCell64.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell64.StylePriority.UseFont = false;
        this.xrTableCell64.StylePriority.UsePadding = false;
        this.xrTableCell64.StylePriority.UseTextAlignment = false;
        this.xrTableCell64.Text = Aoe.StringLookup.GetString(15813);
        this.xrTableCell64.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell64.Weight = 1D;
        //
        // xrTableCell54
        //
        this.xrTableCell54.Controls.AddRange(new XRControl[] { this.xrLabel26, this.xrLabel27, this.xrPictureBox1 });
        this.xrTableCell54.Multiline = true;
        this.xrTableCell54.Name = Aoe.StringLookup.GetString(15852);
        this.xrTableCell54.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell54.Weight = 1.035043952180834D;
        //
        // xrLabel26
        //
        this.xrLabel26.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(Aoe.StringLookup.GetString(5841), Aoe.StringLookup.GetString(6057), Aoe.StringLookup.GetString(6066))});
        this.xrLabel26.Font = new DXFont(Aoe.StringLookup.GetString(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
        this.xrLabel26.ForeColor = Color.Black;
        this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.74077F);
        this.xrLabel26.Name = Aoe.StringLookup.GetString(6107);
        this.xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrLabel26.SizeF = new SizeF(275.6666F, 15.20834F);
        this.xrLabel26.StylePriority.UseFont = false;
        this.xrLabel26.StylePriority.UseForeColor = false;
        this.xrLabel26.StylePriority.UseTextAlignment = false;
        this.xrLabel26.TextAlignment = TextAlignment.TopCenter;
        //
        // xrLabel27
        //
        this.xrLabel27.Font = new DXFont(Aoe.StringLookup.GetString(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
        this.xrLabel27.ForeColor = Color.Black;
        this.xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75.94908F);
        this.xrLabel27.Name = Aoe.StringLookup.GetString(5941);
        this.xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrLabel27.SizeF = new SizeF(275.6666F, 13.54166F);
        this.xrLabel27.StylePriority.UseFont = false;
        this.xrLabel27.StylePriority.UseForeColor = false;
        this.xrLabel27.StylePriority.UseTextAlignment = false;
        this.xrLabel27.Text = Aoe.StringLookup.GetString(5960);
        this.xrLabel27.TextAlignment = TextAlignment.TopCenter;
        //
        // xrPictureBox1
        //
        this.xrPictureBox1.Borders = BorderSide.None;
        this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrPictureBox1.Name = Aoe.StringLookup.GetString(6126);
        this.xrPictureBox1.SizeF = new SizeF(275.6668F, 59.99999F);
        this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
        this.xrPictureBox1.StylePriority.UseBorders = false;
        //
        // xrTableCell55
        //
        this.xrTableCell55.Controls.AddRange(new XRControl[] { this.xrTable4 });
        this.xrTableCell55.Multiline = true;
        this.xrTableCell55.Name = Aoe.StringLookup.GetString(15879);
        this.xrTableCell55.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell55.Weight = 1D;
        //
        // xrTable4
        //
        this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(6.103516E-05F, 0F);
        this.xrTable4.Name = Aoe.StringLookup.GetString(11838);
        this.xrTable4.Rows.AddRange(new XRTableRow[] { this.xrTableRow16, this.xrTableRow17, this.xrTableRow18 });
        this.xrTable4.SizeF = new SizeF(266.3332F, 95F);
        //
        // xrTableRow16
        //
        this.xrTableRow16.Cells.AddRange(new XRTableCell[] { this.xrTableCell56 });
        this.xrTableRow16.Name = Aoe.StringLookup.GetString(15906);
        this.xrTableRow16.Weight = 1.2D;
        //
        // xrTableCell56
        //
        this.xrTableCell56.Font = new DXFont(Aoe.StringLookup.GetString(5930), 10F, DXFontStyle.Bold);
        this.xrTableCell56.Multiline = true;
        this.xrTableCell56.Name = Aoe.StringLookup.GetString(15931);
        this.xrTableCell56.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell56.StylePriority.UseFont = false;
        this.xrTableCell56.StylePriority.UseTextAlignment = false;
        this.xrTableCell56.Text = Aoe.StringLookup.GetString(15958);
        this.xrTableCell56.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell56.Weight = 1D;
        //
        // xrTableRow17
        //
        this.xrTableRow17.Cells.AddRange(new XRTableCell[] { this.xrTableCell57 });
        this.xrTableRow17.Name = Aoe.StringLookup.GetString(16027);
        this.xrTableRow17.Weight = 1.2D;
        //
        // xrTableCell57
        //
        this.xrTableCell57.Font = new DXFont(Aoe.StringLookup.GetString(5930), 10F, DXFontStyle.Bold);
        this.xrTableCell57.Multiline = true;
        this.xrTableCell57.Name = Aoe.StringLookup.GetString(16052);
        this.xrTableCell57.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell57.StylePriority.UseFont = false;
        this.xrTableCell57.StylePriority.UsePadding = false;
        this.xrTableCell57.StylePriority.UseTextAlignment = false;
        this.xrTableCell57.Text = Aoe.StringLookup.GetString(16079);
        this.xrTableCell57.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell57.Weight = 1D;
        //
        // xrTableRow18
        //
        this.xrTableRow18.Cells.AddRange(new XRTableCell[] { this.xrTableCell58 });
        this.xrTableRow18.Name = Aoe.StringLookup.GetString(16142);
        this.xrTableRow18.Weight = 1.2D;
        //
        // xrTableCell58
        //
        this.xrTableCell58.Controls.AddRange(new XRControl[] { this.xrPanel3 });
        this.xrTableCell58.Font = new DXFont(Aoe.StringLookup.GetString(5930), 10F, DXFontStyle.Bold);
        this.xrTableCell58.Multiline = true;
        this.xrTableCell58.Name = Aoe.StringLookup.GetString(16167);
        this.xrTableCell58.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell58.StylePriority.UseFont = false;
        this.xrTableCell58.StylePriority.UsePadding = false;
        this.xrTableCell58.StylePriority.UseTextAlignment = false;
        this.xrTableCell58.TextAlignment = TextAlignment.MiddleLeft;
        this.xrTableCell58.Weight = 1D;
        //
        // xrPanel3
        //
        this.xrPanel3.Controls.AddRange(new XRControl[] { this.xrLabel8, this.xrShape8, this.xrLabel9, this.xrShape9, this.xrLabel10, this.xrShape10 });
        this.xrPanel3.LocationFloat = new DevExpress.Utils.PointFloat(2.520569F, 7.629395E-06F);
        this.xrPanel3.Name = Aoe.StringLookup.GetString(16194);
        this.xrPanel3.SizeF = new SizeF(263.8125F, 32.66665F);
        //
        // xrLabel8
        //
        this.xrLabel8.Font = new DXFont(Aoe.StringLookup.GetString(5930), 10F, DXFontStyle.Bold);
        this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 6.805527F);
        this.xrLabel8.Multiline = true;
        this.xrLabel8.Name = Aoe.StringLookup.GetString(7262);
        this.xrLabel8.Padding = new PaddingInfo(2, 0, 2, 0, 100F);
        this.xrLabel8.SizeF = new SizeF(56F, 17.16669F);
        this.xrLabel8.StylePriority.UseFont = false;
        this.xrLabel8.StylePriority.UsePadding = false;
        this.xrLabel8.StylePriority.UseTextAlignment = false;
        this.xrLabel8.Text = Aoe.StringLookup.GetString(16211);
        this.xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrShape8
        //
        this.xrShape8.LocationFloat = new DevExpress.Utils.PointFloat(56.48279F, 10.96297F);
        this.xrShape8.Name = Aoe.StringLookup.GetString(16226);
        this.xrShape8.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape8.Shape = shapeRectangle1;
        this.xrShape8.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape8.StylePriority.UsePadding = false;
        //
        // xrLabel9
        //
        this.xrLabel9.Font = new DXFont(Aoe.StringLookup.GetString(5930), 10F, DXFontStyle.Bold);
        this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(89.1181F, 7.138878F);
        this.xrLabel9.Multiline = true;
        this.xrLabel9.Name = Aoe.StringLookup.GetString(6922);
        this.xrLabel9.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel9.SizeF = new SizeF(53.52777F, 17.16669F);
        this.xrLabel9.StylePriority.UseFont = false;
        this.xrLabel9.StylePriority.UsePadding = false;
        this.xrLabel9.StylePriority.UseTextAlignment = false;
        this.xrLabel9.Text = Aoe.StringLookup.GetString(16243);
        this.xrLabel9.TextAlignment = TextAlignment.MiddleRight;
        //
        // xrShape9
        //
        this.xrShape9.LocationFloat = new DevExpress.Utils.PointFloat(142.8055F, 10.13887F);
        this.xrShape9.Name = Aoe.StringLookup.GetString(16252);
        this.xrShape9.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape9.Shape = shapeRectangle2;
        this.xrShape9.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape9.StylePriority.UsePadding = false;
        //
        // xrLabel10
        //
        this.xrLabel10.Font = new DXFont(Aoe.StringLookup.GetString(5930), 10F, DXFontStyle.Bold);
        this.xrLabel10.ForeColor = Color.Red;
        this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(185.0106F, 7.138878F);
        this.xrLabel10.Multiline = true;
        this.xrLabel10.Name = Aoe.StringLookup.GetString(6314);
        this.xrLabel10.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel10.SizeF = new SizeF(45.375F, 17.16669F);
        this.xrLabel10.StylePriority.UseFont = false;
        this.xrLabel10.StylePriority.UseForeColor = false;
        this.xrLabel10.StylePriority.UsePadding = false;
        this.xrLabel10.StylePriority.UseTextAlignment = false;
        this.xrLabel10.Text = Aoe.StringLookup.GetString(16269);
        this.xrLabel10.TextAlignment = TextAlignment.MiddleRight;
        //
        // xrShape10
        //
        this.xrShape10.LocationFloat = new DevExpress.Utils.PointFloat(230.3856F, 9.13887F);
        this.xrShape10.Name = Aoe.StringLookup.GetString(16278);
        this.xrShape10.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape10.Shape = shapeRectangle3;
        this.xrShape10.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape10.StylePriority.UsePadding = false;
        //
        // BottomMargin
        //
        this.BottomMargin.HeightF = 38.40535F;
        this.BottomMargin.Name = Aoe.StringLookup.GetString(6380);
        this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
        //
        // GroupHeader1
        //
        this.GroupHeader1.Controls.AddRange(new XRControl[] { this.xrTable1 });
        this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField(Aoe.StringLookup.GetString(16297), XRColumnSortOrder.Ascending)});
        this.GroupHeader1.HeightF = 242.5F;
        this.GroupHeader1.Name = Aoe.StringLookup.GetString(6614);
        this.GroupHeader1.SubBands.AddRange(new SubBand[] { this.SubBand1 });
        //
        // xrTable1
        //
        this.xrTable1.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrTable1.Name = Aoe.StringLookup.GetString(7650);
        this.xrTable1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow1, this.xrTableRow2, this.xrTableRow4, this.xrTableRow3, this.xrTableRow5, this.xrTableRow6, this.xrTableRow7, this.xrTableRow8 });
        this.xrTable1.SizeF = new SizeF(798.9999F, 242.5F);
        this.xrTable1.StylePriority.UseFont = false;
        this.xrTable1.StylePriority.UsePadding = false;
        //
        // xrTableRow1
        //
        this.xrTableRow1.Cells.AddRange(new XRTableCell[] { this.xrTableCell1, this.xrTableCell2, this.xrTableCell3, this.xrTableCell4, this.xrTableCell5, this.xrTableCell6 });
        this.xrTableRow1.Name = Aoe.StringLookup.GetString(7667);
        this.xrTableRow1.Weight = 1.08D;
        //
        // xrTableCell1
        //
        this.xrTableCell1.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell1.BorderWidth = 1F;
        this.xrTableCell1.Multiline = true;
        this.xrTableCell1.Name = Aoe.StringLookup.GetString(7690);
        this.xrTableCell1.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrTableCell1.StylePriority.UseBorders = false;
        this.xrTableCell1.StylePriority.UseBorderWidth = false;
        this.xrTableCell1.StylePriority.UsePadding = false;
        this.xrTableCell1.Text = Aoe.StringLookup.GetString(16306);
        this.xrTableCell1.Weight = 1.7500001145841657D;
        //
        // xrTableCell2
        //
        this.xrTableCell2.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell2.BorderWidth = 1F;
        this.xrTableCell2.Multiline = true;
        this.xrTableCell2.Name = Aoe.StringLookup.GetString(7724);
        this.xrTableCell2.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrTableCell2.StylePriority.UseBorders = false;
        this.xrTableCell2.StylePriority.UseBorderWidth = false;
        this.xrTableCell2.StylePriority.UsePadding = false;
        this.xrTableCell2.Text = Aoe.StringLookup.GetString(16345);
        this.xrTableCell2.Weight = 1.5497016075547325D;
        //
        // xrTableCell3
        //
        this.xrTableCell3.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell3.BorderWidth = 1F;
        this.xrTableCell3.Multiline = true;
        this.xrTableCell3.Name = Aoe.StringLookup.GetString(7762);
        this.xrTableCell3.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrTableCell3.StylePriority.UseBorders = false;
        this.xrTableCell3.StylePriority.UseBorderWidth = false;
        this.xrTableCell3.StylePriority.UsePadding = false;
        this.xrTableCell3.Text = Aoe.StringLookup.GetString(16386);
        this.xrTableCell3.Weight = 0.35014919622263374D;
        //
        // xrTableCell4
        //
        this.xrTableCell4.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell4.BorderWidth = 1F;
        this.xrTableCell4.Multiline = true;
        this.xrTableCell4.Name = Aoe.StringLookup.GetString(7796);
        this.xrTableCell4.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrTableCell4.StylePriority.UseBorders = false;
        this.xrTableCell4.StylePriority.UseBorderWidth = false;
        this.xrTableCell4.StylePriority.UsePadding = false;
        this.xrTableCell4.Text = Aoe.StringLookup.GetString(16393);
        this.xrTableCell4.Weight = 0.35014908163846803D;
        //
        // xrTableCell5
        //
        this.xrTableCell5.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell5.BorderWidth = 1F;
        this.xrTableCell5.Multiline = true;
        this.xrTableCell5.Name = Aoe.StringLookup.GetString(7830);
        this.xrTableCell5.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrTableCell5.StylePriority.UseBorders = false;
        this.xrTableCell5.StylePriority.UseBorderWidth = false;
        this.xrTableCell5.StylePriority.UsePadding = false;
        this.xrTableCell5.Text = Aoe.StringLookup.GetString(16400);
        this.xrTableCell5.Weight = 1D;
        //
        // xrTableCell6
        //
        this.xrTableCell6.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell6.BorderWidth = 1F;
        this.xrTableCell6.Multiline = true;
        this.xrTableCell6.Name = Aoe.StringLookup.GetString(7914);
        this.xrTableCell6.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrTableCell6.StylePriority.UseBorders = false;
        this.xrTableCell6.StylePriority.UseBorderWidth = false;
        this.xrTableCell6.StylePriority.UsePadding = false;
        this.xrTableCell6.Text = Aoe.StringLookup.GetString(16427);
        this.xrTableCell6.Weight = 1D;
        //
        // xrTableRow2
        //
        this.xrTableRow2.Cells.AddRange(new XRTableCell[] { this.xrTableCell7, this.xrTableCell8, this.xrTableCell9, this.xrTableCell11, this.xrTableCell13, this.xrTableCell12 });
        this.xrTableRow2.Name = Aoe.StringLookup.GetString(7891);
        this.xrTableRow2.Weight = 1.08D;
        //
        // xrTableCell7
        //
        this.xrTableCell7.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell7.BorderWidth = 1F;
        this.xrTableCell7.Multiline = true;
        this.xrTableCell7.Name = Aoe.StringLookup.GetString(7972);
        this.xrTableCell7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell7.StylePriority.UseBorders = false;
        this.xrTableCell7.StylePriority.UseBorderWidth = false;
        this.xrTableCell7.StylePriority.UsePadding = false;
        this.xrTableCell7.Text = Aoe.StringLookup.GetString(16472);
        this.xrTableCell7.Weight = 1.7500002291683314D;
        //
        // xrTableCell8
        //
        this.xrTableCell8.Borders = BorderSide.Top | BorderSide.Right;
        this.xrTableCell8.BorderWidth = 1F;
        this.xrTableCell8.Multiline = true;
        this.xrTableCell8.Name = Aoe.StringLookup.GetString(8026);
        this.xrTableCell8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell8.StylePriority.UseBorders = false;
        this.xrTableCell8.StylePriority.UseBorderWidth = false;
        this.xrTableCell8.StylePriority.UsePadding = false;
        this.xrTableCell8.Weight = 1.5497016075547325D;
        //
        // xrTableCell9
        //
        this.xrTableCell9.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell9.BorderWidth = 1F;
        this.xrTableCell9.Multiline = true;
        this.xrTableCell9.Name = Aoe.StringLookup.GetString(8076);
        this.xrTableCell9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell9.StylePriority.UseBorders = false;
        this.xrTableCell9.StylePriority.UseBorderWidth = false;
        this.xrTableCell9.StylePriority.UsePadding = false;
        this.xrTableCell9.Text = Aoe.StringLookup.GetString(16507);
        this.xrTableCell9.Weight = 0.7002987072970602D;
        //
        // xrTableCell11
        //
        this.xrTableCell11.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell11.BorderWidth = 1F;
        this.xrTableCell11.Multiline = true;
        this.xrTableCell11.Name = Aoe.StringLookup.GetString(11732);
        this.xrTableCell11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell11.StylePriority.UseBorders = false;
        this.xrTableCell11.StylePriority.UseBorderWidth = false;
        this.xrTableCell11.StylePriority.UsePadding = false;
        this.xrTableCell11.Text = Aoe.StringLookup.GetString(16516);
        this.xrTableCell11.Weight = 0.49999945597987583D;
        //
        // xrTableCell13
        //
        this.xrTableCell13.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell13.BorderWidth = 1F;
        this.xrTableCell13.Multiline = true;
        this.xrTableCell13.Name = Aoe.StringLookup.GetString(11786);
        this.xrTableCell13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell13.StylePriority.UseBorders = false;
        this.xrTableCell13.StylePriority.UseBorderWidth = false;
        this.xrTableCell13.StylePriority.UsePadding = false;
        this.xrTableCell13.Text = Aoe.StringLookup.GetString(16527);
        this.xrTableCell13.Weight = 0.5D;
        //
        // xrTableCell12
        //
        this.xrTableCell12.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell12.BorderWidth = 1F;
        this.xrTableCell12.Multiline = true;
        this.xrTableCell12.Name = Aoe.StringLookup.GetString(11759);
        this.xrTableCell12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell12.StylePriority.UseBorders = false;
        this.xrTableCell12.StylePriority.UseBorderWidth = false;
        this.xrTableCell12.StylePriority.UsePadding = false;
        this.xrTableCell12.Text = Aoe.StringLookup.GetString(16544);
        this.xrTableCell12.Weight = 1D;
        //
        // xrTableRow4
        //
        this.xrTableRow4.Cells.AddRange(new XRTableCell[] { this.xrTableCell14, this.xrTableCell23, this.xrTableCell19, this.xrTableCell20, this.xrTableCell21 });
        this.xrTableRow4.Name = Aoe.StringLookup.GetString(11501);
        this.xrTableRow4.Weight = 1.08D;
        //
        // xrTableCell14
        //
        this.xrTableCell14.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell14.BorderWidth = 1F;
        this.xrTableCell14.Multiline = true;
        this.xrTableCell14.Name = Aoe.StringLookup.GetString(12719);
        this.xrTableCell14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell14.StylePriority.UseBorders = false;
        this.xrTableCell14.StylePriority.UseBorderWidth = false;
        this.xrTableCell14.StylePriority.UsePadding = false;
        this.xrTableCell14.Text = Aoe.StringLookup.GetString(16563);
        this.xrTableCell14.Weight = 1D;
        //
        // xrTableCell23
        //
        this.xrTableCell23.Controls.AddRange(new XRControl[] { this.xrPanel4 });
        this.xrTableCell23.Multiline = true;
        this.xrTableCell23.Name = Aoe.StringLookup.GetString(16586);
        this.xrTableCell23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell23.StylePriority.UsePadding = false;
        this.xrTableCell23.Weight = 1D;
        //
        // xrPanel4
        //
        this.xrPanel4.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrPanel4.BorderWidth = 1F;
        this.xrPanel4.Controls.AddRange(new XRControl[] { this.xrShape12, this.xrShape11, this.xrLabel12, this.xrLabel11 });
        this.xrPanel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrPanel4.Name = Aoe.StringLookup.GetString(16613);
        this.xrPanel4.SizeF = new SizeF(133.1667F, 31.41352F);
        this.xrPanel4.StylePriority.UseBorders = false;
        this.xrPanel4.StylePriority.UseBorderWidth = false;
        //
        // xrShape12
        //
        this.xrShape12.Borders = BorderSide.None;
        this.xrShape12.LocationFloat = new DevExpress.Utils.PointFloat(71.06342F, 15.47222F);
        this.xrShape12.Name = Aoe.StringLookup.GetString(16630);
        this.xrShape12.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape12.Shape = shapeRectangle4;
        this.xrShape12.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape12.StylePriority.UseBorders = false;
        this.xrShape12.StylePriority.UsePadding = false;
        //
        // xrShape11
        //
        this.xrShape11.Borders = BorderSide.None;
        this.xrShape11.LocationFloat = new DevExpress.Utils.PointFloat(71.06342F, 3.472221F);
        this.xrShape11.Name = Aoe.StringLookup.GetString(16649);
        this.xrShape11.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape11.Shape = shapeRectangle5;
        this.xrShape11.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape11.StylePriority.UseBorders = false;
        this.xrShape11.StylePriority.UsePadding = false;
        //
        // xrLabel12
        //
        this.xrLabel12.Borders = BorderSide.None;
        this.xrLabel12.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(10F, 15.47223F);
        this.xrLabel12.Multiline = true;
        this.xrLabel12.Name = Aoe.StringLookup.GetString(6654);
        this.xrLabel12.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel12.SizeF = new SizeF(61.06342F, 11.19445F);
        this.xrLabel12.StylePriority.UseBorders = false;
        this.xrLabel12.StylePriority.UseFont = false;
        this.xrLabel12.StylePriority.UsePadding = false;
        this.xrLabel12.Text = Aoe.StringLookup.GetString(16668);
        //
        // xrLabel11
        //
        this.xrLabel11.Borders = BorderSide.None;
        this.xrLabel11.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(10F, 3.999996F);
        this.xrLabel11.Multiline = true;
        this.xrLabel11.Name = Aoe.StringLookup.GetString(7414);
        this.xrLabel11.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel11.SizeF = new SizeF(61.06342F, 11.19447F);
        this.xrLabel11.StylePriority.UseBorders = false;
        this.xrLabel11.StylePriority.UseFont = false;
        this.xrLabel11.StylePriority.UsePadding = false;
        this.xrLabel11.Text = Aoe.StringLookup.GetString(16699);
        //
        // xrTableCell19
        //
        this.xrTableCell19.Borders = BorderSide.Top | BorderSide.Right;
        this.xrTableCell19.BorderWidth = 1F;
        this.xrTableCell19.Multiline = true;
        this.xrTableCell19.Name = Aoe.StringLookup.GetString(12632);
        this.xrTableCell19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell19.StylePriority.UseBorders = false;
        this.xrTableCell19.StylePriority.UseBorderWidth = false;
        this.xrTableCell19.StylePriority.UsePadding = false;
        this.xrTableCell19.Text = Aoe.StringLookup.GetString(16728);
        this.xrTableCell19.Weight = 1.000000305175781D;
        //
        // xrTableCell20
        //
        this.xrTableCell20.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell20.BorderWidth = 1F;
        this.xrTableCell20.Multiline = true;
        this.xrTableCell20.Name = Aoe.StringLookup.GetString(12129);
        this.xrTableCell20.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell20.StylePriority.UseBorders = false;
        this.xrTableCell20.StylePriority.UseBorderWidth = false;
        this.xrTableCell20.StylePriority.UsePadding = false;
        this.xrTableCell20.Text = Aoe.StringLookup.GetString(16751);
        this.xrTableCell20.Weight = 1.499999694824219D;
        //
        // xrTableCell21
        //
        this.xrTableCell21.Controls.AddRange(new XRControl[] { this.xrPanel1 });
        this.xrTableCell21.Multiline = true;
        this.xrTableCell21.Name = Aoe.StringLookup.GetString(12156);
        this.xrTableCell21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell21.StylePriority.UsePadding = false;
        this.xrTableCell21.Weight = 1.5D;
        //
        // xrPanel1
        //
        this.xrPanel1.Borders = BorderSide.Top | BorderSide.Right;
        this.xrPanel1.BorderWidth = 1F;
        this.xrPanel1.Controls.AddRange(new XRControl[] { this.xrLabel3, this.xrLabel2, this.xrShape3, this.xrShape2, this.xrLabel1, this.xrShape1 });
        this.xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrPanel1.Name = Aoe.StringLookup.GetString(16796);
        this.xrPanel1.SizeF = new SizeF(199.75F, 31.41352F);
        this.xrPanel1.StylePriority.UseBorders = false;
        this.xrPanel1.StylePriority.UseBorderWidth = false;
        //
        // xrLabel3
        //
        this.xrLabel3.Borders = BorderSide.None;
        this.xrLabel3.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(168.3055F, 2F);
        this.xrLabel3.Multiline = true;
        this.xrLabel3.Name = Aoe.StringLookup.GetString(6822);
        this.xrLabel3.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel3.SizeF = new SizeF(26.38892F, 11.19445F);
        this.xrLabel3.StylePriority.UseBorders = false;
        this.xrLabel3.StylePriority.UseFont = false;
        this.xrLabel3.StylePriority.UsePadding = false;
        this.xrLabel3.Text = Aoe.StringLookup.GetString(16813);
        //
        // xrLabel2
        //
        this.xrLabel2.Borders = BorderSide.None;
        this.xrLabel2.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(133F, 2F);
        this.xrLabel2.Multiline = true;
        this.xrLabel2.Name = Aoe.StringLookup.GetString(6778);
        this.xrLabel2.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel2.SizeF = new SizeF(26.38892F, 11.19445F);
        this.xrLabel2.StylePriority.UseBorders = false;
        this.xrLabel2.StylePriority.UseFont = false;
        this.xrLabel2.StylePriority.UsePadding = false;
        this.xrLabel2.Text = Aoe.StringLookup.GetString(16824);
        //
        // xrShape3
        //
        this.xrShape3.Borders = BorderSide.None;
        this.xrShape3.LocationFloat = new DevExpress.Utils.PointFloat(173.3055F, 13.47222F);
        this.xrShape3.Name = Aoe.StringLookup.GetString(16831);
        this.xrShape3.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape3.Shape = shapeRectangle6;
        this.xrShape3.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape3.StylePriority.UseBorders = false;
        this.xrShape3.StylePriority.UsePadding = false;
        //
        // xrShape2
        //
        this.xrShape2.Borders = BorderSide.None;
        this.xrShape2.LocationFloat = new DevExpress.Utils.PointFloat(139F, 13.47222F);
        this.xrShape2.Name = Aoe.StringLookup.GetString(16848);
        this.xrShape2.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape2.Shape = shapeRectangle7;
        this.xrShape2.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape2.StylePriority.UseBorders = false;
        this.xrShape2.StylePriority.UsePadding = false;
        //
        // xrLabel1
        //
        this.xrLabel1.Borders = BorderSide.None;
        this.xrLabel1.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(95F, 2F);
        this.xrLabel1.Multiline = true;
        this.xrLabel1.Name = Aoe.StringLookup.GetString(6710);
        this.xrLabel1.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel1.SizeF = new SizeF(26.38892F, 11.19445F);
        this.xrLabel1.StylePriority.UseBorders = false;
        this.xrLabel1.StylePriority.UseFont = false;
        this.xrLabel1.StylePriority.UsePadding = false;
        this.xrLabel1.Text = Aoe.StringLookup.GetString(16865);
        //
        // xrShape1
        //
        this.xrShape1.Borders = BorderSide.None;
        this.xrShape1.LocationFloat = new DevExpress.Utils.PointFloat(104.2361F, 13.47223F);
        this.xrShape1.Name = Aoe.StringLookup.GetString(16876);
        this.xrShape1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape1.Shape = shapeRectangle8;
        this.xrShape1.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape1.StylePriority.UseBorders = false;
        this.xrShape1.StylePriority.UsePadding = false;
        //
        // xrTableRow3
        //
        this.xrTableRow3.Cells.AddRange(new XRTableCell[] { this.xrTableCell10, this.xrTableCell15, this.xrTableCell16, this.xrTableCell17 });
        this.xrTableRow3.Name = Aoe.StringLookup.GetString(11160);
        this.xrTableRow3.Weight = 1.08D;
        //
        // xrTableCell10
        //
        this.xrTableCell10.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell10.BorderWidth = 1F;
        this.xrTableCell10.Multiline = true;
        this.xrTableCell10.Name = Aoe.StringLookup.GetString(8144);
        this.xrTableCell10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell10.StylePriority.UseBorders = false;
        this.xrTableCell10.StylePriority.UseBorderWidth = false;
        this.xrTableCell10.StylePriority.UsePadding = false;
        this.xrTableCell10.Text = Aoe.StringLookup.GetString(16893);
        this.xrTableCell10.Weight = 2D;
        //
        // xrTableCell15
        //
        this.xrTableCell15.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell15.BorderWidth = 1F;
        this.xrTableCell15.Multiline = true;
        this.xrTableCell15.Name = Aoe.StringLookup.GetString(12746);
        this.xrTableCell15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell15.StylePriority.UseBorders = false;
        this.xrTableCell15.StylePriority.UseBorderWidth = false;
        this.xrTableCell15.StylePriority.UsePadding = false;
        this.xrTableCell15.Text = Aoe.StringLookup.GetString(16950);
        this.xrTableCell15.Weight = 1.000000305175781D;
        //
        // xrTableCell16
        //
        this.xrTableCell16.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell16.BorderWidth = 1F;
        this.xrTableCell16.Multiline = true;
        this.xrTableCell16.Name = Aoe.StringLookup.GetString(12927);
        this.xrTableCell16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell16.StylePriority.UseBorders = false;
        this.xrTableCell16.StylePriority.UseBorderWidth = false;
        this.xrTableCell16.StylePriority.UsePadding = false;
        this.xrTableCell16.Text = Aoe.StringLookup.GetString(16957);
        this.xrTableCell16.Weight = 1.499999694824219D;
        //
        // xrTableCell17
        //
        this.xrTableCell17.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell17.BorderWidth = 1F;
        this.xrTableCell17.Multiline = true;
        this.xrTableCell17.Name = Aoe.StringLookup.GetString(12424);
        this.xrTableCell17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell17.StylePriority.UseBorders = false;
        this.xrTableCell17.StylePriority.UseBorderWidth = false;
        this.xrTableCell17.StylePriority.UsePadding = false;
        this.xrTableCell17.Text = Aoe.StringLookup.GetString(17016);
        this.xrTableCell17.Weight = 1.5D;
        //
        // xrTableRow5
        //
        this.xrTableRow5.Cells.AddRange(new XRTableCell[] { this.xrTableCell18, this.xrTableCell22, this.xrTableCell24, this.xrTableCell25, this.xrTableCell26 });
        this.xrTableRow5.Name = Aoe.StringLookup.GetString(11855);
        this.xrTableRow5.Weight = 1.08D;
        //
        // xrTableCell18
        //
        this.xrTableCell18.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell18.BorderWidth = 1F;
        this.xrTableCell18.Multiline = true;
        this.xrTableCell18.Name = Aoe.StringLookup.GetString(12451);
        this.xrTableCell18.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell18.StylePriority.UseBorders = false;
        this.xrTableCell18.StylePriority.UseBorderWidth = false;
        this.xrTableCell18.StylePriority.UsePadding = false;
        this.xrTableCell18.Text = Aoe.StringLookup.GetString(17073);
        this.xrTableCell18.Weight = 0.9999998474121095D;
        //
        // xrTableCell22
        //
        this.xrTableCell22.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell22.BorderWidth = 1F;
        this.xrTableCell22.Multiline = true;
        this.xrTableCell22.Name = Aoe.StringLookup.GetString(12337);
        this.xrTableCell22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell22.StylePriority.UseBorders = false;
        this.xrTableCell22.StylePriority.UseBorderWidth = false;
        this.xrTableCell22.StylePriority.UsePadding = false;
        this.xrTableCell22.Text = Aoe.StringLookup.GetString(17073);
        this.xrTableCell22.Weight = 0.750000381469726D;
        //
        // xrTableCell24
        //
        this.xrTableCell24.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell24.BorderWidth = 1F;
        this.xrTableCell24.Multiline = true;
        this.xrTableCell24.Name = Aoe.StringLookup.GetString(17102);
        this.xrTableCell24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell24.StylePriority.UseBorders = false;
        this.xrTableCell24.StylePriority.UseBorderWidth = false;
        this.xrTableCell24.StylePriority.UsePadding = false;
        this.xrTableCell24.Text = Aoe.StringLookup.GetString(17073);
        this.xrTableCell24.Weight = 1.2499992169127032D;
        //
        // xrTableCell25
        //
        this.xrTableCell25.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell25.BorderWidth = 1F;
        this.xrTableCell25.Multiline = true;
        this.xrTableCell25.Name = Aoe.StringLookup.GetString(17129);
        this.xrTableCell25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell25.StylePriority.UseBorders = false;
        this.xrTableCell25.StylePriority.UseBorderWidth = false;
        this.xrTableCell25.StylePriority.UsePadding = false;
        this.xrTableCell25.Text = Aoe.StringLookup.GetString(17156);
        this.xrTableCell25.Weight = 1.3125007067933518D;
        //
        // xrTableCell26
        //
        this.xrTableCell26.Controls.AddRange(new XRControl[] { this.xrPanel2 });
        this.xrTableCell26.Multiline = true;
        this.xrTableCell26.Name = Aoe.StringLookup.GetString(17209);
        this.xrTableCell26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell26.StylePriority.UsePadding = false;
        this.xrTableCell26.Weight = 1.6874998474121092D;
        //
        // xrPanel2
        //
        this.xrPanel2.Borders = BorderSide.Top | BorderSide.Right;
        this.xrPanel2.BorderWidth = 1F;
        this.xrPanel2.Controls.AddRange(new XRControl[] { this.xrLabel7, this.xrShape7, this.xrLabel6, this.xrShape6, this.xrLabel5, this.xrShape5, this.xrLabel4, this.xrShape4 });
        this.xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1.525879E-05F);
        this.xrPanel2.Name = Aoe.StringLookup.GetString(17236);
        this.xrPanel2.SizeF = new SizeF(224.7188F, 26.99998F);
        this.xrPanel2.StylePriority.UseBorders = false;
        this.xrPanel2.StylePriority.UseBorderWidth = false;
        //
        // xrLabel7
        //
        this.xrLabel7.Borders = BorderSide.None;
        this.xrLabel7.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(176.3889F, 5.805542F);
        this.xrLabel7.Multiline = true;
        this.xrLabel7.Name = Aoe.StringLookup.GetString(7338);
        this.xrLabel7.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel7.SizeF = new SizeF(26.38892F, 11.19445F);
        this.xrLabel7.StylePriority.UseBorders = false;
        this.xrLabel7.StylePriority.UseFont = false;
        this.xrLabel7.StylePriority.UsePadding = false;
        this.xrLabel7.StylePriority.UseTextAlignment = false;
        this.xrLabel7.Text = Aoe.StringLookup.GetString(16813);
        this.xrLabel7.TextAlignment = TextAlignment.TopRight;
        //
        // xrShape7
        //
        this.xrShape7.Borders = BorderSide.None;
        this.xrShape7.LocationFloat = new DevExpress.Utils.PointFloat(203.2742F, 5.805565F);
        this.xrShape7.Name = Aoe.StringLookup.GetString(17253);
        this.xrShape7.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape7.Shape = shapeRectangle9;
        this.xrShape7.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape7.StylePriority.UseBorders = false;
        this.xrShape7.StylePriority.UsePadding = false;
        //
        // xrLabel6
        //
        this.xrLabel6.Borders = BorderSide.None;
        this.xrLabel6.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(117.7778F, 5.805542F);
        this.xrLabel6.Multiline = true;
        this.xrLabel6.Name = Aoe.StringLookup.GetString(7142);
        this.xrLabel6.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel6.SizeF = new SizeF(33.13885F, 11.19446F);
        this.xrLabel6.StylePriority.UseBorders = false;
        this.xrLabel6.StylePriority.UseFont = false;
        this.xrLabel6.StylePriority.UsePadding = false;
        this.xrLabel6.StylePriority.UseTextAlignment = false;
        this.xrLabel6.Text = Aoe.StringLookup.GetString(17270);
        this.xrLabel6.TextAlignment = TextAlignment.TopRight;
        //
        // xrShape6
        //
        this.xrShape6.Borders = BorderSide.None;
        this.xrShape6.LocationFloat = new DevExpress.Utils.PointFloat(150.9166F, 5.472198F);
        this.xrShape6.Name = Aoe.StringLookup.GetString(17283);
        this.xrShape6.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape6.Shape = shapeRectangle10;
        this.xrShape6.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape6.StylePriority.UseBorders = false;
        this.xrShape6.StylePriority.UsePadding = false;
        //
        // xrLabel5
        //
        this.xrLabel5.Borders = BorderSide.None;
        this.xrLabel5.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(61.74997F, 5.472221F);
        this.xrLabel5.Multiline = true;
        this.xrLabel5.Name = Aoe.StringLookup.GetString(7016);
        this.xrLabel5.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel5.SizeF = new SizeF(26.38892F, 11.19445F);
        this.xrLabel5.StylePriority.UseBorders = false;
        this.xrLabel5.StylePriority.UseFont = false;
        this.xrLabel5.StylePriority.UsePadding = false;
        this.xrLabel5.StylePriority.UseTextAlignment = false;
        this.xrLabel5.Text = Aoe.StringLookup.GetString(17300);
        this.xrLabel5.TextAlignment = TextAlignment.TopRight;
        //
        // xrShape5
        //
        this.xrShape5.Borders = BorderSide.None;
        this.xrShape5.LocationFloat = new DevExpress.Utils.PointFloat(88.13885F, 5.13887F);
        this.xrShape5.Name = Aoe.StringLookup.GetString(17311);
        this.xrShape5.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape5.Shape = shapeRectangle11;
        this.xrShape5.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape5.StylePriority.UseBorders = false;
        this.xrShape5.StylePriority.UsePadding = false;
        //
        // xrLabel4
        //
        this.xrLabel4.Borders = BorderSide.None;
        this.xrLabel4.Font = new DXFont(Aoe.StringLookup.GetString(5930), 6F);
        this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(5F, 5.805542F);
        this.xrLabel4.Multiline = true;
        this.xrLabel4.Name = Aoe.StringLookup.GetString(7384);
        this.xrLabel4.Padding = new PaddingInfo(2, 2, 2, 0, 100F);
        this.xrLabel4.SizeF = new SizeF(26.38892F, 11.19445F);
        this.xrLabel4.StylePriority.UseBorders = false;
        this.xrLabel4.StylePriority.UseFont = false;
        this.xrLabel4.StylePriority.UsePadding = false;
        this.xrLabel4.StylePriority.UseTextAlignment = false;
        this.xrLabel4.Text = Aoe.StringLookup.GetString(17328);
        this.xrLabel4.TextAlignment = TextAlignment.TopRight;
        //
        // xrShape4
        //
        this.xrShape4.Borders = BorderSide.None;
        this.xrShape4.LocationFloat = new DevExpress.Utils.PointFloat(31.38892F, 5.472221F);
        this.xrShape4.Name = Aoe.StringLookup.GetString(17337);
        this.xrShape4.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        this.xrShape4.Shape = shapeRectangle12;
        this.xrShape4.SizeF = new SizeF(12F, 11.52777F);
        this.xrShape4.StylePriority.UseBorders = false;
        this.xrShape4.StylePriority.UsePadding = false;
        //
        // xrTableRow6
        //
        this.xrTableRow6.Cells.AddRange(new XRTableCell[] { this.xrTableCell27, this.xrTableCell28, this.xrTableCell29, this.xrTableCell30, this.xrTableCell31 });
        this.xrTableRow6.Name = Aoe.StringLookup.GetString(11709);
        this.xrTableRow6.Weight = 1.08D;
        //
        // xrTableCell27
        //
        this.xrTableCell27.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell27.BorderWidth = 1F;
        this.xrTableCell27.Multiline = true;
        this.xrTableCell27.Name = Aoe.StringLookup.GetString(17354);
        this.xrTableCell27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell27.StylePriority.UseBorders = false;
        this.xrTableCell27.StylePriority.UseBorderWidth = false;
        this.xrTableCell27.StylePriority.UseFont = false;
        this.xrTableCell27.StylePriority.UsePadding = false;
        this.xrTableCell27.Text = Aoe.StringLookup.GetString(17073);
        this.xrTableCell27.Weight = 0.9999998474121095D;
        //
        // xrTableCell28
        //
        this.xrTableCell28.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell28.BorderWidth = 1F;
        this.xrTableCell28.Multiline = true;
        this.xrTableCell28.Name = Aoe.StringLookup.GetString(17381);
        this.xrTableCell28.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell28.StylePriority.UseBorders = false;
        this.xrTableCell28.StylePriority.UseBorderWidth = false;
        this.xrTableCell28.StylePriority.UsePadding = false;
        this.xrTableCell28.Text = Aoe.StringLookup.GetString(17073);
        this.xrTableCell28.Weight = 0.750000381469726D;
        //
        // xrTableCell29
        //
        this.xrTableCell29.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell29.BorderWidth = 1F;
        this.xrTableCell29.Multiline = true;
        this.xrTableCell29.Name = Aoe.StringLookup.GetString(17408);
        this.xrTableCell29.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell29.StylePriority.UseBorders = false;
        this.xrTableCell29.StylePriority.UseBorderWidth = false;
        this.xrTableCell29.StylePriority.UsePadding = false;
        this.xrTableCell29.Text = Aoe.StringLookup.GetString(17073);
        this.xrTableCell29.Weight = 1.2499987585760404D;
        //
        // xrTableCell30
        //
        this.xrTableCell30.Borders = BorderSide.Left | BorderSide.Top;
        this.xrTableCell30.BorderWidth = 1F;
        this.xrTableCell30.Multiline = true;
        this.xrTableCell30.Name = Aoe.StringLookup.GetString(17435);
        this.xrTableCell30.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell30.StylePriority.UseBorders = false;
        this.xrTableCell30.StylePriority.UseBorderWidth = false;
        this.xrTableCell30.StylePriority.UsePadding = false;
        this.xrTableCell30.Text = Aoe.StringLookup.GetString(17462);
        this.xrTableCell30.Weight = 1.3125011651300142D;
        //
        // xrTableCell31
        //
        this.xrTableCell31.Borders = BorderSide.Top | BorderSide.Right;
        this.xrTableCell31.BorderWidth = 1F;
        this.xrTableCell31.Multiline = true;
        this.xrTableCell31.Name = Aoe.StringLookup.GetString(17487);
        this.xrTableCell31.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell31.StylePriority.UseBorders = false;
        this.xrTableCell31.StylePriority.UseBorderWidth = false;
        this.xrTableCell31.StylePriority.UsePadding = false;
        this.xrTableCell31.Text = Aoe.StringLookup.GetString(17514);
        this.xrTableCell31.Weight = 1.6874998474121092D;
        //
        // xrTableRow7
        //
        this.xrTableRow7.Cells.AddRange(new XRTableCell[] { this.xrTableCell32, this.xrTableCell33, this.xrTableCell34, this.xrTableCell35 });
        this.xrTableRow7.Name = Aoe.StringLookup.GetString(12659);
        this.xrTableRow7.Weight = 1.08D;
        //
        // xrTableCell32
        //
        this.xrTableCell32.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
        this.xrTableCell32.BorderWidth = 1F;
        this.xrTableCell32.Multiline = true;
        this.xrTableCell32.Name = Aoe.StringLookup.GetString(17545);
        this.xrTableCell32.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell32.StylePriority.UseBorders = false;
        this.xrTableCell32.StylePriority.UseBorderWidth = false;
        this.xrTableCell32.StylePriority.UsePadding = false;
        this.xrTableCell32.Text = Aoe.StringLookup.GetString(17572);
        this.xrTableCell32.Weight = 1.750000305748772D;
        //
        // xrTableCell33
        //
        this.xrTableCell33.Borders = BorderSide.Top | BorderSide.Bottom;
        this.xrTableCell33.BorderWidth = 1F;
        this.xrTableCell33.Multiline = true;
        this.xrTableCell33.Name = Aoe.StringLookup.GetString(17609);
        this.xrTableCell33.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell33.StylePriority.UseBorders = false;
        this.xrTableCell33.StylePriority.UseBorderWidth = false;
        this.xrTableCell33.StylePriority.UsePadding = false;
        this.xrTableCell33.Text = Aoe.StringLookup.GetString(15246);
        this.xrTableCell33.Weight = 1.2499988154861286D;
        //
        // xrTableCell34
        //
        this.xrTableCell34.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
        this.xrTableCell34.BorderWidth = 1F;
        this.xrTableCell34.Multiline = true;
        this.xrTableCell34.Name = Aoe.StringLookup.GetString(17636);
        this.xrTableCell34.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell34.StylePriority.UseBorders = false;
        this.xrTableCell34.StylePriority.UseBorderWidth = false;
        this.xrTableCell34.StylePriority.UsePadding = false;
        this.xrTableCell34.Text = Aoe.StringLookup.GetString(17663);
        this.xrTableCell34.Weight = 2.1856772427405846D;
        //
        // xrTableCell35
        //
        this.xrTableCell35.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
        this.xrTableCell35.BorderWidth = 1F;
        this.xrTableCell35.Multiline = true;
        this.xrTableCell35.Name = Aoe.StringLookup.GetString(17702);
        this.xrTableCell35.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell35.StylePriority.UseBorders = false;
        this.xrTableCell35.StylePriority.UseBorderWidth = false;
        this.xrTableCell35.StylePriority.UsePadding = false;
        this.xrTableCell35.Text = Aoe.StringLookup.GetString(15246);
        this.xrTableCell35.Weight = 0.8143236360245139D;
        //
        // xrTableRow8
        //
        this.xrTableRow8.Cells.AddRange(new XRTableCell[] { this.xrTableCell36 });
        this.xrTableRow8.Name = Aoe.StringLookup.GetString(12364);
        this.xrTableRow8.Weight = 0.7771807861328124D;
        //
        // xrTableCell36
        //
        this.xrTableCell36.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F, DXFontStyle.Bold);
        this.xrTableCell36.Multiline = true;
        this.xrTableCell36.Name = Aoe.StringLookup.GetString(17729);
        this.xrTableCell36.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell36.StylePriority.UseFont = false;
        this.xrTableCell36.StylePriority.UsePadding = false;
        this.xrTableCell36.StylePriority.UseTextAlignment = false;
        this.xrTableCell36.Text = Aoe.StringLookup.GetString(17756);
        this.xrTableCell36.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell36.Weight = 6D;
        //
        // SubBand1
        //
        this.SubBand1.Controls.AddRange(new XRControl[] { this.xrSubreport3, this.xrSubreport2, this.xrSubreport1 });
        this.SubBand1.HeightF = 23F;
        this.SubBand1.Name = Aoe.StringLookup.GetString(7570);
        //
        // xrSubreport3
        //
        this.xrSubreport3.LocationFloat = new DevExpress.Utils.PointFloat(532.6666F, 0F);
        this.xrSubreport3.Name = Aoe.StringLookup.GetString(17789);
        this.xrSubreport3.ReportSource = new subBlankRequisitionLines();
        this.xrSubreport3.SizeF = new SizeF(264F, 23F);
        //
        // xrSubreport2
        //
        this.xrSubreport2.LocationFloat = new DevExpress.Utils.PointFloat(266.3333F, 0F);
        this.xrSubreport2.Name = Aoe.StringLookup.GetString(17814);
        this.xrSubreport2.ReportSource = new subBlankRequisitionLines();
        this.xrSubreport2.SizeF = new SizeF(264F, 23F);
        //
        // xrSubreport1
        //
        this.xrSubreport1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrSubreport1.Name = Aoe.StringLookup.GetString(10433);
        this.xrSubreport1.ReportSource = new subBlankRequisitionLines();
        this.xrSubreport1.SizeF = new SizeF(264F, 23F);
        //
        // GroupFooter1
        //
        this.GroupFooter1.GroupUnion = GroupFooterUnion.WithLastDetail;
        this.GroupFooter1.HeightF = 0F;
        this.GroupFooter1.Name = Aoe.StringLookup.GetString(11013);
        this.GroupFooter1.PrintAtBottom = true;
        this.GroupFooter1.SubBands.AddRange(new SubBand[] { this.SubBand2, this.SubBand3, this.SubBand5, this.SubBand4 });
        //
        // SubBand2
        //
        this.SubBand2.Controls.AddRange(new XRControl[] { this.xrTable6 });
        this.SubBand2.HeightF = 25F;
        this.SubBand2.Name = Aoe.StringLookup.GetString(7633);
        //
        // xrTable6
        //
        this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrTable6.Name = Aoe.StringLookup.GetString(17839);
        this.xrTable6.Rows.AddRange(new XRTableRow[] { this.xrTableRow24 });
        this.xrTable6.SizeF = new SizeF(799.0001F, 25F);
        //
        // xrTableRow24
        //
        this.xrTableRow24.Cells.AddRange(new XRTableCell[] { this.xrTableCell65 });
        this.xrTableRow24.Name = Aoe.StringLookup.GetString(17856);
        this.xrTableRow24.Weight = 0.7227495988603189D;
        //
        // xrTableCell65
        //
        this.xrTableCell65.Borders = BorderSide.All;
        this.xrTableCell65.CanGrow = false;
        this.xrTableCell65.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F, DXFontStyle.Bold);
        this.xrTableCell65.Multiline = true;
        this.xrTableCell65.Name = Aoe.StringLookup.GetString(17881);
        this.xrTableCell65.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell65.StylePriority.UseBorders = false;
        this.xrTableCell65.StylePriority.UseFont = false;
        this.xrTableCell65.StylePriority.UseTextAlignment = false;
        this.xrTableCell65.Text = Aoe.StringLookup.GetString(17908);
        this.xrTableCell65.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell65.Weight = 1D;
        //
        // SubBand3
        //
        this.SubBand3.Controls.AddRange(new XRControl[] { this.xrTable7 });
        this.SubBand3.HeightF = 25F;
        this.SubBand3.Name = Aoe.StringLookup.GetString(17967);
        //
        // xrTable7
        //
        this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrTable7.Name = Aoe.StringLookup.GetString(17984);
        this.xrTable7.Rows.AddRange(new XRTableRow[] { this.xrTableRow9 });
        this.xrTable7.SizeF = new SizeF(798.9999F, 25F);
        //
        // xrTableRow9
        //
        this.xrTableRow9.Cells.AddRange(new XRTableCell[] { this.xrTableCell37 });
        this.xrTableRow9.Name = Aoe.StringLookup.GetString(12069);
        this.xrTableRow9.Weight = 1D;
        //
        // xrTableCell37
        //
        this.xrTableCell37.Borders = BorderSide.Left | BorderSide.Right;
        this.xrTableCell37.Controls.AddRange(new XRControl[] { this.xrRichText1 });
        this.xrTableCell37.Multiline = true;
        this.xrTableCell37.Name = Aoe.StringLookup.GetString(18001);
        this.xrTableCell37.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell37.StylePriority.UseBorders = false;
        this.xrTableCell37.Weight = 1D;
        //
        // xrRichText1
        //
        this.xrRichText1.Borders = BorderSide.None;
        this.xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(Aoe.StringLookup.GetString(5841), Aoe.StringLookup.GetString(10202), Aoe.StringLookup.GetString(18028))});
        this.xrRichText1.Font = new DXFont(Aoe.StringLookup.GetString(10242), 9.75F);
        this.xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(2.722473F, 0F);
        this.xrRichText1.Name = Aoe.StringLookup.GetString(11394);
        this.xrRichText1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrRichText1.SerializableRtfString = resources.GetString(Aoe.StringLookup.GetString(11417));
        this.xrRichText1.SizeF = new SizeF(793.9442F, 23F);
        this.xrRichText1.StylePriority.UseBorders = false;
        //
        // SubBand5
        //
        this.SubBand5.Controls.AddRange(new XRControl[] { this.xrPanel5 });
        this.SubBand5.HeightF = 89.99999F;
        this.SubBand5.Name = Aoe.StringLookup.GetString(18069);
        //
        // xrPanel5
        //
        this.xrPanel5.Borders = BorderSide.Left | BorderSide.Right;
        this.xrPanel5.Controls.AddRange(new XRControl[] { this.xrLabel13, this.xrBarCode1 });
        this.xrPanel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrPanel5.Name = Aoe.StringLookup.GetString(18086);
        this.xrPanel5.SizeF = new SizeF(798.9999F, 89.99999F);
        this.xrPanel5.StylePriority.UseBorders = false;
        //
        // xrLabel13
        //
        this.xrLabel13.Borders = BorderSide.None;
        this.xrLabel13.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F);
        this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(546.6458F, 0.3749719F);
        this.xrLabel13.Multiline = true;
        this.xrLabel13.Name = Aoe.StringLookup.GetString(6572);
        this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrLabel13.SizeF = new SizeF(203.6042F, 23F);
        this.xrLabel13.StylePriority.UseBorders = false;
        this.xrLabel13.StylePriority.UseFont = false;
        this.xrLabel13.StylePriority.UseTextAlignment = false;
        this.xrLabel13.Text = Aoe.StringLookup.GetString(18103);
        this.xrLabel13.TextAlignment = TextAlignment.MiddleCenter;
        //
        // xrBarCode1
        //
        this.xrBarCode1.AutoModule = true;
        this.xrBarCode1.Borders = BorderSide.None;
        this.xrBarCode1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(Aoe.StringLookup.GetString(5841), Aoe.StringLookup.GetString(6057), Aoe.StringLookup.GetString(18164))});
        this.xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(546.6458F, 23.37499F);
        this.xrBarCode1.Name = Aoe.StringLookup.GetString(10795);
        this.xrBarCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
        this.xrBarCode1.SizeF = new SizeF(203.6042F, 61.625F);
        this.xrBarCode1.StylePriority.UseBorders = false;
        this.xrBarCode1.StylePriority.UseTextAlignment = false;
        this.xrBarCode1.Symbology = code128Generator1;
        //
        // SubBand4
        //
        this.SubBand4.Controls.AddRange(new XRControl[] { this.xrTable2 });
        this.SubBand4.HeightF = 75.86035F;
        this.SubBand4.Name = Aoe.StringLookup.GetString(18183);
        //
        // xrTable2
        //
        this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        this.xrTable2.Name = Aoe.StringLookup.GetString(7874);
        this.xrTable2.Rows.AddRange(new XRTableRow[] { this.xrTableRow12, this.xrTableRow13, this.xrTableRow14 });
        this.xrTable2.SizeF = new SizeF(799.0001F, 75.86035F);
        //
        // xrTableRow12
        //
        this.xrTableRow12.Cells.AddRange(new XRTableCell[] { this.xrTableCell42 });
        this.xrTableRow12.Name = Aoe.StringLookup.GetString(18200);
        this.xrTableRow12.Weight = 0.747621932673088D;
        //
        // xrTableCell42
        //
        this.xrTableCell42.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        this.xrTableCell42.CanGrow = false;
        this.xrTableCell42.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F, DXFontStyle.Bold);
        this.xrTableCell42.Multiline = true;
        this.xrTableCell42.Name = Aoe.StringLookup.GetString(18225);
        this.xrTableCell42.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell42.StylePriority.UseBorders = false;
        this.xrTableCell42.StylePriority.UseFont = false;
        this.xrTableCell42.StylePriority.UsePadding = false;
        this.xrTableCell42.StylePriority.UseTextAlignment = false;
        this.xrTableCell42.Text = Aoe.StringLookup.GetString(18252);
        this.xrTableCell42.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell42.Weight = 1D;
        //
        // xrTableRow13
        //
        this.xrTableRow13.Cells.AddRange(new XRTableCell[] { this.xrTableCell44, this.xrTableCell48, this.xrTableCell45, this.xrTableCell43, this.xrTableCell49 });
        this.xrTableRow13.Name = Aoe.StringLookup.GetString(18406);
        this.xrTableRow13.Weight = 0.722749609092266D;
        //
        // xrTableCell44
        //
        this.xrTableCell44.Borders = BorderSide.All;
        this.xrTableCell44.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F);
        this.xrTableCell44.Multiline = true;
        this.xrTableCell44.Name = Aoe.StringLookup.GetString(18431);
        this.xrTableCell44.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell44.StylePriority.UseBorders = false;
        this.xrTableCell44.StylePriority.UseFont = false;
        this.xrTableCell44.StylePriority.UsePadding = false;
        this.xrTableCell44.StylePriority.UseTextAlignment = false;
        this.xrTableCell44.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell44.Weight = 0.19495431415777947D;
        //
        // xrTableCell48
        //
        this.xrTableCell48.Borders = BorderSide.All;
        this.xrTableCell48.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F);
        this.xrTableCell48.Multiline = true;
        this.xrTableCell48.Name = Aoe.StringLookup.GetString(18458);
        this.xrTableCell48.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell48.StylePriority.UseBorders = false;
        this.xrTableCell48.StylePriority.UseFont = false;
        this.xrTableCell48.StylePriority.UsePadding = false;
        this.xrTableCell48.StylePriority.UseTextAlignment = false;
        this.xrTableCell48.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell48.Weight = 0.2152343700167835D;
        //
        // xrTableCell45
        //
        this.xrTableCell45.Borders = BorderSide.All;
        this.xrTableCell45.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F);
        this.xrTableCell45.Multiline = true;
        this.xrTableCell45.Name = Aoe.StringLookup.GetString(18485);
        this.xrTableCell45.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell45.StylePriority.UseBorders = false;
        this.xrTableCell45.StylePriority.UseFont = false;
        this.xrTableCell45.StylePriority.UsePadding = false;
        this.xrTableCell45.StylePriority.UseTextAlignment = false;
        this.xrTableCell45.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell45.Weight = 0.22537430245950268D;
        //
        // xrTableCell43
        //
        this.xrTableCell43.Borders = BorderSide.All;
        this.xrTableCell43.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F);
        this.xrTableCell43.Multiline = true;
        this.xrTableCell43.Name = Aoe.StringLookup.GetString(18512);
        this.xrTableCell43.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell43.StylePriority.UseBorders = false;
        this.xrTableCell43.StylePriority.UseFont = false;
        this.xrTableCell43.StylePriority.UsePadding = false;
        this.xrTableCell43.StylePriority.UseTextAlignment = false;
        this.xrTableCell43.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell43.Weight = 0.19777009525073952D;
        //
        // xrTableCell49
        //
        this.xrTableCell49.Borders = BorderSide.All;
        this.xrTableCell49.Font = new DXFont(Aoe.StringLookup.GetString(5930), 11F);
        this.xrTableCell49.Multiline = true;
        this.xrTableCell49.Name = Aoe.StringLookup.GetString(18539);
        this.xrTableCell49.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell49.StylePriority.UseBorders = false;
        this.xrTableCell49.StylePriority.UseFont = false;
        this.xrTableCell49.StylePriority.UsePadding = false;
        this.xrTableCell49.StylePriority.UseTextAlignment = false;
        this.xrTableCell49.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell49.Weight = 0.1666669181151948D;
        //
        // xrTableRow14
        //
        this.xrTableRow14.Cells.AddRange(new XRTableCell[] { this.xrTableCell46, this.xrTableCell47, this.xrTableCell50, this.xrTableCell51, this.xrTableCell52 });
        this.xrTableRow14.Name = Aoe.StringLookup.GetString(18566);
        this.xrTableRow14.Weight = 0.7227499088266911D;
        //
        // xrTableCell46
        //
        this.xrTableCell46.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Bold);
        this.xrTableCell46.Multiline = true;
        this.xrTableCell46.Name = Aoe.StringLookup.GetString(18591);
        this.xrTableCell46.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell46.StylePriority.UseFont = false;
        this.xrTableCell46.StylePriority.UsePadding = false;
        this.xrTableCell46.StylePriority.UseTextAlignment = false;
        this.xrTableCell46.Text = Aoe.StringLookup.GetString(18618);
        this.xrTableCell46.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell46.Weight = 0.19495431415777947D;
        //
        // xrTableCell47
        //
        this.xrTableCell47.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Bold);
        this.xrTableCell47.Multiline = true;
        this.xrTableCell47.Name = Aoe.StringLookup.GetString(18643);
        this.xrTableCell47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell47.StylePriority.UseFont = false;
        this.xrTableCell47.StylePriority.UsePadding = false;
        this.xrTableCell47.StylePriority.UseTextAlignment = false;
        this.xrTableCell47.Text = Aoe.StringLookup.GetString(18670);
        this.xrTableCell47.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell47.Weight = 0.2152343700167835D;
        //
        // xrTableCell50
        //
        this.xrTableCell50.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Bold);
        this.xrTableCell50.Multiline = true;
        this.xrTableCell50.Name = Aoe.StringLookup.GetString(18699);
        this.xrTableCell50.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell50.StylePriority.UseFont = false;
        this.xrTableCell50.StylePriority.UsePadding = false;
        this.xrTableCell50.StylePriority.UseTextAlignment = false;
        this.xrTableCell50.Text = Aoe.StringLookup.GetString(18726);
        this.xrTableCell50.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell50.Weight = 0.22537430245950268D;
        //
        // xrTableCell51
        //
        this.xrTableCell51.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Bold);
        this.xrTableCell51.Multiline = true;
        this.xrTableCell51.Name = Aoe.StringLookup.GetString(18755);
        this.xrTableCell51.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell51.StylePriority.UseFont = false;
        this.xrTableCell51.StylePriority.UsePadding = false;
        this.xrTableCell51.StylePriority.UseTextAlignment = false;
        this.xrTableCell51.Text = Aoe.StringLookup.GetString(18782);
        this.xrTableCell51.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell51.Weight = 0.19777009525073952D;
        //
        // xrTableCell52
        //
        this.xrTableCell52.Font = new DXFont(Aoe.StringLookup.GetString(5930), 8F, DXFontStyle.Bold);
        this.xrTableCell52.Multiline = true;
        this.xrTableCell52.Name = Aoe.StringLookup.GetString(18807);
        this.xrTableCell52.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        this.xrTableCell52.StylePriority.UseFont = false;
        this.xrTableCell52.StylePriority.UsePadding = false;
        this.xrTableCell52.StylePriority.UseTextAlignment = false;
        this.xrTableCell52.Text = Aoe.StringLookup.GetString(18834);
        this.xrTableCell52.TextAlignment = TextAlignment.MiddleCenter;
        this.xrTableCell52.Weight = 0.1666669181151948D;
        //
        // Address
        //
        this.Address.Description = Aoe.StringLookup.GetString(2347);
        this.Address.Name = Aoe.StringLookup.GetString(2347);
        //
        // Phone
        //
        this.Phone.Description = Aoe.StringLookup.GetString(2362);
        this.Phone.Name = Aoe.StringLookup.GetString(2362);
        //
        // Fax
        //
        this.Fax.Description = Aoe.StringLookup.GetString(2373);
        this.Fax.Name = Aoe.StringLookup.GetString(2373);
        //
        // BlankRequisitionDataSource
        //
        this.BlankRequisitionDataSource.DataSource = typeof(BlankRequisitionLinesViewModel);
        this.BlankRequisitionDataSource.Name = Aoe.StringLookup.GetString(18879);
        //
        // GroupHeader2
        //
        this.GroupHeader2.GroupFields.AddRange(new GroupField[] {
            new GroupField(Aoe.StringLookup.GetString(16297), XRColumnSortOrder.Ascending),
            new GroupField(Aoe.StringLookup.GetString(18932), XRColumnSortOrder.Ascending)});
        this.GroupHeader2.HeightF = 0F;
        this.GroupHeader2.Level = 1;
        this.GroupHeader2.Name = Aoe.StringLookup.GetString(6897);
        //
        // BlankRequisition
        //
        this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.GroupHeader1, this.GroupFooter1, this.GroupHeader2 });
        this.ComponentStorage.AddRange(new IComponent[] { this.BlankRequisitionDataSource });
        this.DataSource = this.BlankRequisitionDataSource;
        this.DrawGrid = false;
        this.Margins = new DXMargins(21F, 29F, 124.838F, 38.40535F);
        this.Parameters.AddRange(new Parameter[] { this.Address, this.Phone, this.Fax });
        this.Version = Aoe.StringLookup.GetString(10363);
        this.BeforePrint += new BeforePrintEventHandler(this.BlankRequisition_BeforePrint);
        ((ISupportInitialize)this.xrTable3).EndInit();
        ((ISupportInitialize)this.xrTable5).EndInit();
        ((ISupportInitialize)this.xrTable4).EndInit();
        ((ISupportInitialize)this.xrTable1).EndInit();
        ((ISupportInitialize)this.xrTable6).EndInit();
        ((ISupportInitialize)this.xrTable7).EndInit();
        ((ISupportInitialize)this.xrRichText1).EndInit();
        ((ISupportInitialize)this.xrTable2).EndInit();
        ((ISupportInitialize)this.BlankRequisitionDataSource).EndInit();
        ((ISupportInitialize)this).EndInit();
    }
}
