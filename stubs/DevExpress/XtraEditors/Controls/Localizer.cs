// Stand-in for DevExpress.XtraEditors.Controls.Localizer (DevExpress not served): the editors' own texts (message
// box buttons), in English.
namespace DevExpress.XtraEditors.Controls
{
    public enum StringId { XtraMessageBoxCancelButtonText }

    /// <summary>The editors' own texts; Localizer.Active is the one in use.</summary>
    public class Localizer : DevExpress.Utils.Localization.XtraLocalizer<StringId>
    {
        public override string GetLocalizedString(StringId id) => id == StringId.XtraMessageBoxCancelButtonText ? "Cancel" : id.ToString();
    }
}
