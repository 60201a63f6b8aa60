namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Code of a reference lab requisition type.
    /// </summary>
    public enum RequisitionTypeCode
    {
        A,
        AO,
        CD,
        CV,
        I,
        INF,
        IO,
        O,
        P,
        R,
        RO
    }
}
