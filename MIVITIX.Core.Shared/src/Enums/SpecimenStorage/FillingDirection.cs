namespace MIVITIX.Core.Shared.Enums.SpecimenStorage
{
    /// <summary>
    /// Order in which the slots of a rack are filled.
    /// </summary>
    public enum FillingDirection
    {
    }
}
