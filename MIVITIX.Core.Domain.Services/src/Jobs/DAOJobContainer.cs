using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.DataTransferObjects.System;
using System.Linq;
using System;
using MIVITIX.Core.Shared.Enums;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Jobs
{
    /// <summary>
    /// Data Access Object for a container of job
    /// </summary>
    public class DAOJobContainer : DAO<JobContainer>, IDAOJobContainer
    {
        public DAOJobContainer(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }
        public DAOJobContainer(EfUnitOfWork context) : base(context) { }

        /// <summary>
        ///  Gets all the available job containers
        /// </summary>
        /// <returns></returns>
        public IQueryable<JobContainerDTO> GetAllJobContainers()
        {
            return Projection().Invoke(GetAll(false));
        }

        /// <summary>
        /// Gets all the available job containers based on the filter expression specified
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public IQueryable<JobContainerDTO> GetAllJobContainers(Expression<Func<JobContainer, bool>> predicate)
        {
            // The predicate is applied to the entity query before projection, so it filters on
            // JobContainer columns rather than on DTO fields.
            return Projection().Invoke(GetAll(false).Where(predicate));
        }

        /// <summary>
        /// Inserts a new job container data
        /// </summary>
        /// <param name="job"></param>
        public int InsertJobContainer(JobContainerDTO job)
        {
            // Only identifiers, job type and serialized data are copied from the DTO. Lock,
            // release, status and failure details are left at their entity defaults.
            JobContainer container = new JobContainer()
            {
                Identifier = job.Identifier,
                ParentIdentifier = job.ParentIdentifier,
                JobType = job.JobType,
                SerializedData = job.SerializedData
            };

            // Any exception from the insert or commit is passed on to the caller, so an Id is
            // only returned once the container has been saved.
            _context.Insert<JobContainer>(container);
            _context.Commit(true);
            return container.Id;
        }

        /// <summary>
        /// Deletes the selected jobs
        /// </summary>
        /// <param name="jobIdentifier">Identifier of the jobs that must be deleted</param>
        public void Delete(string jobIdentifier)
        {
            // This removes every container whose Identifier equals the given value, not just one
            // row. No commit is made here.
            _context.Delete<JobContainer>(x => x.Identifier == jobIdentifier);
        }


        /// <summary>
        /// Update the data of job container that matches the predicate
        /// </summary>
        /// <param name="predicate"></param>
        /// <param name="setExpression"></param>
        public void UpdateJob(Expression<Func<JobContainer, bool>> predicate, Expression<Func<JobContainer, JobContainer>> setExpression)
        {
            // This is a set-based update built from the two expressions. It is committed right
            // away, so the change takes effect without waiting for the caller.
            _context.Update<JobContainer>(predicate, setExpression);
            _context.Commit(true);
        }

        /// <summary>
        /// Get requested job containers
        /// </summary>
        /// <param name="containerIds"></param>
        /// <returns></returns>
        public IQueryable<JobContainerDTO> GetByIds(System.Collections.Generic.IEnumerable<int> containerIds)
        {
            return Projection().Invoke(_context.GetRepository<JobContainer>().GetById(containerIds, false, 1000));
        }

        /// <summary>
        /// Projection for JobContainer Data Transfer Object
        /// </summary>
        /// <returns></returns>
        private static Func<IQueryable<JobContainer>, IQueryable<JobContainerDTO>> Projection()
        {
            // Mapping stays private so every public read in this class returns the same DTO shape,
            // including lock, release and failure details.
            Func<IQueryable<JobContainer>, IQueryable<JobContainerDTO>> q = t => t.Select(l => new JobContainerDTO
            {
                Id = l.Id,
                Identifier = l.Identifier,
                ParentIdentifier = l.ParentIdentifier,
                LockerIdentifier = l.LockerIdentifier,
                Status = l.Status,
                JobType = l.JobType,
                SerializedData = l.SerializedData,
                LockDateTime = l.LockDateTime,
                ReleaseDateTime = l.ReleaseDateTime,
                FailedMessage = l.FailedMessage,
                Active = l.Active
            });

            return q;
        }
    }

}
