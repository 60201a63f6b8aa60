/*
 * Wraps a pathology template data-access object, passing each call for listing, reading, naming,
 * updating and inserting templates straight to it, and releasing it in Dispose. GridProjection
 * needs no instance and turns a template query into grid DTOs with a readable status text.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Services.Pathology;
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    public class PathologyService : IDisposable
    {
        /// <summary>
        /// Created in the constructor from the same arguments and owned by this instance, which
        /// releases it in Dispose.
        /// </summary>
        private readonly IDAOPathologyTemplate _dao;

        public PathologyService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPathologyTemplate(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<PathologyTemplateDTO> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<PathologyTemplates> GetAll()
        {
            return _dao.GetAll(false);
        }

        public byte[] GetTemplate(int id)
        {
            return _dao.GetTemplate(id);
        }

        public string GetTemplateName(int id)
        {
            return _dao.GetTemplateName(id);
        }

        public void UpdateTemplate(int id, string name, byte[] template)
        {
            _dao.UpdateTemplate(id, name, template);
        }

        public int InsertTemplate(string name, byte[] template)
        {
            return _dao.InsertTemplate(name, template);
        }

        /// <summary>
        /// Returns a function rather than data, so applying it to a template query only extends
        /// that query. For example, a template with Active false yields StatusFormatted "INACTIVE",
        /// and one with Active true yields "ACTIVE".
        /// </summary>
        public static Func<IQueryable<PathologyTemplates>, IQueryable<PathologyTemplateDTO>> GridProjection()
        {
            return t => from l in t
                        select new PathologyTemplateDTO()
                        {
                            Id = l.Id,
                            Code = l.Code,
                            Name = l.Name,
                            Active = l.Active,
                            StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
                        };
        }
    }
}
