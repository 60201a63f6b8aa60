using System.Linq;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class CumulativeResultTests
    {
        [Fact]
        public void TheDetailedCumulativeResultNamesEachOfItsParametersApart()
        {
            using (var report = new CummulativeDetailedResult())
            {
                Assert.Equal(new[] { "Address", "Fax", "Phone", "Url" }, report.Parameters.Select(p => p.Name));
            }
        }
    }
}
