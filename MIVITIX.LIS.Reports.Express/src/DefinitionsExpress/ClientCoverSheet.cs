/*
 * A DevExpress report that prints one cover page per record from an object data source typed as
 * ClientInfoViewModel, sorted ascending by one field. A two-row table fills the detail band, and
 * the top margin holds a logo and two bound labels. The constructor's InitializeComponent must run
 * before SetLogo, which reads the hidden logo-display parameter it registers.
 */
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class ClientCoverSheet : XtraReport, ILogoSettable
    {
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRPictureBox pictureBox1;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private XRTable clientTable;
        private XRTableRow titleRow;
        private XRTableCell titleCell;
        private XRTableRow bodyRow;
        private XRTableCell bodyCell;
        private ObjectDataSource objectDataSource1;
        private Parameter logoDisplayParameter;

        public ClientCoverSheet()
        {
            InitializeComponent();
        }

        public void SetLogo(DXImage image) 
        {
            pictureBox1.Image = (Image)image;

            // A missing parameter or null value gives a null anchor, which falls through to
            // MiddleCenter.
            var anchor = Parameters[ParameterHelper.InnovaLogoDisplay]?.Value?.ToString();
            // "TopLeft" maps to MiddleLeft and "BottomRight" to MiddleRight; any other value
            // centres the logo.
            pictureBox1.ImageAlignment = anchor == "TopLeft"
                ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft
                : anchor == "BottomRight"
                    ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight
                    : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The container owns objectDataSource1, so disposing it also releases the data
                // source.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// PageBreak.AfterBand gives each record its own page.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            detailBand = new DetailBand();
            clientTable = new XRTable();
            titleRow = new XRTableRow();
            titleCell = new XRTableCell();
            bodyRow = new XRTableRow();
            bodyCell = new XRTableCell();
            topMarginBand = new TopMarginBand();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            pictureBox1 = new XRPictureBox();
            parameter1 = new Parameter();
            bottomMarginBand = new BottomMarginBand();
            parameter4 = new Parameter();
            parameter2 = new Parameter();
            parameter3 = new Parameter();
            objectDataSource1 = new ObjectDataSource(components);
            logoDisplayParameter = new Parameter();
            ((ISupportInitialize)clientTable).BeginInit();
            ((ISupportInitialize)objectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            //
            // detailBand
            //
            detailBand.Controls.AddRange(new XRControl[] { clientTable });
            detailBand.HeightF = 404.1667f;
            detailBand.Name = StringLookup.Get(5809);
            detailBand.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            detailBand.PageBreak = PageBreak.AfterBand;
            detailBand.SortFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(19575), XRColumnSortOrder.Ascending) });
            detailBand.TextAlignment = TextAlignment.TopLeft;
            //
            // clientTable
            //
            clientTable.LocationFloat = new PointFloat(54.75005f, 0f);
            clientTable.Name = StringLookup.Get(7650);
            clientTable.Rows.AddRange(new XRTableRow[] { titleRow, bodyRow });
            clientTable.SizeF = new SizeF(356.25f, 303.125f);
            //
            // titleRow
            //
            titleRow.Cells.AddRange(new XRTableCell[] { titleCell });
            titleRow.Name = StringLookup.Get(7667);
            titleRow.Weight = 1d;
            //
            // titleCell
            //
            titleCell.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584)) });
            titleCell.Font = new DXFont(StringLookup.Get(5930), 14f, DXFontStyle.Bold | DXFontStyle.Italic);
            titleCell.Name = StringLookup.Get(7690);
            titleCell.Padding = new PaddingInfo(2, 0, 0, 2, 100f);
            titleCell.StylePriority.UseFont = false;
            titleCell.StylePriority.UsePadding = false;
            titleCell.StylePriority.UseTextAlignment = false;
            titleCell.TextAlignment = TextAlignment.BottomLeft;
            titleCell.Weight = 1d;
            //
            // bodyRow
            //
            bodyRow.Cells.AddRange(new XRTableCell[] { bodyCell });
            bodyRow.Name = StringLookup.Get(7891);
            bodyRow.Weight = 1d;
            //
            // bodyCell
            //
            bodyCell.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Italic);
            bodyCell.Multiline = true;
            bodyCell.Name = StringLookup.Get(7724);
            bodyCell.Padding = new PaddingInfo(2, 0, 2, 0, 100f);
            bodyCell.StylePriority.UseFont = false;
            bodyCell.StylePriority.UsePadding = false;
            bodyCell.Text = StringLookup.Get(19597);
            bodyCell.Weight = 1d;
            //
            // topMarginBand
            //
            topMarginBand.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, pictureBox1 });
            topMarginBand.HeightF = 181.9583f;
            topMarginBand.Name = StringLookup.Get(5822);
            topMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            topMarginBand.TextAlignment = TextAlignment.TopLeft;
            //
            // xrLabel1
            //
            xrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            xrLabel1.Font = new DXFont(StringLookup.Get(5930), 7f, DXFontStyle.Bold | DXFontStyle.Italic);
            xrLabel1.ForeColor = Color.SteelBlue;
            xrLabel1.LocationFloat = new PointFloat(3.999996f, 113.7917f);
            xrLabel1.Name = StringLookup.Get(5941);
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel1.SizeF = new SizeF(347.3056f, 13.54166f);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = StringLookup.Get(5960);
            xrLabel1.TextAlignment = TextAlignment.TopCenter;
            //
            // xrLabel2
            //
            xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))
            });
            xrLabel2.Font = new DXFont(StringLookup.Get(5930), 7f, DXFontStyle.Bold | DXFontStyle.Italic);
            xrLabel2.ForeColor = Color.SteelBlue;
            xrLabel2.LocationFloat = new PointFloat(3.999996f, 98.58331f);
            xrLabel2.Name = StringLookup.Get(6107);
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel2.SizeF = new SizeF(347.3056f, 15.20834f);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseForeColor = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = TextAlignment.TopCenter;
            //
            // pictureBox1
            //
            pictureBox1.Borders = BorderSide.None;
            pictureBox1.LocationFloat = new PointFloat(0f, 48.54167f);
            pictureBox1.Name = StringLookup.Get(6126);
            pictureBox1.SizeF = new SizeF(370.0556f, 50f);
            pictureBox1.Sizing = ImageSizeMode.Squeeze;
            pictureBox1.StylePriority.UseBorders = false;
            //
            // parameter1
            //
            parameter1.Description = StringLookup.Get(2347);
            parameter1.Name = StringLookup.Get(2347);
            //
            // bottomMarginBand
            //
            bottomMarginBand.HeightF = 56.20832f;
            bottomMarginBand.Name = StringLookup.Get(6380);
            bottomMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            bottomMarginBand.TextAlignment = TextAlignment.TopLeft;
            //
            // parameter4
            //
            parameter4.Description = StringLookup.Get(2380);
            parameter4.Name = StringLookup.Get(2380);
            //
            // parameter2
            //
            parameter2.Description = StringLookup.Get(2373);
            parameter2.Name = StringLookup.Get(2373);
            //
            // parameter3
            //
            parameter3.Description = StringLookup.Get(2362);
            parameter3.Name = StringLookup.Get(2362);
            //
            // objectDataSource1
            //
            objectDataSource1.DataSource = typeof(ClientInfoViewModel);
            objectDataSource1.Name = StringLookup.Get(10978);
            //
            // logoDisplayParameter
            //
            logoDisplayParameter.Description = StringLookup.Get(12954);
            logoDisplayParameter.Name = ParameterHelper.InnovaLogoDisplay;
            logoDisplayParameter.ValueInfo = StringLookup.Get(2899);
            logoDisplayParameter.Visible = false;
            //
            // ClientCoverSheet
            //
            Bands.AddRange(new Band[] { detailBand, topMarginBand, bottomMarginBand });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Margins = new DXMargins(27f, 26f, 182f, 56f);
            Parameters.AddRange(new Parameter[] { parameter1, parameter2, parameter3, parameter4, logoDisplayParameter });
            SnapGridSize = 6f;
            Version = StringLookup.Get(14244);
            ((ISupportInitialize)clientTable).EndInit();
            ((ISupportInitialize)objectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
