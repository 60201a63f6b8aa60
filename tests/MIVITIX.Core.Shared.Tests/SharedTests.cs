using System;
using System.Linq;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Utils;
using Xunit;

namespace MIVITIX.Core.Shared.Tests
{
    public class EnumUtilsTests
    {
        [Fact]
        public void ValueToStringSplitsWordsAndKeepsAcronyms()
        {
            // The status text the order and test extensions print (006) comes from here.
            Assert.Equal("PARTIALLY RELEASED", EnumUtils.ValueToString(OrderStatus.PartiallyReleased));
            Assert.Equal("Partially Released", EnumUtils.ValueToString(OrderStatus.PartiallyReleased, false));
            // A capital starts a word only when a lowercase letter follows it.
            Assert.Equal("EDI", EnumUtils.ValueToString(BillingFileType.EDI));
            Assert.Equal("I NTERFACE ONLY PENDING", EnumUtils.ValueToString(OrderSearchFilter.INterfaceOnlyPending));
            // A combination of flags has no name and reads as empty text.
            Assert.Equal(string.Empty, EnumUtils.ValueToString(OrderStatus.Pending | OrderStatus.Final));
        }

        [Fact]
        public void StringToValueIgnoresSpacesAndCaseAndRejectsUnknownNames()
        {
            Assert.Equal(OrderStatus.PartiallyReleased, EnumUtils.StringToValue<OrderStatus>("partially released"));
            Assert.Throws<ArgumentException>(() => EnumUtils.StringToValue<OrderStatus>("no such status"));
        }
    }

    public class EnumerableHelperTests
    {
        [Fact]
        public void SplitYieldsFullBatchesThenTheRest()
        {
            var batches = Enumerable.Range(1, 2500).Split().Select(b => b.Count()).ToList();
            Assert.Equal(new[] { 1000, 1000, 500 }, batches);
            Assert.Empty(Enumerable.Empty<int>().Split(10));
        }
    }

    public class StringUtilsTests
    {
        [Fact]
        public void DisplayNameComesFromTheAttributeElseFromTheSplitName()
        {
            Assert.Equal("<=", StringUtils.GetFieldDisplayName<ComparisonOperator>(nameof(ComparisonOperator.IsLessThanOrEqual)));
            Assert.Equal("Flag Is", StringUtils.GetFieldDisplayName<ComparisonOperator>(nameof(ComparisonOperator.FlagIs)));
            Assert.Equal(string.Empty, StringUtils.GetFieldDisplayName<ComparisonOperator>("Missing"));
            // The audit maps (039) name properties this way: every capital starts a word.
            Assert.Equal("E D I File", StringUtils.FormatCamelCase("EDIFile"));
        }
    }

    public class TypeUtilsTests
    {
        private class Row
        {
            public int Count { get; set; }
            public string Name { get; set; }
            public string field = "";
        }

        [Fact]
        public void PropertyNamesAreReadThroughBoxingAndNotFromFields()
        {
            Assert.Equal("Count", TypeUtils.GetPropertyName<Row>(r => r.Count));
            Assert.Equal("Name", TypeUtils.GetPropertyName<Row>(r => r.Name));
            Assert.Equal(string.Empty, TypeUtils.GetPropertyName<Row>(r => r.field));
            Assert.Equal(7, TypeUtils.GetFunc<Row>("Count")(new Row { Count = 7 }));
        }
    }

    public class FlagLayoutTests
    {
        [Fact]
        public void CombinationsMatchOnlyTheirOwnMembers()
        {
            // The order test extensions (006) ask a combination which types lack a special result.
            const TestType withoutSpecialResult = TestType.CALC_TOX | TestType.CONF_TOX;
            Assert.True(withoutSpecialResult.HasFlag(TestType.CONF_TOX));
            Assert.False(withoutSpecialResult.HasFlag(TestType.Panel));
            Assert.False(withoutSpecialResult.HasFlag(TestType.Microbiology));
            const ResultType couldHaveSpecialResult = ResultType.NUMERIC | ResultType.FORMULA;
            Assert.False(couldHaveSpecialResult.HasFlag(ResultType.Alpha));
            Assert.False(couldHaveSpecialResult.HasFlag(ResultType.Text));
            // The same thing spelt two ways is one value.
            Assert.True(couldHaveSpecialResult.HasFlag(ResultType.Numeric));
            Assert.True(TestType.All.HasFlag(TestType.Microbiology));
        }
    }
}
