namespace MIVITIX.Core.Shared.Enums.Pathology
{
    /// <summary>
    /// Argument placeholders of a diagnostic report type.
    /// </summary>
    public enum DiagnosticReportTypeArgument
    {
        Current,
        Day,
        HospitalDepartment,
        Hour,
        Minute,
        Month,
        OrderDate,
        OrderNumber,
        OrderStatus,
        OrderTime,
        PatientAddress,
        PatientDateBirth,
        PatientFirstName,
        PatientPinfl,
        PatientSurName,
        Second,
        Year
    }
}
