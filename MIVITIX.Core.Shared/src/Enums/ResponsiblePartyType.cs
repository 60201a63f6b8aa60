namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of responsible party of a patient.
    /// </summary>
    public enum ResponsiblePartyType
    {
        Attorney,
        Contact,
        ResponsibleParty
    }
}
