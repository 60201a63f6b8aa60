// Stand-in for DevExpress.Utils.Localization (DevExpress not served): the active localizer of a kind of text ids
// (grid texts, editor texts), which gives the English text of each id.
using System;

namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T>
    {
        private static XtraLocalizer<T> active;

        /// <summary>The localizer in use; by default the stand-in's own localizer for these ids (grid or editor texts).</summary>
        public static XtraLocalizer<T> Active
        {
            get => active ?? (active = typeof(T) == typeof(DevExpress.XtraGrid.Localization.GridStringId) ? (XtraLocalizer<T>)(object)new DevExpress.XtraGrid.Localization.GridLocalizer()
                : typeof(T) == typeof(DevExpress.XtraEditors.Controls.StringId) ? (XtraLocalizer<T>)(object)new DevExpress.XtraEditors.Controls.Localizer()
                : throw new NotSupportedException("No localizer for " + typeof(T).Name));
            set => active = value;
        }

        public abstract string GetLocalizedString(T id);
    }
}
