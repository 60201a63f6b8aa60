// Stand-in for DevExpress.XtraEditors.Mask (DevExpress not served): the kind of input mask an editor takes, and its
// settings. TextEdit applies Simple masks through a MaskedTextBox-like check and Numeric/DateTime masks as formats.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties : DevExpress.Data.Mask.Internal.MaskSettings<MaskType>
    {
        /// <summary>Takes a designer's named setting: the mask manager's type gives the mask kind; "mask"/"EditMask"
        /// the mask; "MaskType" the kind by name. Other names change nothing here.</summary>
        public override void Set(string name, object value)
        {
            if (string.Equals(name, "MaskManagerType", System.StringComparison.OrdinalIgnoreCase))
                MaskType = Equals(value, typeof(DevExpress.Data.Mask.NumericMaskManager)) ? MaskType.Numeric
                    : Equals(value, typeof(DevExpress.Data.Mask.RegularMaskManager)) ? MaskType.Regular : MaskType;
            else if (string.Equals(name, "mask", System.StringComparison.OrdinalIgnoreCase) || string.Equals(name, "EditMask", System.StringComparison.OrdinalIgnoreCase))
                EditMask = System.Convert.ToString(value) ?? string.Empty;
            else if (string.Equals(name, "MaskType", System.StringComparison.OrdinalIgnoreCase) && System.Enum.TryParse(System.Convert.ToString(value), out MaskType kind))
                MaskType = kind;
        }

        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
    }
}
