namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The requisition log layout (named by RequisitionLogByReqBuilder and ReportExpressHelper; its designer file is
    /// not in the tree): one line per OrderLogViewModel with the order, client, patient, tests and status.
    /// </summary>
    public class RequisitionLog : FieldLinesReport
    {
        public RequisitionLog() : base(55, "CodeValue", "OrderDate", "CollectionDate", "ClientCode", "ClientName",
            "PatientCode", "PatientFullName", "PatientDob", "PatientRoomAndBed", "UnitName", "RootTestsDisplay",
            "StatusValue")
        {
            Landscape = true;
        }
    }
}
