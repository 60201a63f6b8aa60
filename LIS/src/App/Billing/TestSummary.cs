/*
 * Gives a compact view of a test (code, name, short name, test type and result type) and maps it
 * to and from TestWithoutRelationsDTO with AutoMapper, pairing properties by name.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class TestSummary : LISDTO
    {
        private string _code;
        private string _name;
        private string _shortName;
        /// <summary>
        /// Enum fields start at the enum's zero value, so an unmapped summary reports that value
        /// for Type and ResultType.
        /// </summary>
        private TestType _type;
        private ResultType _resultType;

        public TestSummary()
        {
        }

        public string Code
        {
            get => _code;
            set => _code = value;
        }
        public string Name
        {
            get => _name;
            set => _name = value;
        }
        public string ShortName
        {
            get => _shortName;
            set => _shortName = value;
        }
        public TestType Type
        {
            get => _type;
            set => _type = value;
        }
        public ResultType ResultType
        {
            get => _resultType;
            set => _resultType = value;
        }
    }

    internal class TestSummaryProfile : AutoMapper.Profile
    {
        public TestSummaryProfile()
        {
            // ReverseMap also allows copying a summary back onto a TestWithoutRelationsDTO.
            CreateMap<TestWithoutRelationsDTO, TestSummary>()
                .ReverseMap();
        }
    }
}
