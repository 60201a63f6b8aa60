/*
 * Document storage back ends numbered 0 to 9, with None at 0, which is also the default value.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum DocumentServiceProvider
    {
        None = 0,
        SharedFolder = 1,
        GoogleFilestream = 2,
        DataBase = 3,
        File = 4,
        Google = 5,
        GoogleDrive = 6,
        Googlestream = 7,
        OnPremiseServer = 8,
        Unknown = 9
    }
}
