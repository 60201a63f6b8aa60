/*
 * Formats a test's code, name and reference lab into dot-padded labels, and gives worksheet and
 * group names with a fallback.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TestExtension
    {
        /// <summary>
        /// Nine dots; the code's length is removed from these so names line up after short codes.
        /// </summary>
        private const string Dots = ".........";
        private const string RefLabDots = "............................";

        public static string CodeAndName(this Test self)
        {
            if (self.Code != null && Dots.Length - self.Code.Length > 0)
            {
                // Code "AB" leaves 7 dots, giving "[AB] ....... Name". Codes of nine or more
                // characters get no dots.
                return $"[{self.Code}] {Dots.Remove(0, self.Code.Length)} {self.Name}";
            }
            else
            {
                return $"[{self.Code}] {self.Name}";
            }
        }

        public static string CodeAndNameAndRefLab(this Test self)
        {
            if (self.ReferenceLab == null)
                return self.CodeAndName();

            // The name must not be null here. A 20-character name leaves 8 of the 28 dots before
            // the lab name.
            if (RefLabDots.Length <= self.Name.Length)
            {
                return $"{self.CodeAndName()} [{self.ReferenceLab.Name}]";
            }
            else
            {
                return $"{self.CodeAndName()} {RefLabDots.Remove(0, self.Name.Length)} [{self.ReferenceLab.Name}]";
            }
        }

        public static string WorksheetName(this Test self)
        {
            // Tests without a worksheet are grouped under "MISCELLANEOUS", as are tests without a
            // group below.
            if (self.Worksheet == null)
                return "MISCELLANEOUS";

            return self.Worksheet.Name;
        }

        public static string TestGroupName(this Test self)
        {
            if (self.TestGroup == null)
                return "MISCELLANEOUS";

            return self.TestGroup.Name;
        }
    }
}
