/*
 * Supplies lists of salesman and tag DTOs through the IDtoRepository contract. Each list is pulled
 * from a business service created on demand from the global service provider.
 * GetPrimaryAllElements builds the primary list fresh on each call, and neither class keeps a
 * service between calls. GetForeignIds just hands back whatever id list a caller stored in ListIds
 * beforehand, so it returns null until ListIds is assigned.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class SalesmanRelation : IDtoRepository<SalesmanDTO>
    {
        #region Constructors

        public SalesmanRelation()
        {
            
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Creates a new SalesmanService on every call and returns only the salesmen that GetActive
        /// yields, copied into a new list by ToList.
        /// </summary>
        public IList<SalesmanDTO> GetPrimaryAllElements()
        {
            var salesmanService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SalesmanService>();
            var salesman = salesmanService.GetActive();
            return salesman.ToList();
        }

        #region GetForeignIds

        /// <summary>
        /// Returns the ListIds reference itself, not a copy, so it is null until ListIds is
        /// assigned and reflects later edits made to that list.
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
    public class TagAccessDbRelation : App.Billing.IDtoRepository<TagDTO>
    {
        #region Constructors

        public TagAccessDbRelation() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The TagService is disposed by the using block, so ToList runs inside it and enumerates
        /// the active tags before disposal.
        /// </summary>
        public IList<TagDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TagService>())
            {
                var tag = service.GetActive();
                return tag.ToList();
            }
        }

        #region GetForeignIds

        public IList<int> GetForeignIds() { return ListIds; }

        #endregion GetForeignIds

        #endregion Methods

        #region Members

        #region Foreign Properties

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
