/*
 * Exposes a client's blank requisition settings, generation history and history counts by passing
 * each call to a DAO built from the connection string and configuration. Every method delegates
 * directly, except GetSettingByClient, which filters the DAO's entities itself. Callers should
 * dispose the service so that the DAO is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.BlankRequisitions;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.BlankRequisitions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions
{
    public class BlankRequisitionSettingsService: IDisposable
    {
		#region Private Fields

        /// <summary>
        /// Owned by this service: it is created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IDAOBlankRequisitionSetting _dao;

        #endregion Private Fields

        #region Public Constructors

        public BlankRequisitionSettingsService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOBlankRequisitionSetting(connectionString, configuration);
        }

        #endregion Public Constructors

		#region Public Methods

        public void Dispose()
            => _dao?.Dispose();

        /// <summary>
        /// Returns the client's settings as a DTO. The DAO decides how a missing setting is
        /// created.
        /// </summary>
        public BlankRequisitionSettingsDTO GetOrCreateBlankRequisitionSetting(int clientId)
        {
            return _dao.GetOrCreateBlankRequisitionSetting(clientId);
        }

        public void SaveBlankRequisitionSetting(BlankRequisitionSettingsDTO dto)
        {
            _dao.SaveBlankRequisitionSetting(dto);
        }

        public Tuple<DateTime, int> GetLastGenerateBlankRequisition(int clientId)
        {
            return _dao.GetLastGenerateBlankRequisition(clientId);
        }

        /// <summary>
        /// Returns the first entity whose ClientId matches, or null when the client has none. If
        /// there are several matches, the DAO's ordering decides which one comes first.
        /// </summary>
        public BlankRequisitionSetting GetSettingByClient(int clientId)
        {
            return _dao
                        .GetAll(false)
                        .Where(t => t.ClientId == clientId)
                        .FirstOrDefault();

        }

        public bool HaveBlankRequisitionLabelFormat()
        {
            return _dao.HaveBlankRequisitionLabelFormat();
        }

        public void SaveLastGenerateBlankRequisition(int clientid, int quantity)
        {
            _dao.SaveLastGenerateBlankRequisition(clientid, quantity);
        }

        /// <summary>
        /// Either date may be null. How a null bound is treated is decided by the DAO.
        /// </summary>
        public IEnumerable<HistoryItemDTO> GetHistoryItems(int clientId, DateTime? startDate, DateTime? endDate)
        {
            return _dao.GetHistoryItems(clientId, startDate, endDate);
        }

        /// <summary>
        /// The month is passed on unchanged, so its valid range and any year scope are set by the
        /// DAO.
        /// </summary>
        public int GetTotalHistoryItemsForMonth(
            int clientId,
            int month
        )
        {
            return _dao.GetTotalHistoryItemsForMonth(clientId, month);
        }

        public int GetTotalHistoryItemsForYear(
            int clientId,
            int year
        )
        {
            return _dao.GetTotalHistoryItemsForYear(clientId, year);
        }

        public int getBlankRequisitionCountByMonth(int clientid, int month)
        {
            return _dao.getBlankRequisitionCountByMonth(clientid, month);
        }

        #endregion Public Methods
    }
}
