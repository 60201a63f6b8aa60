/*
 * Passes notification setting updates straight to an IDAONotificationSetting built from the
 * connection string and configuration, and disposes that DAO along with itself. Each setter
 * forwards an id list unchanged, and SaveHeader forwards one header string. Unlike the other
 * settings services here, it has no unit of work and no query methods.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Domain.Services.Settings;
using AutoMapper;

namespace MIVITIX.Core.BusinessLogic.Services.Settings
{
    public class NotificationService : IDisposable
    {
        private readonly IDAONotificationSetting _dao;

        public NotificationService(string connectionString, SqlConfiguration configuration)
        {
            // The configuration is handed on to the DAO, which owns all storage work for this
            // service.
            _dao = new DAONotificationSetting(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Ids are passed as given; how empty or repeated ids are handled is decided by the DAO.
        /// </summary>
        public void SetStatNotificationSetting(IEnumerable<int> ids) 
        {
            _dao.SetStatNotificationSetting(ids);
        }

        public void SetTimeTestDestinationSetting(IEnumerable<int> ids)
        {
            _dao.SetTimeTestDestinationSetting(ids);
        }

        public void SetStandingOrderDestinationSetting(IEnumerable<int> ids)
        {
            _dao.SetStandingOrderDestinationSetting(ids);
        }
        public void SetCollectedRequisitionDestinationSetting(IEnumerable<int> ids)
        {
            _dao.SetCollectedRequisitionDestinationSetting(ids);
        }
        public void SetContactPortalDestinationSetting(IEnumerable<int> ids)
        {
            _dao.SetContactPortalDestinationSetting(ids);
        }
        /// <summary>
        /// The header string goes to the DAO unchecked, so null or empty values reach it as they
        /// are.
        /// </summary>
        public void SaveHeader(string header)
        {
            _dao.SaveHeader(header);
        }

    }
}
