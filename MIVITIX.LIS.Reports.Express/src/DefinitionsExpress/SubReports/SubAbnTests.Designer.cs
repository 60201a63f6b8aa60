using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    public class SubAbnTests : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SubAbnTests()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubAbnTests));
            this.TopMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.DetailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.TableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.TableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.Details = new DevExpress.XtraReports.UI.XRTableCell();
            this.Test = new DevExpress.XtraReports.UI.XRRichText();
            this.AbnTestCountryName1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.abnTestDTO1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.FontSizeVariable = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Test)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abnTestDTO1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMarginBand1
            // 
            this.TopMarginBand1.Name = "TopMarginBand1";
            // 
            // BottomMarginBand1
            // 
            this.BottomMarginBand1.Name = "BottomMarginBand1";
            // 
            // DetailBand1
            // 
            this.DetailBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.DetailBand1.HeightF = 25F;
            this.DetailBand1.Name = "DetailBand1";
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.TableRow1});
            this.xrTable1.SizeF = new System.Drawing.SizeF(766.0001F, 25F);
            this.xrTable1.StylePriority.UseBorders = false;
            // 
            // TableRow1
            // 
            this.TableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.TableCell1,
            this.Details,
            this.AbnTestCountryName1});
            this.TableRow1.Name = "TableRow1";
            this.TableRow1.Weight = 1D;
            // 
            // TableCell1
            // 
            this.TableCell1.BackColor = System.Drawing.Color.Transparent;
            this.TableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.TableCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Table.[TestName]")});
            this.TableCell1.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.TableCell1.Multiline = true;
            this.TableCell1.Name = "TableCell1";
            this.TableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.TableCell1.StylePriority.UseBackColor = false;
            this.TableCell1.StylePriority.UseBorders = false;
            this.TableCell1.StylePriority.UseFont = false;
            this.TableCell1.StylePriority.UseTextAlignment = false;
            this.TableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.TableCell1.Weight = 1.0234740480586368D;
            // 
            // Details
            // 
            this.Details.BackColor = System.Drawing.Color.Transparent;
            this.Details.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Details.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Test});
            this.Details.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.Details.Multiline = true;
            this.Details.Name = "Details";
            this.Details.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Details.StylePriority.UseBackColor = false;
            this.Details.StylePriority.UseBorders = false;
            this.Details.StylePriority.UseFont = false;
            this.Details.StylePriority.UseTextAlignment = false;
            this.Details.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.Details.Weight = 0.99994590902280555D;
            // 
            // Test
            // 
            this.Test.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Test.CanShrink = true;
            this.Test.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[FontSizeVariable]==\"\" ? \"Round (1) value is: [measured]\" : \"<size=[FontSizeVariabl" +
                    "e]>Round (1) value is: [measured]</size>\"")});
            this.Test.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.Test.LocationFloat = new DevExpress.Utils.PointFloat(2F, 2F);
            this.Test.Name = "Test";
            this.Test.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.Test.SerializableRtfString = resources.GetString("Test.SerializableRtfString");
            this.Test.SizeF = new System.Drawing.SizeF(250F, 23F);
            this.Test.StylePriority.UseBorders = false;
            // 
            // AbnTestCountryName1
            // 
            this.AbnTestCountryName1.BackColor = System.Drawing.Color.Transparent;
            this.AbnTestCountryName1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.AbnTestCountryName1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Table.[Country]")});
            this.AbnTestCountryName1.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.AbnTestCountryName1.Multiline = true;
            this.AbnTestCountryName1.Name = "AbnTestCountryName1";
            this.AbnTestCountryName1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.AbnTestCountryName1.StylePriority.UseBackColor = false;
            this.AbnTestCountryName1.StylePriority.UseBorders = false;
            this.AbnTestCountryName1.StylePriority.UseFont = false;
            this.AbnTestCountryName1.StylePriority.UseTextAlignment = false;
            this.AbnTestCountryName1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.AbnTestCountryName1.Weight = 0.98033936583355403D;
            // 
            // abnTestDTO1
            // 
            this.abnTestDTO1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN.AbnTestDTO);
            this.abnTestDTO1.Name = "abnTestDTO1";
            // 
            // FontSizeVariable
            // 
            this.FontSizeVariable.Description = "FontSizeVariable";
            this.FontSizeVariable.Name = "FontSizeVariable";
            this.FontSizeVariable.Type = typeof(int);
            this.FontSizeVariable.ValueInfo = "";
            this.FontSizeVariable.Visible = false;
            // 
            // SubAbnTests
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMarginBand1,
            this.BottomMarginBand1,
            this.DetailBand1});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.abnTestDTO1});
            this.DataSource = this.abnTestDTO1;
            this.FilterString = "StaticWhereString = \'p.[ID] = 1\'";
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.Margins = new DevExpress.Drawing.DXMargins(21F, 59F, 100F, 100F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.FontSizeVariable});
            this.Version = "12.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Test)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abnTestDTO1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMarginBand1;
        private DevExpress.XtraReports.UI.DetailBand DetailBand1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow TableRow1;
        private DevExpress.XtraReports.UI.XRTableCell TableCell1;
        private DevExpress.XtraReports.UI.XRTableCell Details;
        private DevExpress.XtraReports.UI.XRRichText Test;
        private DevExpress.XtraReports.UI.XRTableCell AbnTestCountryName1;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource abnTestDTO1;
        private DevExpress.XtraReports.Parameters.Parameter FontSizeVariable;
    }
}
