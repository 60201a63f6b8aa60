namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Clinical information sent with a reference lab order.
    /// </summary>
    public enum ClinicalInfo
    {
        None,
        ShowNotSend,
        Unknown,
        Unspecified
    }
}
