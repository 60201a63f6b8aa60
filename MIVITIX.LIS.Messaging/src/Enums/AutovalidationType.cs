/*
 * Autovalidation kinds with explicit values starting at zero, so Standard is the default.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum AutovalidationType
    {
        Standard = 0,
        Microbiology = 1,
        Toxicology = 2
    }
}
