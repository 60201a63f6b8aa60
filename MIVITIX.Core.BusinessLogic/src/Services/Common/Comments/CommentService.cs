/*
 * Reads and updates comments by forwarding each call to a DAOComment that is built in the
 * constructor and disposed in Dispose. Reads return CommentDTO queries or single DTOs, raw Comment
 * entities, and a map of test report comments keyed by int. Writes go through UpdateComments for a
 * whole DTO and through UpdateTestComment for one id and its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Comments;

namespace MIVITIX.Core.BusinessLogic.Services.Common.Comments
{
    public class CommentService : IDisposable
    {
        readonly IDAOComment _dao;

        public CommentService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOComment(connectionString, configuration);
        }

        public void Dispose() => _dao?.Dispose();


        /// <summary>
        /// Active comments and all comments come from separate DAO methods, and the DAO decides
        /// what counts as active.
        /// </summary>
        public IQueryable<CommentDTO> GetActive() => _dao.GetActiveComments();

        public IQueryable<CommentDTO> GetAll()
        {
            return _dao.GetAllComments();
        }

        public CommentDTO GetById(int id)
        {
            return _dao.GetByIdComment(id);
        }

        public IQueryable<Comment> GetAllEntities()
        {
            return _dao.GetAllCommentsEntities();
        }

        public void UpdateComments(CommentDTO dto) => _dao.UpdateComments(dto);
        public Dictionary<int, string> GetTestReportComments() => _dao.GetTestReportComments();
        public void UpdateTestComment(int Id, string comment) => _dao.UpdateTestComment(Id, comment);
    }
}
