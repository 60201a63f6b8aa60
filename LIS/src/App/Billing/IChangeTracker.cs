/*
 * A single-method contract for asking an object whether it holds changes.
 */
namespace App.Billing
{
    internal interface IChangeTracker
    {
        bool HasChanges();
    }
}
