/*
 * Lists the salesmen linked to one client as SalesmanDTO items for the IDtoRepository contract,
 * with Id passed as the client id. A ClientService is created from the global service provider for
 * each call and disposed once the list is built. GetForeignIds returns the caller-assigned
 * ListIds.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.AccessDbRelation
{
    public class SalesmanClientAccessDbRelation : App.Billing.IDtoRepository<SalesmanDTO>
    {
        #region Constructors

        public SalesmanClientAccessDbRelation() { }

        #endregion Constructors

        #region Methods

        public IList<SalesmanDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
            {
                // An unset Id is sent as client 0 rather than skipped, so the result for a null Id
                // is whatever GetSalesmenClient(0) returns. ToList enumerates that result before
                // the service is disposed.
                var idClient = Id.HasValue ? Id.Value : 0;
                return service.GetSalesmenClient(idClient).ToList();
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
