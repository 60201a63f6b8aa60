/*
 * Lists the active reference labs as ReferenceLabDTO items for the IDtoRepository contract. Each
 * call creates a ReferenceLabService from the global service provider and disposes it when the
 * call ends. GetForeignIds returns whatever id list a caller stored in ListIds, or null if none
 * was stored.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class ReferenceLabRelation : IDtoRepository<ReferenceLabDTO>
    {
        #region Constructors

        public ReferenceLabRelation()
        {
            
        }
        #endregion

        #region Methods

        /// <summary>
        /// ToList runs inside the using block, so the active reference labs from GetActives are
        /// enumerated before the service is disposed. Each call returns a new list.
        /// </summary>
        public IList<ReferenceLabDTO> GetPrimaryAllElements()
        {
            using (var locationsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabService>())
            {
                var locations = locationsService.GetActives();
                return locations.ToList();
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
