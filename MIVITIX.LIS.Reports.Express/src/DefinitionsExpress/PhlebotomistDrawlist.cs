namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The phlebotomy draw list layout (named by PhlebotomyDrawListBuilder and ReportExpressHelper; its designer file is
    /// not in the tree): one line per PhlebotomistViewModel with the phlebotomist and the client, then one line per
    /// requisition to draw.
    /// </summary>
    public class PhlebotomistDrawlist : FieldLinesReport
    {
        public PhlebotomistDrawlist() : base(110, "Employee.Code", "Employee.Name", "Client.Code", "Client.Name")
        {
            AddLines("Items", 110, "Requisition.Code", "Requisition.CollectionDate", "Patient.FullName",
                "Patient.RoomAndBed", "RootTestsDisplay");
        }
    }
}
