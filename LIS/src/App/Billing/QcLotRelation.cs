/*
 * Lists the active QC lots as QCLotDTO items for the IDtoRepository contract. Each call gets a
 * QCLotService created from the global service provider and disposed when the call ends.
 * GetForeignIds returns the caller-assigned ListIds, which is null until set.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class QcLotRelation : IDtoRepository<QCLotDTO>
    {
        #region Constructors

        public QcLotRelation() { }

        #endregion Constructors

        #region methos

        /// <summary>
        /// GetActives is enumerated by ToList inside the using block, so the list is filled before
        /// the QCLotService is disposed.
        /// </summary>
        public IList<QCLotDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCLotService>())
            {
                var groups = service.GetActives();
                return groups.ToList();
            }
        }
        #region GetForeignIds

        public IList<int> GetForeignIds() { return ListIds; }

        #endregion GetForeignIds

        #endregion methods

        #region Members

        #region Foreign Properties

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

        #endregion Foreign Properties

        #endregion Members
    }
}
