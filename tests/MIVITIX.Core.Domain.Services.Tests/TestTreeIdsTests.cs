using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Transmissions;
using Xunit;

namespace MIVITIX.Core.Domain.Services.Tests
{
    /// <summary>
    /// Report transmissions keep a result when the transmitted test or one of its ancestors was
    /// selected; GetTestTreeIds gives that chain, walking up only through tests of the same order.
    /// </summary>
    public class TestTreeIdsTests
    {
        [Fact]
        public void GetTestTreeIds_WalksUpThroughTheOrdersTests()
        {
            var dao = new DAOReportTransmission((EfUnitOfWork)null);
            var order = new Order { Tests = new List<M2MOrderTest>() };
            var panel = new M2MOrderTest { TestId = 10, Order = order };
            var profile = new M2MOrderTest { TestId = 20, ParentTestId = 10, ParentTest = new Test { Id = 10 }, Order = order };
            var analyte = new M2MOrderTest { TestId = 30, ParentTestId = 20, ParentTest = new Test { Id = 20 }, Order = order };
            order.Tests.Add(panel);
            order.Tests.Add(profile);
            order.Tests.Add(analyte);

            Assert.Equal(new[] { 30, 20, 10 }, dao.GetTestTreeIds(analyte).ToArray());

            // A parent that was not ordered ends the chain after its id.
            var orphan = new M2MOrderTest { TestId = 40, ParentTestId = 99, ParentTest = new Test { Id = 99 }, Order = order };
            Assert.Equal(new[] { 40, 99 }, dao.GetTestTreeIds(orphan).ToArray());
            Assert.Empty(dao.GetTestTreeIds(null));
        }
    }
}
