/*
 * Manages rows of a job queue, each with a status (Pending, Locked or Failed) and a lock owner,
 * through one owned data-access object. Workers find containers that are Pending or whose lock has
 * lapsed, claim them with TryLock, extend claims with RelockJobs while they work, and end them
 * with MakeFailedJob, MakePendingJob or ResetJobs. Every state change is a predicate-guarded bulk
 * update, so only rows still in the expected state are changed. TryLock's read-back by locker
 * identifier shows which of the requested rows this worker holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Jobs;
using MIVITIX.Core.Shared;

namespace MIVITIX.Core.BusinessLogic.Services.System
{
    using Enums = MIVITIX.Core.Shared.Enums;

    public class JobContainerService : IDisposable
    {
        /// <summary>
        /// Created in the constructor and released by Dispose, so every query and update runs
        /// through this one instance.
        /// </summary>
        private readonly IDAOJobContainer _dao;

        public JobContainerService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOJobContainer(connectionString, configuration);
        }

        public IQueryable<JobContainerDTO> GetAllJobContainers()
        {
            return _dao.GetAllJobContainers();
        }

        /// <summary>
        /// Returns at most count top-level containers (no parent identifier) that are Pending or
        /// Locked with a release time before checkDateTime; Take has no ordering, so which rows
        /// come back is left to the data source.
        /// </summary>
        public IQueryable<JobContainerDTO> GetJobContainersAvailable(int count, DateTime checkDateTime)
        {
            Expression<Func<JobContainer, bool>> where = x => string.IsNullOrEmpty(x.ParentIdentifier) &&
                (x.Status == Enums.JobStatus.Pending || (x.Status == Enums.JobStatus.Locked && x.ReleaseDateTime < checkDateTime));

            return _dao.GetAllJobContainers(where).Take(count);
        }

        /// <summary>
        /// Same availability filter as the count overload, restricted to the given identifiers and
        /// with no limit on how many are returned.
        /// </summary>
        public IQueryable<JobContainerDTO> GetJobContainersAvailable(IEnumerable<string> identifiers, DateTime checkDateTime)
        {
            Expression<Func<JobContainer, bool>> where = x => identifiers.Contains(x.Identifier) && string.IsNullOrEmpty(x.ParentIdentifier) &&
                (x.Status == Enums.JobStatus.Pending || (x.Status == Enums.JobStatus.Locked && x.ReleaseDateTime < checkDateTime));

            return _dao.GetAllJobContainers(where);
        }

        /// <summary>
        /// Unlike the list overloads, this does not require an empty parent identifier, so a child
        /// job can be returned too; null when the job is not available.
        /// </summary>
        public JobContainerDTO GetJobContainersAvailable(string jobIdentifier, DateTime checkDateTime)
        {
            Expression<Func<JobContainer, bool>> where = x => jobIdentifier == x.Identifier &&
                (x.Status == Enums.JobStatus.Pending || (x.Status == Enums.JobStatus.Locked && x.ReleaseDateTime < checkDateTime));

            return _dao.GetAllJobContainers(where).FirstOrDefault();
        }

        /// <summary>
        /// Returns the available children of one parent, using the same Pending-or-lapsed-lock
        /// rule.
        /// </summary>
        public IEnumerable<JobContainerDTO> GetJobContainersAvailableFromParent(string parentJobIdentifier, DateTime checkDateTime)
        {
            Expression<Func<JobContainer, bool>> where = x => parentJobIdentifier == x.ParentIdentifier &&
                (x.Status == Enums.JobStatus.Pending || (x.Status == Enums.JobStatus.Locked && x.ReleaseDateTime < checkDateTime));

            return _dao.GetAllJobContainers(where);
        }

        /// <summary>
        /// Returns only rows among the given identifiers that are in Failed status.
        /// </summary>
        public IEnumerable<JobContainerDTO> GetFailedJobContainer(IEnumerable<string> jobIdentifiers)
        {
            Expression<Func<JobContainer, bool>> where = x => jobIdentifiers.Contains(x.Identifier) && x.Status == Enums.JobStatus.Failed;
            return _dao.GetAllJobContainers(where);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// The release time comes from the current UTC clock, while the lapsed-lock test uses the
        /// caller's lockDateTime.
        /// </summary>
        public IEnumerable<int> TryLock(IEnumerable<int> ids, string locker, TimeSpan lockInterval, DateTime lockDateTime)
        {
            var releaseDate = DateTime.UtcNow + lockInterval;
            // Materialized once so the update predicate and the read-back both use the same id
            // list.
            List<int> containerIds = ids.ToList();

            try
            {
                // bulk -> update all jobs within the container as locked
                _dao.UpdateJob(
                    predicate: x => containerIds.Contains(x.Id) &&
                        (x.Status == Enums.JobStatus.Pending || (x.Status == Enums.JobStatus.Locked && x.ReleaseDateTime < lockDateTime)),
                    setExpression: x => new JobContainer
                    {
                        Status = Enums.JobStatus.Locked,
                        LockerIdentifier = locker,
                        LockDateTime = lockDateTime,
                        ReleaseDateTime = releaseDate
                    });
            }
            catch (Exception)
            {
                // Any exception during the update is treated as nothing locked, so the caller gets
                // an empty set.
                return Enumerable.Empty<int>();
            }

            // get confirmation of all jobs updated locked...
            return _dao.GetByIds(containerIds)
                .Where(x => x.LockerIdentifier == locker)
                .Select(x => x.Id);
        }

        public int Insert(JobContainerDTO job)
        {
            return _dao.InsertJobContainer(job);
        }

        public void Delete(string jobIdentifier)
        {
            _dao.Delete(jobIdentifier);
        }

        /// <summary>
        /// Only a row still in Locked status is failed; a Pending or already Failed row with this
        /// identifier is left unchanged.
        /// </summary>
        public void MakeFailedJob(string jobIdentifier, string message)
        {
            _dao.UpdateJob(
                x => x.Identifier == jobIdentifier && x.Status == Enums.JobStatus.Locked,
                x => new JobContainer
                {
                    Status = Enums.JobStatus.Failed,
                    FailedMessage = message
                });
        }

        /// <summary>
        /// Clears the locker but leaves ReleaseDateTime as it was; the row is Pending again and
        /// matches the availability queries.
        /// </summary>
        public void MakePendingJob(string jobIdentifier)
        {
            _dao.UpdateJob(
                x => x.Identifier == jobIdentifier && x.Status == Enums.JobStatus.Locked,
                x => new JobContainer
                {
                    Status = Enums.JobStatus.Pending,
                    LockerIdentifier = string.Empty
                });
        }

        /// <summary>
        /// Extends only locks this locker still holds. With a 5-minute interval at time t, rows
        /// whose release time is after t-5 get a new release time of t+5.
        /// </summary>
        public void RelockJobs(List<int> processing, string locker, TimeSpan lockInterval)
        {
            var currentReleaseDateLimit = DateTime.UtcNow - lockInterval;
            var nextReleaseDate = DateTime.UtcNow + lockInterval;


            _dao.UpdateJob(
                x => processing.Contains(x.Id) && x.Status == Enums.JobStatus.Locked && x.LockerIdentifier == locker && x.ReleaseDateTime > currentReleaseDateLimit,
                x => new JobContainer
                {
                    ReleaseDateTime = nextReleaseDate
                });
        }

        /// <summary>
        /// Applies to the given ids in any status, clearing both the locker and any failure
        /// message.
        /// </summary>
        public void ResetJobs(IEnumerable<int> ids)
        {
            _dao.UpdateJob(
                x => ids.Contains(x.Id),
                x => new JobContainer
                {
                    Status = Enums.JobStatus.Pending,
                    LockerIdentifier = string.Empty,
                    FailedMessage = string.Empty
                });
        }

        /// <summary>
        /// Checks for the identifier in any status, not only available jobs.
        /// </summary>
        public bool ExistJob(string identifier)
        {
            return _dao.GetAllJobContainers(predicate: x => x.Identifier == identifier).Any();
        }
    }
}
