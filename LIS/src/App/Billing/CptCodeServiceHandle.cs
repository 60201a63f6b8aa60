using System;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using TestEntity = MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestDTO;

namespace App.Billing
{
    /// <summary>
    /// Finds one test as a TestItem, by id or by code, through the test service (opened on first use,
    /// closed by Dispose).
    /// </summary>
    internal sealed class CptCodeServiceHandle : IDisposable
    {
        private TestService testService;

        public TestItem GetTestById(int testId) => Find(t => t.Id == testId);

        /// <summary>
        /// Null when no test has the code.
        /// </summary>
        public TestItem GetTestByName(string code) => Find(t => t.Code == code);

        private TestItem Find(Expression<Func<TestEntity, bool>> predicate)
        {
            testService ??= GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>();
            return testService.Filter(predicate).ProjectTo<TestItem>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider).FirstOrDefault();
        }

        public void Dispose()
        {
            testService?.Dispose();
            testService = null;
        }
    }
}
