/*
 * Exposes two independent settable integer positions, Index and SourceIndex.
 */
namespace App.Billing
{
    internal interface IPositioned
    {
        int Index { get; set; }
        int SourceIndex { get; set; }
    }
}
