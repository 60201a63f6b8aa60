namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The phlebotomy schedule layout (named by PhlebotomyShedulerBuilder and ReportExpressHelper; its designer file is
    /// not in the tree): one line per PhlebotomistViewModel with the phlebotomist, the client and its requisition count.
    /// </summary>
    public class PhlebotomySchedule : FieldLinesReport
    {
        public PhlebotomySchedule() : base(110, "Employee.Code", "Employee.Name", "Client.Code", "Client.Name",
            "TotalRequisitions")
        {
        }
    }
}
