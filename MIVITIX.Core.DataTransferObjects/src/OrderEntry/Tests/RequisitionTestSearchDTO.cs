/*
 * Flat test record with names, code, level and status, where the type is held twice, as the
 * TypeEnum enum and as a string Type that nothing here keeps in step.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class RequisitionTestSearchDTO : LISDTO
    {
        public string ShortName { get; set; }

        public int Level { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public TestType TypeEnum { get; set; }

        public TestStatus TestStatus { get; set; }

        public string Type { get; set; }
    }
}
