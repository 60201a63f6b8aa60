/*
 * Exposes Windows service records as WindowsServiceDTO queries and applies updates by delegating
 * each call to a DAOWindowsService built from the constructor's connection string and
 * configuration. GetActives narrows the same query that GetAll returns to rows whose Active flag
 * is set. Dispose disposes the DAO, after which the service should not be used.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.WindowsServices;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.System;
using MIVITIX.Core.Domain.Data.Entities.System;

namespace MIVITIX.Core.BusinessLogic.Services.System
{
    public class WindowsServiceService : IWindowsServiceService
    {

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOWindowsService _dao;

        public WindowsServiceService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            this._dao = new DAOWindowsService(connectionString, configuration);
        }
        public IQueryable<WindowsServiceDTO> GetAll()
        {
            return _dao.GetAllWindowsService(true);
        }
        public IQueryable<WindowsServiceDTO> GetActives()
        {
            return _dao.GetAllWindowsService(true).Where(x => x.Active);
        }
        public void Dispose()
        {
            _dao.Dispose();
        }

        /// <summary>
        /// Static, so it needs no instance or DAO; it forwards to the DAO class's own projection of
        /// WindowsService entities.
        /// </summary>
        public static IQueryable<WindowsServiceDTO> Projection(IQueryable<WindowsService> arg)
        {
            return DAOWindowsService.Projection(arg);
        }

        public void Update(WindowsServiceDTO data)
        {
            _dao.UpdateWindowsService(data);
        }

        /// <summary>
        /// The single and collection overloads both pass the data unchanged to
        /// UpdateWindowsService.
        /// </summary>
        public void Update(global::System.Collections.Generic.IEnumerable<WindowsServiceDTO> data)
        {
            _dao.UpdateWindowsService(data);
        }
    }
}
