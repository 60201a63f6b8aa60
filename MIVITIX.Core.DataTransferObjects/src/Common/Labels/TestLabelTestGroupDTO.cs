/*
 * A test as shown on a label, with its name, code, abbreviated name, test type and result type.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Common.Labels {

    public class TestLabelTestGroupDTO : LISDTO {

        public string Name { get; set;}
        public string Code { get; set;}
        public string AbbreviatedName { get; set;}
        public TestType Type { get; set;}
        public ResultType ResultType { get; set;}
    }
}
