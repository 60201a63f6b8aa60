/*
 * Empty Address subtype marking an address the validation service reported as not found.
 */
namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class AddressNotFound : Address
    {
    }
}
