namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The standing order log layout (named by StandingOrderLogBuilder and ReportExpressHelper; its designer file is
    /// not in the tree): one line per SOViewModel with the client, patient, tests and schedule.
    /// </summary>
    public class StandingOrderLog : FieldLinesReport
    {
        public StandingOrderLog() : base(75, "Client.Code", "Client.Name", "Patient.Code", "Patient.FullName",
            "TestName", "SchedulerDisplayFrecuency", "SchedulerStartDate", "SchedulerEndDate")
        {
        }
    }
}
