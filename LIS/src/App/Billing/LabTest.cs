/*
 * Describes a billing lab test and renders it as one display line of code, name, quoted
 * alternative names and reference lab.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class LabTest
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string AltNames { get; set; }
        public string ReferenceLab { get; set; }

        /// <summary>
        /// For Code "A1", Name "Glucose", AltNames "GLU;Sugar" and no ReferenceLab, this gives "A1
        /// ~ Glucose('GLU''Sugar') ", and the space between the two extensions stays even when both
        /// are empty.
        /// </summary>
        public override string ToString()
        {
            return string.Empty +
                $"{Code} ~ {Name}" +
                $"{AltNamesExtension} {ReferenceLabExtension}";
        }

        /// <summary>
        /// Each semicolon-separated name gets single quotes and the names are joined with no
        /// separator.
        /// </summary>
        private string AltNamesExtension =>
            string.IsNullOrEmpty(AltNames)
                ? string.Empty
                : $@"({string.Concat(AltNames.Split(';').Select(s => $@"'{s}'"))})";

        private string ReferenceLabExtension =>
            string.IsNullOrEmpty(ReferenceLab)
                ? string.Empty
                : $@"({ReferenceLab})";
    }
}
