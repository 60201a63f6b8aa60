/*
 * Builds a blank report with top margin, bottom margin and detail bands, and puts a borderless
 * logo box in the top margin at the same position and size that ReportLayoutHelper.DecorateReport
 * uses for its logo.
 */
using Aoe;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Base
{
    public class XtraReportBase : XtraReport
    {
        private IContainer components = null;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;
        private DetailBand detailBand1;
        private XRPictureBox logoPictureBox;

        public XtraReportBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The bands and controls are set up between BeginInit and EndInit, so the report applies
        /// all of these settings as one batched initialization.
        /// </summary>
        private void InitializeComponent()
        {
            this.topMarginBand1 = new TopMarginBand();
            this.bottomMarginBand1 = new BottomMarginBand();
            this.detailBand1 = new DetailBand();
            this.logoPictureBox = new XRPictureBox();
            ((ISupportInitialize)(this)).BeginInit();
            // topMarginBand1
            this.topMarginBand1.Controls.AddRange(new XRControl[] {
            this.logoPictureBox});
            this.topMarginBand1.Name = StringLookup.c1beb605988bdf374c10e177a7f260637(5822);
            // bottomMarginBand1
            this.bottomMarginBand1.Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6380);
            // detailBand1
            this.detailBand1.Name = StringLookup.c1beb605988bdf374c10e177a7f260637(5809);
            // logo
            this.logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPictureBox.LocationFloat = new PointFloat(1.039521f, 40.20834f);
            this.logoPictureBox.Name = StringLookup.c1beb605988bdf374c10e177a7f260637(6126);
            this.logoPictureBox.SizeF = new SizeF(370.0556f, 50f);
            this.logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPictureBox.StylePriority.UseBorders = false;

            this.Bands.AddRange(new Band[] {
            this.topMarginBand1,
            this.bottomMarginBand1,
            this.detailBand1});
            this.Font = new DXFont(StringLookup.c1beb605988bdf374c10e177a7f260637(5930), 9.75F);
            this.Version = StringLookup.c1beb605988bdf374c10e177a7f260637(14244);
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
