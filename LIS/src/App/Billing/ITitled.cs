/*
 * Pairs a read-write Title string with a parameterless Refresh call.
 */
namespace App.Billing
{
    internal interface ITitled
    {
        string Title { get; set; }
        void Refresh();
    }
}
