namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The test volume layout (named by TestVolumeReportBuilder; its designer file is not in the tree): one line per
    /// TestVolumeClientDTO with the client and its total.
    /// </summary>
    public class TestVolume : FieldLinesReport
    {
        public TestVolume() : base(180, "Client.Code", "Client.Name", "TotalByClient")
        {
        }
    }
}
