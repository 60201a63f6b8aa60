namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Change entry for a patient audit; all behaviour comes from the base class.
    /// </summary>
    public class PatientChangeEntryDTO : ChangeEntryBaseDTO
    {
    }
}
