/*
 * Reads and stores Windows service records through the generic DAO base, which supplies GetAll and
 * the shared _context unit of work. Reads go out as WindowsServiceDTO queries through Projection,
 * so filters added by callers still run in the database. The list overload of UpdateWindowsService
 * makes the stored set match the incoming list by ServiceName. It inserts new names, deletes
 * missing ones, updates matching ones, then commits once. The single-item overload only changes a
 * record that already exists.
 */
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.WindowsServices
{
    public class DAOWindowsService : DAO<WindowsService>, IDAOWindowsService
    {
        #region Construct
        public DAOWindowsService(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        public DAOWindowsService(EfUnitOfWork context) : base(context) { }
        #endregion

        #region Get

        public IQueryable<WindowsServiceDTO> GetAllWindowsService(bool noTracking = false)
        {
            // noTracking is handed to GetAll, and the Select is added to the query without running
            // it.
            return Projection(GetAll(noTracking));
        }
        #endregion

        #region Projection

        /// <summary>
        /// Mapper Exr
        /// Preferable static and in extra class
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static IQueryable<WindowsServiceDTO> Projection(IQueryable<WindowsService> query)
        {
            return query
            .Select(x => new WindowsServiceDTO
            {
                Id = x.Id,
                ServiceName = x.ServiceName,
                DisplayName = x.DisplayName,
                Description = x.Description,
                Status = x.Status,
                LastModifiedDate = x.LastModifiedDate,
                Active = x.Active
            });
        }
        #endregion

        public void UpdateWindowsService(IEnumerable<WindowsServiceDTO> services)
        {
            // Both sides are loaded into memory, so the set comparisons below run in memory rather
            // than in SQL.
            var currentServices = GetAll().ToList();
            var updateServices = services.ToList();

            // Example: stored {A,B} and incoming {B,C} give add {C}, the second list {A} to
            // delete, and update {B}. Except and Intersect drop duplicate names, but each Single
            // below throws if a name appears twice in its list.
            var serviceCodesToAdd = updateServices.Select(x => x.ServiceName).Except(currentServices.Select(x => x.ServiceName)).ToList();
            var serviceCodesUnchanged = currentServices.Select(x => x.ServiceName).Except(updateServices.Select(x => x.ServiceName)).ToList();
            var serviceCodesToUpdate = currentServices.Select(x => x.ServiceName).Intersect(updateServices.Select(x => x.ServiceName)).ToList();

            //Add
            foreach (var serviceName in serviceCodesToAdd)
            {
                var lat = updateServices.Single(x => x.ServiceName.Equals(serviceName));
                // Only the name, display name, description and status are copied; Id,
                // LastModifiedDate and Active are not set here.
                _context.Insert(new WindowsService
                {
                    ServiceName = lat.ServiceName,
                    DisplayName = lat.DisplayName,
                    Description = lat.Description,
                    Status = lat.Status
                });
            }

            //Removed
            foreach (var serviceName in serviceCodesUnchanged)
            {
                var lat = currentServices.Single(x => x.ServiceName.Equals(serviceName));
                // Stored services whose name is absent from the incoming list are deleted, so an
                // empty list deletes every record.
                _context.Delete(lat);
            }

            //Update
            foreach (var serviceName in serviceCodesToUpdate)
            {
                var currentService = currentServices.Single(x => x.ServiceName.Equals(serviceName));
                var updateService = updateServices.Single(x => x.ServiceName.Equals(serviceName));

                currentService.Status = updateService.Status;
                currentService.Description = updateService.Description;
                currentService.DisplayName = updateService.DisplayName;

                // ServiceName is the match key and is not changed.
                _context.Update(currentService);
            }
            // Inserts, deletes and updates are all queued on _context and saved in this one call.
            _context.Commit();
        }

        public void UpdateWindowsService(WindowsServiceDTO service)
        {
            // A name with no stored record is silently ignored. Unlike the list overload, this one
            // never inserts.
            var currentService = GetAll().FirstOrDefault(x => x.ServiceName.Equals(service.ServiceName));
            if (currentService == null)
            {
                return;
            }

            currentService.Status = service.Status;
            currentService.Description = service.Description;
            currentService.DisplayName = service.DisplayName;

            _context.Update(currentService);
            _context.Commit();
        }
    }
}
