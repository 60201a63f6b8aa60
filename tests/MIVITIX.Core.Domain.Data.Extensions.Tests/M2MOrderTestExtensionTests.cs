using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.Domain.Data.Extensions.Tests
{
    public class M2MOrderTestExtensionTests
    {
        [Fact]
        public void ReleasingResultsFinalisesTheTestsAndTheirGroupOnceEveryChildIsFinal()
        {
            var order = new Order();
            var group = new M2MOrderTest { TestId = 10, Order = order, Test = new Test { Id = 10, Type = TestType.GROUP } };
            M2MOrderTest Child(int testId) => new M2MOrderTest
            {
                TestId = testId,
                ParentTestId = 10,
                Order = order,
                Test = new Test { Id = testId, Type = TestType.Standard, ResultType = ResultType.Alpha },
                ValidRun = new TestRun { Result = "POSITIVE" }
            };
            var first = Child(11);
            var second = Child(12);
            order.Tests = new List<M2MOrderTest> { group, first, second };

            first.Released = true;
            first.RefreshStatus();
            second.RefreshStatus();

            Assert.Equal(TestStatus.FINALREPORTED, first.Status);
            Assert.Equal(TestStatus.NOT_RELEASED, second.Status);
            Assert.Equal(TestStatus.WITHOUT_RESULT, group.Status);
            Assert.False(group.Released);

            second.Released = true;
            second.RefreshStatus();

            Assert.Equal(TestStatus.FINALREPORTED, group.Status);
            Assert.True(group.Released);
            Assert.NotNull(group.ReleasedDate);
        }

        [Fact]
        public void AFormulaToxicologyResultIsReadBackAsEntered()
        {
            var test = new M2MOrderTest { Runs = new List<TestRun>(), Test = new Test { Type = TestType.CONF_TOX, ResultType = ResultType.FORMULA } };

            test.SetResult("12.5");
            Assert.Equal("12.5", test.GetResult());
            test.SetResult("13");
            Assert.Equal("13", test.GetResult());
        }

        [Fact]
        public void AReleasedMicrobiologyResultWithoutOrganismsHasNoAlert()
        {
            var order = new Order();
            var culture = new M2MOrderTest { Order = order, Released = true, Test = new Test { Type = TestType.CULTURE },
                MicrobiologyFinalResult = new MicrobiologyFinalResult() };
            order.Tests = new List<M2MOrderTest> { culture };

            Assert.False(culture.HasMicroFinalResult());
            Assert.Equal("", order.Alert());
            Assert.False(order.HasAlert());
        }
    }
}
