// Stand-in for DevExpress.XtraEditors.Mask (DevExpress not served): the kind of input mask an editor takes, and its
// settings. TextEdit applies Simple masks through a MaskedTextBox-like check and Numeric/DateTime masks as formats.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
