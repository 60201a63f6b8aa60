/*
 * Declares data access for job containers: DTO queries of all containers, of those matching an
 * entity predicate or of given ids, insertion, and deletion by a string job identifier.
 */
namespace MIVITIX.Core.Domain.Services.Jobs
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using MIVITIX.Core.Domain.Data.Entities.System;
    using MIVITIX.Core.DataTransferObjects.System;

    public interface IDAOJobContainer : IDAO<JobContainer>
    {
        IQueryable<JobContainerDTO> GetAllJobContainers();

        int InsertJobContainer(JobContainerDTO job);

        void Delete(string jobIdentifier);

        /// <summary>
        /// Takes a predicate choosing JobContainer rows and an expression building their new
        /// JobContainer values, so rows are selected by condition rather than by id.
        /// </summary>
        void UpdateJob(Expression<Func<JobContainer, bool>> predicate, Expression<Func<JobContainer, JobContainer>> setExpression);

        IQueryable<JobContainerDTO> GetByIds(IEnumerable<int> containerIds);

        IQueryable<JobContainerDTO> GetAllJobContainers(Expression<Func<JobContainer, bool>> predicate);
    }
}
