/*
 * Serves pathology prefixes, their tests and their comments by passing its calls on to a
 * DAOPathologyPrefix built from the connection string and configuration. Queries come back as DTOs
 * or entities, and tests are listed, counted and updated by prefix id. The ICommentHandler members
 * read and write the comment of a prefix. Disposing the service disposes that DAO.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Pathology;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    public class PathologyPrefixeService :                   
        IPathologyPrefixeService, ICommentHandler
    {
        #region Fields

        /// <summary>
        /// Not readonly; it is set only in the constructor, and every method below goes through it.
        /// </summary>
        private IDAOPathologyPrefix _dao;

        #endregion

        #region Constructors

        /// <inheritdoc />
        public PathologyPrefixeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOPathologyPrefix(connectionString, configuration);
        }

        #endregion

        #region Public Methods       

        public IQueryable<PathologyPrefixDTO> GetAll()
        {
            return _dao.GetAllPathologyPrefix();
        }

        public IQueryable<PathologyPrefixDTO> GetActives()
        {
            return _dao.GetActivePathologyPrefix();
        }

       /// <inheritdoc />
        public void Dispose()
        {            
            _dao?.Dispose();
        }

        /// <inheritdoc />
        public IQueryable<PathologyPrefix> GetAllEntities()
        {
            // Returns null instead of calling the DAO when _dao is null.
            return _dao?.GetAllEntities();
        }        

        public IList<TestBasicDTO> GetTests()
        {
            return _dao.GetTests();
        }

        public IList<int> GetTestIds(int id)
        {
            return _dao.GetTestIds(id);
        }

        public void UpdateTests(int id, IList<int> dtoTestIds)
        {
           _dao.UpdateTests(id, dtoTestIds);

        }

        #region ICommentHandler

        /// <inheritdoc />
        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        /// <inheritdoc />
        public void UpdateComments(int id, string comment)
        {            
            _dao.UpdateComments(id, comment);
        }

        #endregion

        #endregion

        public int GetTestCount(int id)
        {
         return _dao.GetTestCount(id);
         }

        /// <summary>
        /// Public delegate field that turns a PathologyPrefix query into grid DTOs; StatusFormatted
        /// is "ACTIVE" when Active is true and "INACTIVE" otherwise. Because it is a field, callers
        /// can assign a different projection.
        /// </summary>
        public global::System.Func<IQueryable<PathologyPrefix>, IQueryable<PathologyPrefixDTO>> GridProjection = domain => domain.Select(x => new PathologyPrefixDTO
        {
            Id = x.Id,
            Name = x.Name,
            Code = x.Code,          
            Active = x.Active,
            StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE"
            
        });
    }
}
