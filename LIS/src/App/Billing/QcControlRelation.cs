/*
 * Lists the active QC controls as QCControlDTO items for the IDtoRepository contract. Each call
 * gets a QCControlService created from the global service provider and disposed at the end of the
 * call. GetForeignIds returns ListIds as a caller stored it, which is null when unset.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class QcControlRelation : IDtoRepository<QCControlDTO>
    {
        #region Constructors

        public QcControlRelation() { }

        #endregion Constructors

        #region methos
        /// <summary>
        /// ToList enumerates the result of GetActives inside the using block, so the list is
        /// complete before the QCControlService is disposed.
        /// </summary>
        public IList<QCControlDTO> GetPrimaryAllElements()
        {
            using (var groupsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlService>())
            {
                var groups = groupsService.GetActives();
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
