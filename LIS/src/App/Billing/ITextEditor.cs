/*
 * Exposes a single read-write Text string for objects that hold editable text.
 */
namespace App.Billing
{
    internal interface ITextEditor
    {
        string Text { get; set; }
    }
}
