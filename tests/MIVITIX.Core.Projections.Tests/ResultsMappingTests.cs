using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.Projections.Tests
{
    public class ResultsMappingTests
    {
        [Fact]
        public void OrderTestProjectsToAStandardResultAsResultEntryLoadsIt()
        {
            var orderDate = new DateTime(2024, 3, 4, 8, 30, 0);
            var validRun = new TestRun { Id = 40, IsTheOne = true, Result = "5.4", Flag = "H", Symbol = ">", ResultComments = new List<TestRunResultComment>() };
            var orderTest = new M2MOrderTest
            {
                Id = 21,
                OrderId = 5,
                Order = new Order { Id = 5, OrderDate = orderDate, CollectionDate = null },
                Test = new Test { Id = 11, Code = "GLU", ResultType = ResultType.Numeric },
                MeasuringUnit = "mg/dL",
                ValidRun = validRun,
                Documents = new List<Document>(),
                Runs = new List<TestRun> { validRun }
            };

            // As ResultStandardServices.GetResultById queries it, over the order tests.
            ResultStandardDTO result = new[] { orderTest }.AsQueryable()
                .ProjectTo<ResultStandardDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .Single();

            Assert.Equal(5, result.OrderId);
            Assert.Equal(orderDate, result.OrderCollectionDate);
            Assert.Equal(ResultType.Numeric, result.ResultType);
            Assert.Equal("5.4", result.SourceResult);
            Assert.Equal("H", result.SourceFlag);
            Assert.Equal(">", result.SourceSymbol);
            Assert.Equal("mg/dL", result.SourceMeasuringUnit);
            Assert.Equal("5.4", result.Result);
            Assert.False(result.HasResultChange);
        }
    }
}
