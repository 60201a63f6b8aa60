// Stand-in for DevExpress.Data.Mask (DevExpress not served): the mask managers that designer lines name by type, and
// the settings an editor's mask takes through Set(name, value).
namespace DevExpress.Data.Mask
{
    /// <summary>Names numeric masks (MaskManagerType).</summary>
    public class NumericMaskManager { }

    /// <summary>Names regular-expression-like masks (MaskManagerType).</summary>
    public class RegularMaskManager { }
}

namespace DevExpress.Data.Mask.Internal
{
    /// <summary>Mask settings by name; the editor's MaskProperties turn the names it knows into its own settings.</summary>
    public abstract class MaskSettings<TMaskType>
    {
        public abstract void Set(string name, object value);
    }
}
