/*
 * Reads, adds and removes the links between blank requisition settings and tests by passing each
 * call to a DAO created in the constructor. The class declares Dispose but not IDisposable, so
 * callers must call Dispose directly to release the DAO.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.BlankRequisitions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions
{
    public class BlankRequisitionSettingsTestService
    {
        #region Private Fields

        /// <summary>
        /// Created once per service instance and released by Dispose.
        /// </summary>
        private readonly IDAOBlankRequisitionSettingTest _dao;

        #endregion Private Fields

        #region Public Constructors

        public BlankRequisitionSettingsTestService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOBlankRequisitionSettingTest(connectionString, configuration);
        }

        #endregion Public Constructors

        #region Public Methods

        public void Dispose()
            => _dao?.Dispose();

        /// <summary>
        /// The DAO filters this list by client id. GetAll calls a separate DAO method that takes no
        /// client id.
        /// </summary>
        public IList<BlankRequisitionSettingsTestDTO> GetBlankRequisitionSettingTest(int clientId)
        {
            return _dao?.GetBlankRequisitionSettingTest(clientId);
        }

        public IList<BlankRequisitionSettingsTestDTO> GetAll() => _dao?.GetAllBlankRequisitionSettingTest();

        public int AddBlankRequisitionSettingTestDTO(BlankRequisitionSettingsTestDTO dto)
        {
            return _dao.AddBlankRequisitionSettingTestDTO(dto);
        }

        public void RemoveBlankRequisitionSettingTest(int settingId, IEnumerable<int> TestIds)
        {
            _dao.RemoveBlankRequisitionSettingTest(settingId, TestIds);
        }

        /// <summary>
        /// Returns the link entities themselves rather than DTOs, for the given ids.
        /// </summary>
        public IList<M2MBlankRequisitionSettingTest> GetBlankRequisitionSettingTestEntities(IEnumerable<int> ids)
        {
            return _dao.GetBlankRequisitionSettingTestEntities(ids);
        }

        #endregion Public Methods
    }
}
