/*
 * Scopes for label print preferences, numbered 0 to 11 in the order listed with no gaps.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Order is 0, the default.
    /// </summary>
    public enum LabelPrintPreferenceScope
    {
        Order   = 0,
        Requisition = 1,
        Patient = 2,
        Toxicology = 3,
        Default = 4,
        Factory = 5,
        Fixed = 6,
        OrderDetails = 7,
        Print = 8,
        REQUISICION = 9,
        Session = 10,
        User = 11
    }
}
