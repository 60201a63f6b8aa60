using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.LIS.Interfaces.ABSciex.Internal;
using Moq;
using Xunit;

namespace MIVITIX.LIS.Interfaces.ABSciex.Tests
{
    public class ABSciexTests
    {
        [Fact]
        public void ResultFileIsParsedIntoOrderResultsPerOrderAndRunWithMappedTests()
        {
            var mapping = new InstrumentMapping();
            mapping.AddMapping("THC", "THCS");
            mapping.AddMapping("THC", "THCC");
            mapping.AddMapping("COC", "COC");
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "results.txt");

            var orders = new ABSciexParser(mapping).Parse(path).ToList();

            // Rows without a sample code or a concentration are dropped; a row of an unmapped test keeps its order.
            Assert.Equal(new[] { "24000000001/2", "24000000001/3", "24000000002/1" }, orders.Select(o => o.OrderCode + "/" + o.Run));
            Assert.Equal(new[] { "THCS <= 5.5", "THCC <= 5.5", "COC  NEGATIVE" },
                orders[0].Results.Select(r => r.TestCode + " " + r.ResultSign + " " + r.ResultValue));
            Assert.Equal(2, orders[1].Results.Count);
            Assert.Empty(orders[2].Results);
        }

        [Theory]
        [InlineData("24000000001-02", "24000000001", 2)]
        [InlineData("24000000001 02", "24000000001", 1)]
        [InlineData("24000000001-00", "24000000001", null)]
        [InlineData("240000000012", "24000000001", null)]
        [InlineData("24000000001", null, null)]
        [InlineData("24000000001   ", "24000000001", 1)]
        [InlineData("    2400000-01", null, 1)]
        public void SampleIdGivesOrderCodeAndRun(string sampleId, string orderCode, int? run)
        {
            var parsed = new ParsedResult(sampleId, "THC", "1");

            Assert.Equal(orderCode, parsed.OrderCode);
            Assert.Equal(run, parsed.Run);
        }

        [Theory]
        [InlineData("<= 5.5 ng/mL", "<=", "5.5")]
        [InlineData(">=10", ">=", "10")]
        [InlineData("<0.5", "<", "0.5")]
        [InlineData("> 100", ">", "100")]
        [InlineData("-1.5", "", "-1.5")]
        [InlineData(" Detected ", "", "POSITIVE")]
        [InlineData("negative", "", "NEGATIVE")]
        [InlineData("n/a", "", null)]
        public void ConcentrationGivesSignAndValue(string concentration, string sign, string value)
        {
            var parsed = new ParsedResult("24000000001-01", "THC", concentration);

            Assert.Equal(sign, parsed.ResultSign);
            Assert.Equal(value, parsed.ResultValue);
        }

        [Fact]
        public void ExportWritesOneLinePerOrderWithItsNextRunAndRecordsTheFile()
        {
            var orders = new Dictionary<int, Order>
            {
                { 1, new Order { Id = 1, CodeValue = "24000000001", Run = 2 } },
                { 2, new Order { Id = 2, CodeValue = "24000000002", Run = 0 } },
            };
            var instrument = new Instrument { Code = "ABSCiex" };
            var files = new List<InstrumentFile>();
            var links = new List<M2MOrderInstrumentFile>();
            var uow = new Mock<IUnitOfWork>();
            uow.Setup(u => u.GetRepository<Order>()).Returns(Repository(orders.Values.ToList(), r => r.Setup(o => o.GetById(It.IsAny<int>())).Returns((int id) => orders[id])));
            uow.Setup(u => u.GetRepository<Instrument>()).Returns(Repository(new List<Instrument> { new Instrument { Code = "other" }, instrument }));
            uow.Setup(u => u.GetRepository<InstrumentFile>()).Returns(Repository(files));
            uow.Setup(u => u.GetRepository<M2MOrderInstrumentFile>()).Returns(Repository(links));
            var path = Path.GetTempFileName();

            new Writer(uow.Object, "ABSCiex").Write(new[] { 1, 2 }, path, 7);

            Assert.Equal(new[] { "24000000001-3", "24000000002-1" }, File.ReadAllLines(path));
            var file = Assert.Single(files);
            Assert.Same(instrument, file.Instrument);
            Assert.Equal(7, file.EmployeeId);
            Assert.Equal(path, file.Path);
            Assert.Equal(new[] { "1:3", "2:1" }, links.Select(l => l.OrderId + ":" + l.OrderRun));
            Assert.All(links, l => Assert.Same(file, l.InstrumentFile));
            uow.Verify(u => u.Commit(It.IsAny<bool>()), Times.Once);
            File.Delete(path);
        }

        [Fact]
        public void ExportOfNoOrdersWritesNoFile()
        {
            var uow = new Mock<IUnitOfWork>(MockBehavior.Strict);
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

            new Writer(uow.Object, "ABSCiex").Write(new int[0], path, null);

            Assert.False(File.Exists(path));
        }

        private static IRepository<T> Repository<T>(List<T> items, Action<Mock<IRepository<T>>> setup = null) where T : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            var repository = new Mock<IRepository<T>>();
            repository.Setup(r => r.GetAll(It.IsAny<bool>())).Returns(() => items.AsQueryable());
            repository.Setup(r => r.Insert(It.IsAny<T>())).Callback<T>(items.Add);
            setup?.Invoke(repository);
            return repository.Object;
        }
    }
}
