using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The phlebotomy draw list layout (named by PhlebotomyDrawListBuilder and ReportExpressHelper; its designer file is
    /// not in the tree): one line per PhlebotomistViewModel with the phlebotomist and the client, then one line per
    /// requisition to draw.
    /// </summary>
    public class PhlebotomistDrawlist : XtraReport
    {
        public PhlebotomistDrawlist()
        {
            var items = new DetailReportBand { Name = "DetailReport", DataMember = "Items" };
            items.Bands.Add(FieldLines.Line("ItemLine", 110, "Requisition.Code", "Requisition.CollectionDate", "Patient.FullName",
                "Patient.RoomAndBed", "RootTestsDisplay"));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 110, "Employee.Code", "Employee.Name", "Client.Code", "Client.Name"),
                items,
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
