namespace App.Billing;

/// <summary>
/// Representation of destination selected.
/// </summary>
internal class LabelItem
{
    /// <summary>
    /// Empty constructor.
    /// </summary>
    public LabelItem()
    {
    }

    /// <summary>
    /// Name of the destination.
    /// </summary>
    public string Name { get; set; }
}
