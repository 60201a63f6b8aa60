namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    /// <summary>
    /// A clinical range row of the volume report, whatever the result type of its test: the
    /// formatted columns the report's pivot grid shows.
    /// </summary>
    public interface IClinicalRangeResult
    {
        string TestCode { get; }
        string TestTypeFormatted { get; }
        string ResultTypeFormatted { get; }
        string MeasuringUnitName { get; }
        string ClinicalRange { get; }
        string GenderFormmatted { get; }
        string CutOffFormatted { get; }
        int Amount { get; }
    }
}
