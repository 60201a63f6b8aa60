/*
 * Lists the active locations as LocationDTO items for the IDtoRepository contract. Each call
 * creates a LocationService from the global service provider and disposes it afterward.
 * GetForeignIds returns whatever id list a caller stored in ListIds, or null if none was stored.
 */
using App.Billing;
using AutoMapper;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class LocationRelation : IDtoRepository<LocationDTO>
    {
        #region Constructors

        public LocationRelation()
        {
            
        }
        #endregion

        #region Methods

        /// <summary>
        /// ToList runs inside the using block, so the active locations are enumerated before the
        /// LocationService is disposed. Each call yields a new list.
        /// </summary>
        public IList<LocationDTO> GetPrimaryAllElements()
        {
            using (var locationsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationService>())
            {
                var locations = locationsService.GetActive();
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
