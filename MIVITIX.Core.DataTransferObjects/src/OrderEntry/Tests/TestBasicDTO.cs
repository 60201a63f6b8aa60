/*
 * Base record for TestDTO, holding a test's names, code, TestType, ResultType, a separately stored
 * formatted name, and the worksheet as both an int id and a name.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestBasicDTO : LISDTO
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string ShortName { get; set; }

        public TestType Type { get; set; }

        public ResultType ResultType { get; set; }

        public string NameFormatted { get; set; }

        public int WorksheetId { get; set; }

        public string WorksheetName { get; set; }
    }
}
