/*
 * Supplies test-group member tests and toxicology tests through the IDtoRepository contract, each
 * fetched from a business service obtained from the global service provider. TestGroupTestRelation
 * reads its Id as the test group to query, so Id must be set before GetPrimaryAllElements for any
 * rows to come back. ToxicologyTestAccessDbRelation does not read Id and lists whatever
 * GetAllToxicologyTests returns. In both classes GetForeignIds returns the caller-assigned ListIds
 * unchanged.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class TestGroupTestRelation : IDtoRepository<TestGroupTestDTO>
    {
        #region Constructors

        public TestGroupTestRelation() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The service is created before the Id check, so it is built even when no query follows.
        /// With Id = 5 the result is GetTestGroupTest(5) as a list. With Id null the method returns
        /// a new empty list rather than null.
        /// </summary>
        public IList<TestGroupTestDTO> GetPrimaryAllElements()
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestGroupService>();

            if (Id.HasValue) return service.GetTestGroupTest(Id.Value).ToList();
            else return new List<TestGroupTestDTO>();
        }

        #region GetForeignIds

        /// <summary>
        /// Returns ListIds exactly as stored, which is null until a caller assigns it.
        /// </summary>
        public IList<int> GetForeignIds() { return ListIds; }

        #endregion GetForeignIds

        #endregion Methods

        #region Members

        #region Foreign Properties

        #region Id

        private int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        #endregion Id


        #region ListIds
        private IList<int> _listIds;
        public IList<int> ListIds
        {
            get
            {
                return _listIds;
            }
            set
            {
                _listIds = value;
            }
        }
        #endregion ListIds


        #endregion Foreign Properties

        #endregion Members
    }
}

namespace LIS.Express.AccessDbRelation
{
    public class ToxicologyTestAccessDbRelation : App.Billing.IDtoRepository<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestDTO>
    {
        #region Constructors

        public ToxicologyTestAccessDbRelation() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// TestService is disposed at the end of the using block, so ToList enumerates the
        /// toxicology tests before disposal.
        /// </summary>
        public IList<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestDTO> GetPrimaryAllElements()
        {
            using (MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions.TestService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions.TestService>())
            {
                return service.GetAllToxicologyTests().ToList();
            }
        }

        #region GetForeignIds

        public IList<int> GetForeignIds() { return ListIds; }

        #endregion GetForeignIds

        #endregion Methods

        #region Members

        #region Foreign Properties

        #region Id

        private int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        #endregion Id


        #region ListIds
        private IList<int> _listIds;
        public IList<int> ListIds
        {
            get
            {
                return _listIds;
            }
            set
            {
                _listIds = value;
            }
        }
        #endregion ListIds


        #endregion Foreign Properties

        #endregion Members
    }
}
