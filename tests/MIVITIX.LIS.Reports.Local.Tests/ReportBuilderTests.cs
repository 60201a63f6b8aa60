using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.Builders;
using Xunit;

namespace MIVITIX.LIS.Reports.Local.Tests
{
    public class ReportBuilderTests
    {
        [Fact]
        public void DomainRestrictionsKeyedByATypeLeaveItemsOfOtherTypesAlone()
        {
            var builder = new LoadListReportBuilder(null, ReportTypeEnum.LoadList, ReportFormat.Pdf);
            builder.AddDomainRestrictions(new Dictionary<Type, IEnumerable<Func<object, bool>>>
            {
                [typeof(Order)] = new Func<object, bool>[] { o => ((Order)o).CodeValue != "ORD-0010" },
                [typeof(Test)] = new Func<object, bool>[] { t => ((Test)t).ShortName != "HIV" },
            });
            var tests = new List<Test> { new Test { Id = 1, ShortName = "CBC" }, new Test { Id = 6, ShortName = "HIV" } };

            Assert.Equal(new[] { "CBC" }, builder.ApplyDomainRestrinctions((System.Collections.IEnumerable)tests).Cast<Test>().Select(t => t.ShortName));
        }
    }
}
