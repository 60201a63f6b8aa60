/*
 * Carries one test's type, code, name and hierarchy level, and formats a dot-padded entry.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelTestDTO : LISDTO
    {
        private const string Dots = ".........";

        public TestType Type { get; set; }

        public string TestDisplay
        {
            get
            {
                // The nine-dot filler loses one dot per code character, so "CBC" gives "[CBC]
                // ...... Name". Null codes, or codes of nine or more characters, get no filler.
                if (this.Code != null && Dots.Length - this.Code.Length > 0)
                {
                    return $"[{this.Code}] {Dots.Remove(0, this.Code.Length)} {this.Name}";
                }

                return $"[{this.Code}] {this.Name}";
            }
        }

        public string Name { get; set; }

        public string Code { get; set; }

        public int Level { get; set; }
    }
}
