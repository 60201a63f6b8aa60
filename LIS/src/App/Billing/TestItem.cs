/*
 * Billing view of a test, holding codes, names, level, type, status and worksheet. It also exposes
 * an upper-cased type name and a combined display name.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class TestItem : LISDTO
    {
        public string ShortName { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public TestType Type { get; set; }
        public ResultType ResultType { get; set; }
        public TestStatus TestStatus { get; set; }

        public string TypeName
        {
            get
            {
                // GetName returns null for a value that is not a defined TestType member. The ?.
                // then returns null instead of throwing.
                var typeName = System.Enum.GetName(typeof(TestType), Type);
                return typeName?.ToUpperInvariant();
            }
        }

        public string DisplayName
        {
            get
            {
                // Builds Name, then Code placed between two ResourceStrings pieces, 8510 and 8515.
                return Name + ResourceStrings.GetString2(8510) + Code + ResourceStrings.GetString2(8515);
            }
        }

        public int WorksheetId { get; set; }
        public string WorksheetName { get; set; }
    }
}
