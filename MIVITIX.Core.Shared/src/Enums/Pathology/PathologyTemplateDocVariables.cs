namespace MIVITIX.Core.Shared.Enums.Pathology
{
    /// <summary>
    /// Document variables of a pathology report template.
    /// </summary>
    public enum PathologyTemplateDocVariables
    {
        AdditionalFees,
        ClientName,
        CollectionDate,
        CollectionSites,
        Date,
        Diagnoses,
        LifeStages,
        Medications,
        Notes,
        NowDate,
        OrderDate,
        OrderDateTime,
        PatientDOB,
        ReceiveDate,
        ReceivedDate,
        ReportComments,
        ReportDate,
        Specimens,
        Summary
    }
}
