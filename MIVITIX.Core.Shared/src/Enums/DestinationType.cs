/*
 * Delivery destinations. EMail and FAX are aliases of Email (0) and Fax (1), so each pair compares
 * equal, and converting back to text may give either name.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum DestinationType
    {
        Email = 0,
        Fax = 1,
        None = 2,
        All = 3,
        EMail = Email,
        EmailAddress = 5,
        External = 6,
        FAX = Fax,
        ForPrint = 8,
        Printer = 9
    }
}
