/*
 * Reads and writes case data: the creator's name, a semicolon-delimited phone string exposed as a
 * list, and the Cases collection of any ICase owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class CaseExtension
    {
        public static string CreatedByText(this Case self)
        {
            return self.CreatedBy != null
                ? self.CreatedBy.GetFullName()
                : String.Empty;
        }

        public static IEnumerable<String> GetOthersPhonesList(this Case self)
        {
            // Splitting drops empty entries, so "555-1234;;555-9876;" gives two phones and an
            // empty string gives none.
            return self.OthersPhones.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void SetOthersPhonesList(this Case self, IEnumerable<String> value)
        {
            var phones = value.ToList();
            // An empty list stores an empty string; otherwise the entries are joined back with ";"
            // so that GetOthersPhonesList can split them again.
            self.OthersPhones = phones.Count == 0 ? String.Empty : String.Join(";", value);
        }

        public static ICollection<Case> GetCases(this ICase self)
        {
            return self.Cases;
        }

        public static void SetCases(this ICase self, IList<Case> cases)
        {
            // The given collection replaces the current one, even when Cases is still null.
            if (ReferenceEquals(self.Cases, cases)) return;
            self.Cases = cases;
        }

        public static void AddCases(this ICase self, IList<Case> cases)
        {
            // Except yields only distinct items that are not already in Cases, so repeats in the
            // argument and cases already held are not added twice.
            foreach (var e in cases.Except(self.Cases)) self.Cases.Add(e);
        }
    }
}
