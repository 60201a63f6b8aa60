using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class InvoicePerDiem
    {
        /// <summary>The layout's designer code is not in the tree: the logo on top, one line per InvoicePerDiemDTO with the
        /// invoice and client, then one line per billed item.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            xrLogo = new XRPictureBox { Name = "xrLogo" };
            TopMargin = new TopMarginBand { Name = "TopMargin" };
            TopMargin.Controls.Add(xrLogo);
            Detail = FieldLines.Line("Detail", 80, "InvoiceCode", "BilledDate", "ClientCode", "ClientName", "ClientAddress",
                "ClientAddressLineTwo", "InvoiceAmount", "Balance", "Comment");
            var items = FieldLines.Lines("BilledItems", 90, "PatientFullName", "PatientBirthDateFormatted", "CptCode", "Name",
                "UnitCount", "SinglePrice", "Price");
            BottomMargin = new BottomMarginBand { Name = "BottomMargin" };
            Bands.AddRange(new Band[] { TopMargin, Detail, items, BottomMargin });
            Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter { Name = "CustomerLogoType", Visible = false });
        }
    }
}
