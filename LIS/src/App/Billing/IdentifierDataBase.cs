/*
 * Empty abstract base shared by every identifier-list data class here.
 */
namespace App.Billing
{
    internal abstract class IdentifierDataBase
    {
    }
}
