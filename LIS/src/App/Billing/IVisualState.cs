/*
 * Extends IGridPresenter2 with five read-only flags: enabled, visible, editable, read-only and
 * selectable.
 */
namespace App.Billing
{
    internal interface IVisualState : IGridPresenter2
    {
        bool IsEnabled { get; }
        bool IsVisible { get; }
        bool IsEditable { get; }
        bool IsReadOnly { get; }
        bool IsSelectable { get; }
    }
}
