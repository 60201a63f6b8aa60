using System.Globalization;
using System.Resources;

namespace MIVITIX.Core.Shared.Resources.Strings
{
    /// <summary>
    /// The shared UI strings, read from Strings.resx. Its original text was not shipped, so each entry reads its own
    /// name.
    /// </summary>
    public static class Strings
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager("MIVITIX.Core.Shared.Resources.Strings.Strings", typeof(Strings).Assembly);

        public static CultureInfo Culture { get; set; }

        public static string Loading => ResourceManager.GetString("Loading", Culture);

        public static string CancelRequisition => ResourceManager.GetString("CancelRequisition", Culture);

        public static string CollectionBy => ResourceManager.GetString("CollectionBy", Culture);

        public static string CollectionDate => ResourceManager.GetString("CollectionDate", Culture);

        public static string Edit => ResourceManager.GetString("Edit", Culture);

        public static string LoadInOrder => ResourceManager.GetString("LoadInOrder", Culture);

        public static string MoreOptions => ResourceManager.GetString("MoreOptions", Culture);

        public static string NewRequisition => ResourceManager.GetString("NewRequisition", Culture);

        public static string RequisitionHistoryData => ResourceManager.GetString("RequisitionHistoryData", Culture);

        public static string ViewAntibioticCOMmments => ResourceManager.GetString("ViewAntibioticCOMmments", Culture);

        public static string FilterByThisCulture => ResourceManager.GetString("FilterByThisCulture", Culture);

        public static string RemoveCurrentCultureFilter => ResourceManager.GetString("RemoveCurrentCultureFilter", Culture);

        public static string ApprovedDate => ResourceManager.GetString("ApprovedDate", Culture);

        public static string Type => ResourceManager.GetString("Type", Culture);

        public static string Dossage => ResourceManager.GetString("Dossage", Culture);

        public static string AuditModifierRules => ResourceManager.GetString("AuditModifierRules", Culture);

        /// <summary>Captions of the wait form.</summary>
        public static class WaitForm
        {
            public static string PROCESSING => ResourceManager.GetString("WaitForm.PROCESSING", Culture);

            public static string CALCULATING => ResourceManager.GetString("WaitForm.CALCULATING", Culture);
        }
    }
}
