/*
 * Maps TestCategory queries into TestCategoryDTO rows through one Select delegate held per
 * instance. GetAllDto applies it to the base GetAll query, and GetProjection hands out the same
 * delegate so callers can apply it to their own queries.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.TestCategories
{
    public class DAOTestCategory : DAO<TestCategory>, IDAOTestCategory
    {
        /// <summary>
        /// CommentsSingleLine swaps each Environment.NewLine in Comment for a space, so "a\r\nb"
        /// becomes "a b" where NewLine is "\r\n", while a lone "\n" stays.
        /// </summary>
        private readonly Func<IQueryable<TestCategory>, IQueryable<TestCategoryDTO>> Projection = t =>
            t.Select(l => new TestCategoryDTO
            {
                Id = l.Id,
                Active = l.Active,
                Name = l.Name,
                Comments = l.Comment,
                CommentsSingleLine = l.Comment.Replace(Environment.NewLine, " ")
            });

        public DAOTestCategory(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOTestCategory(EfUnitOfWork context) : base(context)
        {
            // The field is readonly but may still be set in a constructor; this one assigns the
            // same mapping the initializer already gave.
            Projection = t =>
                t.Select(l => new TestCategoryDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Name = l.Name,
                    Comments = l.Comment,
                    CommentsSingleLine = l.Comment.Replace(Environment.NewLine, " ")
                });
        }

        public IQueryable<TestCategoryDTO> GetAllDto()
        {
            return Projection(GetAll());
        }

        public Func<IQueryable<TestCategory>, IQueryable<TestCategoryDTO>> GetProjection()
        {
            return Projection;
        }
    }
}
