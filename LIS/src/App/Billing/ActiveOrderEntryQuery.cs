/*
 * Fetches active test records for a repository contract. GetPrimaryAllElements opens a test
 * service from the global provider, filters records with ActiveFilter and projects them to
 * TestItem through the shared mapper configuration. It then builds the list before the service is
 * disposed. GetForeignIds returns whatever list a caller last assigned to ListIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using System.Linq.Expressions;
using TestEntity = MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestDTO;

namespace App.Billing
{
    internal class ActiveOrderEntryQuery : IDtoRepository<TestItem>
    {
        private int? _id;
        private IList<int> _listIds;

        /// <summary>
        /// This is a public field, so callers can replace the predicate, and GetPrimaryAllElements
        /// reads it on every call.
        /// </summary>
        public Expression<Func<TestEntity, bool>> ActiveFilter = e => e.Active;

        public ActiveOrderEntryQuery()
        {
        }

        public int? Id
        {
            get => _id;
            set => _id = value;
        }

        public IList<int> ListIds
        {
            get => _listIds;
            set => _listIds = value;
        }

        public IList<TestItem> GetPrimaryAllElements()
        {
            using (var testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                // ToList runs the query inside the using block; a deferred query returned from
                // here would run against an already disposed service.
                return testService
                    .Filter<TestEntity>(ActiveFilter)
                    .ProjectTo<TestItem>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }
        }

        public IList<int> GetForeignIds()
        {
            // Returns the caller's own list instance, or null if ListIds was never set.
            return ListIds;
        }
    }
}
