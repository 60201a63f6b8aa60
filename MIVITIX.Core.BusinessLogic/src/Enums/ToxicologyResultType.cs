
namespace MIVITIX.Core.BusinessLogic.Enums
{
    /// <summary>
    /// Medication group of a toxicology by-test row; the order matters, since callers compare
    /// with greater-than against PatMdz.
    /// </summary>
    public enum ToxicologyResultType
    {
        Default,
        PatMdz,
        DrzMdz,
        AddMdz
    }
}
