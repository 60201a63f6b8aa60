// Stand-in for DevExpress.Utils.Localization (DevExpress not served): the active localizer of a kind of text ids
// (grid texts, editor texts), which gives the English text of each id.
using System;
using System.Linq;

namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T>
    {
        private static XtraLocalizer<T> active;

        /// <summary>The localizer in use; by default the stand-in's own localizer for these ids.</summary>
        public static XtraLocalizer<T> Active
        {
            get => active ?? (active = (XtraLocalizer<T>)Activator.CreateInstance(typeof(XtraLocalizer<T>).Assembly.GetTypes()
                .First(t => !t.IsAbstract && typeof(XtraLocalizer<T>).IsAssignableFrom(t))));
            set => active = value;
        }

        public abstract string GetLocalizedString(T id);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId { XtraMessageBoxOkButtonText, XtraMessageBoxCancelButtonText, XtraMessageBoxYesButtonText, XtraMessageBoxNoButtonText }

    /// <summary>The editors' own texts.</summary>
    public class Localizer : DevExpress.Utils.Localization.XtraLocalizer<StringId>
    {
        public new static DevExpress.Utils.Localization.XtraLocalizer<StringId> Active { get => DevExpress.Utils.Localization.XtraLocalizer<StringId>.Active; set => DevExpress.Utils.Localization.XtraLocalizer<StringId>.Active = value; }

        public override string GetLocalizedString(StringId id) =>
            id == StringId.XtraMessageBoxCancelButtonText ? "Cancel" : id == StringId.XtraMessageBoxYesButtonText ? "Yes" : id == StringId.XtraMessageBoxNoButtonText ? "No" : "OK";
    }
}
