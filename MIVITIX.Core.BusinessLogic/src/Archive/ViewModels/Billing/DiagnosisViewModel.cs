/*
 * Holds a diagnosis code with its name, ICD type and description, and formats it as a padded
 * display string for lists.
 */
using MIVITIX.Core.BusinessLogic.Properties;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public sealed class DiagnosisViewModel
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public DxIcdType Type { get; set; }
        public string Description { get; set; }

        public string FormatedName { get{ return ToString(); } }
        public override string ToString()
        {
            // An Id of zero or less formats as an empty string, so Default, which keeps Id 0,
            // shows as blank.
            if (Id <= 0)
                return string.Empty;

            // Removes as many leading characters from the Dots resource as the code has, so longer
            // codes get shorter filler and names line up. For example, 10 dots and a 3-character
            // code leave 7.
            if (Code != null && Resources.Dots.Length - Code.Length > 0)
                return $"[{Code}] {Resources.Dots.Remove(0, Code.Length)} {Name}";
            return $"[{Code}] {Name}";
        }

        internal static readonly DiagnosisViewModel Default = new DiagnosisViewModel();
    }
}
