/*
 * Exposes a read-only integer Id for objects that are identified by number.
 */
namespace App.Billing
{
    internal interface IIdentifiable
    {
        int Id { get; }
    }
}
