/*
 * Release view of a microbiology alphanumeric result: reference range, unit, clinical range
 * comment, result scale and the valid run to release.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas
{
    public class ResultReleaseMicrobiologyAlphaDTO : ResultReleaseDTO
    {
        public string ReferenceRange { get; set; }
        public string MeasuringUnit { get; set; }
        public string ClinicalRangeComment { get; set; }
        public int ResultScale { get; set; }
        public TestRunDTO ValidRun { get; set; }
    }
}
