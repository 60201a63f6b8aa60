/*
 * Provides data access for comments, and also reads and writes the result-report comment stored on
 * tests through the shared unit of work. Comment reads share one static projection into
 * CommentDTO, applied over either the active or the full set. Comment edits load the entity, copy
 * the formatted description and hand it to the base Update. Test comment edits instead call Update
 * and Commit on the context directly, with concurrency checking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections.Common.Comments;

namespace MIVITIX.Core.Domain.Services.Comments
{
    public class DAOComment : DAO<Comment>, IDAOComment
    {
        public DAOComment(EfUnitOfWork context) : base(context)
        {
        }

        public DAOComment(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }

        public IQueryable<CommentDTO> GetActiveComments()
        {
            // The projection is applied to the base's GetActives query, so filtering and mapping
            // stay in one deferred query.
            return Projection().Invoke(GetActives());
        }

        public IQueryable<CommentDTO> GetAllComments()
        {
            return Projection().Invoke(GetAll());
        }

        /// <summary>
        /// Returns the entities themselves rather than DTOs.
        /// </summary>
        public IQueryable<Comment> GetAllCommentsEntities()
        {
            return GetAll();
        }

        public CommentDTO GetByIdComment(int id)
        {
            return new CommentDTO(GetById(id));
        }

        public static Func<IQueryable<Comment>, IQueryable<CommentDTO>> Projection()
        {
            return t =>
                t.Select(l => new CommentDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Code = l.Code,
                    Description = l.Description,
                    DescriptionFormatted = l.DescriptionFormated,
                });
        }

        public void UpdateComments(CommentDTO dto)
        {
            var item = GetById(dto.Id);
            // Only the formatted description is taken from the DTO; its Description, Code and
            // Active values are not written.
            item.DescriptionFormated = dto.DescriptionFormatted;
            Update(item);
        }
        
        public Dictionary<int, string> GetTestReportComments()
        {
            // Reaches the Test repository through the same context instead of this DAO's own
            // entity type.
            IQueryable<Test> testRepo = _context.GetRepository<Test>().GetAll();
            // Only Id and the comment are selected, and each test becomes one entry keyed by Id.
            // Null comments are kept as null values.
            return testRepo.Select(t => new {t.Id, t.ResultReportComments}).ToDictionary(k => k.Id, v => v.ResultReportComments);
        }

        public void UpdateTestComment(int Id, string comment)
        {
            var test = _context.GetRepository<Test>().GetById(Id);
            test.ResultReportComments = comment;
            _context.Update(test);
            // The change is committed right away with checkConcurrency set to true, unlike
            // UpdateComments, which calls only the base Update.
            _context.Commit(checkConcurrency: true);
        }
    }
}
