/*
 * A DevExpress sub-report that prints one line per record of BilledPerDiemItemDTO, bound through
 * ObjectDataSource1 and sorted by two fields, with a bold group footer whose right label shows a
 * per-group summary. The constructor builds the whole layout in InitializeComponent. While
 * printing, DetailBand1_BeforePrint checks each row's invoice number and shows or hides both the
 * detail band and the footer.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    /// <summary>
    /// Класс SubPerdiemItem.
    /// Реализует логику обработки данных для вывода их в форме печатного отчета.
    /// </summary>
    /// <see cref="DevExpress.XtraReports.UI.XtraReport" />
    public class SubPerdiemItem : XtraReport
    {
        /// <summary>
        /// Owns ObjectDataSource1, which is created with this container, so that Dispose releases
        /// it.
        /// </summary>
        private IContainer components;
        private TopMarginBand TopMarginBand1;
        private BottomMarginBand BottomMarginBand1;
        private DetailBand DetailBand1;
        private Parameter Parameter1;
        private ObjectDataSource ObjectDataSource1;
        private XRLabel XrLabel1;
        private Parameter Parameter2;
        private Parameter Parameter3;
        private GroupFooterBand GroupFooterBand1;
        private XRLabel XrLabel6;
        private XRLabel XrLabel7;
        private XRLabel XrLabel2;
        private XRLabel XrLabel3;
        private XRLabel XrLabel4;
        private XRLabel XrLabel5;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubPerdiemItem"/> class.
        /// </summary>
        public SubPerdiemItem() => InitializeComponent();

        /// <summary>
        /// Событие <see cref="DetailBand1_BeforePrint" /> обеспечивает доступ к методам на стадии подготовки данных отчета.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void DetailBand1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // nameof gives only the member name InvoiceNo, so the row is looked up by that column
            // name.
            var invoceFlag = GetCurrentColumnValue<string>($"{nameof(MIVITIX.Core.DataTransferObjects.Billing.BillingDTO.InvoiceNo)}");

            // Rows that carry an invoice number show both bands and print normally.
            if (!string.IsNullOrEmpty(invoceFlag))
            {
                DetailBand1.Visible = true;
                GroupFooterBand1.Visible = true;
                return;
            }

            // With a null or empty invoice number, both bands are hidden, and the footer keeps the
            // visibility set by the most recent detail row.
            DetailBand1.Visible = false;
            GroupFooterBand1.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setup runs between BeginInit and EndInit so the property changes take effect as one
        /// batch; XrLabel7's summary is Running = Group, so it restarts for each group.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var summary1 = new XRSummary();
            TopMarginBand1 = new TopMarginBand();
            BottomMarginBand1 = new BottomMarginBand();
            DetailBand1 = new DetailBand();
            XrLabel5 = new XRLabel();
            XrLabel4 = new XRLabel();
            XrLabel3 = new XRLabel();
            XrLabel2 = new XRLabel();
            XrLabel1 = new XRLabel();
            Parameter1 = new Parameter();
            Parameter2 = new Parameter();
            Parameter3 = new Parameter();
            GroupFooterBand1 = new GroupFooterBand();
            XrLabel6 = new XRLabel();
            XrLabel7 = new XRLabel();
            ObjectDataSource1 = new ObjectDataSource(components);
            ((ISupportInitialize)ObjectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();

            TopMarginBand1.Name = Aoe.StringLookup.Get(5822);

            BottomMarginBand1.HeightF = 101.1667f;
            BottomMarginBand1.Name = Aoe.StringLookup.Get(6380);

            DetailBand1.Controls.AddRange(new XRControl[] { XrLabel5, XrLabel4, XrLabel3, XrLabel2, XrLabel1 });
            DetailBand1.HeightF = 25.83333f;
            DetailBand1.Name = Aoe.StringLookup.Get(5809);
            DetailBand1.SortFields.AddRange(new GroupField[]
            {
                new GroupField(Aoe.StringLookup.Get(27432), XRColumnSortOrder.Ascending),
                new GroupField(Aoe.StringLookup.Get(21889), XRColumnSortOrder.Ascending)
            });
            DetailBand1.BeforePrint += new BeforePrintEventHandler(DetailBand1_BeforePrint);

            XrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(20161))
            });
            XrLabel5.Font = new DXFont(Aoe.StringLookup.Get(5930), 9f);
            XrLabel5.LocationFloat = new PointFloat(694.77f, 0f);
            XrLabel5.Multiline = true;
            XrLabel5.Name = Aoe.StringLookup.Get(7016);
            XrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel5.SizeF = new SizeF(99.01f, 25f);
            XrLabel5.StylePriority.UseFont = false;
            XrLabel5.StylePriority.UseTextAlignment = false;
            XrLabel5.Text = Aoe.StringLookup.Get(7016);
            XrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            XrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(20115))
            });
            XrLabel4.Font = new DXFont(Aoe.StringLookup.Get(5930), 9f);
            XrLabel4.LocationFloat = new PointFloat(614.26f, 0f);
            XrLabel4.Multiline = true;
            XrLabel4.Name = Aoe.StringLookup.Get(7384);
            XrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel4.SizeF = new SizeF(80.49994f, 25f);
            XrLabel4.StylePriority.UseFont = false;
            XrLabel4.StylePriority.UseTextAlignment = false;
            XrLabel4.Text = Aoe.StringLookup.Get(7384);
            XrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            XrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(20092))
            });
            XrLabel3.Font = new DXFont(Aoe.StringLookup.Get(5930), 9f);
            XrLabel3.LocationFloat = new PointFloat(549.18f, 0f);
            XrLabel3.Multiline = true;
            XrLabel3.Name = Aoe.StringLookup.Get(6822);
            XrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel3.SizeF = new SizeF(65.08f, 25f);
            XrLabel3.StylePriority.UseFont = false;
            XrLabel3.StylePriority.UseTextAlignment = false;
            XrLabel3.Text = Aoe.StringLookup.Get(6822);
            XrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            XrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(19584))
            });
            XrLabel2.Font = new DXFont(Aoe.StringLookup.Get(5930), 9f);
            XrLabel2.LocationFloat = new PointFloat(341.57f, 0f);
            XrLabel2.Multiline = true;
            XrLabel2.Name = Aoe.StringLookup.Get(6778);
            XrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel2.SizeF = new SizeF(207.61f, 25f);
            XrLabel2.StylePriority.UseFont = false;
            XrLabel2.StylePriority.UseTextAlignment = false;
            XrLabel2.Text = Aoe.StringLookup.Get(6778);
            XrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            XrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(10888))
            });
            XrLabel1.Font = new DXFont(Aoe.StringLookup.Get(5930), 9f, DXFontStyle.Bold);
            XrLabel1.LocationFloat = new PointFloat(113.86f, 0f);
            XrLabel1.Name = Aoe.StringLookup.Get(52669);
            XrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel1.ProcessDuplicatesMode = ProcessDuplicatesMode.Merge;
            XrLabel1.SizeF = new SizeF(143.43f, 25f);
            XrLabel1.StylePriority.UseFont = false;
            XrLabel1.StylePriority.UseTextAlignment = false;
            XrLabel1.Text = Aoe.StringLookup.Get(7338);
            XrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            XrLabel1.WordWrap = false;

            Parameter1.Description = Aoe.StringLookup.Get(10458);
            Parameter1.Name = Aoe.StringLookup.Get(10458);
            Parameter1.Type = typeof(int);
            Parameter1.ValueInfo = Aoe.StringLookup.Get(66641);
            Parameter1.Visible = false;

            Parameter2.Description = Aoe.StringLookup.Get(22933);
            Parameter2.Name = Aoe.StringLookup.Get(22933);
            Parameter2.Type = typeof(int);
            Parameter2.ValueInfo = Aoe.StringLookup.Get(66641);
            Parameter2.Visible = false;

            Parameter3.Description = Aoe.StringLookup.Get(21889);
            Parameter3.Name = Aoe.StringLookup.Get(21889);
            Parameter3.Type = typeof(int);
            Parameter3.ValueInfo = Aoe.StringLookup.Get(66641);
            Parameter3.Visible = false;

            GroupFooterBand1.Controls.AddRange(new XRControl[] { XrLabel6, XrLabel7 });
            GroupFooterBand1.HeightF = 23f;
            GroupFooterBand1.Name = Aoe.StringLookup.Get(11013);

            XrLabel6.AutoWidth = true;
            XrLabel6.Font = new DXFont(Aoe.StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
            XrLabel6.LocationFloat = new PointFloat(341.57f, 0f);
            XrLabel6.Multiline = true;
            XrLabel6.Name = Aoe.StringLookup.Get(6710);
            XrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel6.SizeF = new SizeF(401.1f, 23f);
            XrLabel6.StylePriority.UseFont = false;
            XrLabel6.StylePriority.UseTextAlignment = false;
            XrLabel6.Text = Aoe.StringLookup.Get(82496);
            XrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            XrLabel7.AutoWidth = true;
            XrLabel7.ExpressionBindings.AddRange(new ExpressionBinding[]
            {
                new ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(31733))
            });
            XrLabel7.Font = new DXFont(Aoe.StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
            XrLabel7.LocationFloat = new PointFloat(742.68f, 0f);
            XrLabel7.Name = Aoe.StringLookup.Get(13379);
            XrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            XrLabel7.SizeF = new SizeF(54.32428f, 23f);
            XrLabel7.StylePriority.UseFont = false;
            XrLabel7.StylePriority.UseTextAlignment = false;
            summary1.Running = SummaryRunning.Group;
            XrLabel7.Summary = summary1;
            XrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            XrLabel7.TextFormatString = Aoe.StringLookup.Get(32162);
            XrLabel7.WordWrap = false;

            ObjectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.BilledPerDiemItemDTO);
            ObjectDataSource1.Name = Aoe.StringLookup.Get(82573);

            Bands.AddRange(new Band[] { TopMarginBand1, BottomMarginBand1, DetailBand1, GroupFooterBand1 });
            ComponentStorage.AddRange(new IComponent[] { ObjectDataSource1 });
            DataSource = ObjectDataSource1;
            FilterString = Aoe.StringLookup.Get(82616);
            Font = new DXFont(Aoe.StringLookup.Get(5930), 9.75f);
            Margins = new DXMargins(21f, 25f, 100f, 101f);
            Parameters.AddRange(new Parameter[] { Parameter1, Parameter2, Parameter3 });
            Version = Aoe.StringLookup.Get(14244);
            ((ISupportInitialize)ObjectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
