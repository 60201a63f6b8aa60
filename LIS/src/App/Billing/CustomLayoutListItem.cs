using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

/// <summary>
/// List entry for a custom layout, showing only its name and description.
/// </summary>
internal class CustomLayoutListItem : LISDTO
{
    private string _Name;
    private string _Description;

    #region Public Properties

    /// <summary>
    /// Gets or sets the Name property.
    /// </summary>
    /// <value>
    /// The Name property gets/sets the value of the string field, _Name.
    /// </value>
    public string Name
    {
        get => _Name;
        set => _Name = value;
    }

    /// <summary>
    /// Gets or sets the Description property.
    /// </summary>
    /// <value>
    /// The Description property gets/sets the value of the string field, _Description.
    /// </value>
    public string Description
    {
        get => _Description;
        set => _Description = value;
    }

    #endregion Public Properties

    /// <summary>
    /// Returns an empty string rather than null when Name is unset, so the list text is never null.
    /// </summary>
    public override string ToString()
    {
        return Name ?? "";
    }
}
