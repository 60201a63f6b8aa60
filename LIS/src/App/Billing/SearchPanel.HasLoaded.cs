using System.ComponentModel;
namespace App.Billing;

internal partial class SearchPanel
{
    /// <summary>
    /// Whether the editor using this strip has finished its first load (set by the editor once its
    /// load has run, whether or not details were loaded).
    /// </summary>
    [Browsable(false)]
    public bool HasLoaded { get; set; }
}
