/*
 * Reads and updates pick-up day records through the base DAO's GetById and the shared unit of
 * work, and supplies a grid projection to DTOs. Each update method loads the entity by id, changes
 * one field, marks it updated and commits at once, so every call is its own save and callers need
 * no separate commit.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.PickUpDays
{
    public class DAOPickUpDay : DAO<PickUpDay>, IDAOPickUpDay
    {
        #region Constructors

        public DAOPickUpDay(EfUnitOfWork context) : base(context)
        {
        }

        public DAOPickUpDay(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }

        #endregion

        #region Projections

        public static Func<IQueryable<PickUpDay>, IQueryable<PickUpDayDTO>> GridProjection()
        {
            // Returned as a function so a caller can apply it to a pick-up day query it has
            // already filtered or sorted.
            return t => t.Select(l => new PickUpDayDTO
            {
                Id = l.Id,
                Code = l.Code,
                LockBoxId = l.LockBoxId,
                LockBoxLocation = l.LockBoxLocation,
                Active = l.Active,
                StatusFormatted = l.Active ? "Active" : "Inactive"
            });
        }

        #endregion

        #region Methods

        public string GetCommentsById(int id)
        {
            return GetById(id).Comments;
        }

        public void UpdateComments(int id, string comments)
        {
            var entity = GetById(id);
            entity.Comments = comments;
            // Update marks the loaded entity changed, and BulkCommit then writes it within this
            // same call.
            _context.Update(entity);
            _context.BulkCommit(true);
        }

        public void UpdateScheduler(int id, int? schedulerId)
        {
            var entity = GetById(id);
            // A null schedulerId is stored as given, leaving the day with no scheduler.
            entity.SchedulerId = schedulerId;
            _context.Update(entity);
            _context.BulkCommit(true);
        }

        #endregion
    }
}
