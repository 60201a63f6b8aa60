/*
 * Holds a billing modifier code and name, and formats them as the same padded display string that
 * diagnoses use.
 */
using MIVITIX.Core.BusinessLogic.Properties;
using System;
 
namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class ModifierViewModel
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string FormatedName { get { return ToString(); } }

        public override string ToString()
        {
            if (Id <= 0)
                return string.Empty;

            // The Dots resource is shortened by the code length so names align; when the code is
            // at least as long as Dots, the filler is omitted.
            if (Code != null && Resources.Dots.Length - Code.Length > 0)
                return $"[{Code}] {Resources.Dots.Remove(0, Code.Length)} {Name}";
            return $"[{Code}] {Name}";
        }

        /// <summary>
        /// Id -1 makes Default format as an empty string, which makes it usable as a blank entry.
        /// </summary>
        internal static readonly ModifierViewModel Default = new ModifierViewModel { Id = -1 };
    }
} 
