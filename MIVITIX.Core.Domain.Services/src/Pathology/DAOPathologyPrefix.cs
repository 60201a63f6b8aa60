/*
 * Reads and maintains pathology prefixes and the tests linked to each one, built on the generic
 * DAO base. Read methods start from the base GetAll(false) or GetActives query and either return
 * it or reshape it through Projection into PathologyPrefixDTO rows. UpdateTests and UpdateComments
 * load a prefix by id, change it and save it. UpdateTests builds a DAOTest on the same _context,
 * so the tests it loads join the prefix's unit of work.
 */
#region Namespaces
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Tests;
#endregion //Namespaces

namespace MIVITIX.Core.Domain.Services.Pathology
{
    public class DAOPathologyPrefix : DAO<PathologyPrefix>, IDAOPathologyPrefix
    {
        #region Constructors

        public DAOPathologyPrefix(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        public DAOPathologyPrefix(EfUnitOfWork context)
            : base(context)
        { }

        #endregion //Constructors

        /// <summary>
        /// Projection extracted for reuse
        /// Do not include tests
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public IQueryable<PathologyPrefixDTO> Projection(IQueryable<PathologyPrefix> query)
        {
            // TestCount reads Tests.Count inside the query expression, so only the number is
            // computed and the linked tests are not loaded into the DTO.
            return query.Select(
             x => new PathologyPrefixDTO
             {
                 Id = x.Id,
                 Name = x.Name,
                 Code = x.Code,
                 Active = x.Active,
                 TestCount = x.Tests.Count
             }
         );
        }

        /// <summary>
        /// Get all PathologyPrefixDTO Joined entities
        /// </summary>
        /// <returns></returns>
        public IQueryable<PathologyPrefixDTO> GetAllPathologyPrefix()
        {
            // The result stays an IQueryable, so callers can add filters or paging before it runs.
            return Projection(GetAll(false));
        }

        public IQueryable<PathologyPrefixDTO> GetActivePathologyPrefix()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Get all Pathology prefix entities 
        /// </summary>
        /// <returns></returns>
        public IQueryable<PathologyPrefix> GetAllEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Gets all Tests label (id, name, shortname, code)
        /// </summary>
        /// <returns></returns>
        public IList<TestBasicDTO> GetTests()
        {
            // ToList runs the query at once, so the caller gets a fixed list rather than a
            // deferred query.
            return (from t in new DAOTest(_context).GetActives()
                                      select new TestBasicDTO()
                                      {
                                          Id = t.Id,
                                          Code = t.Code,
                                          Name = t.Name,
                                          ShortName = t.ShortName
                                      }).ToList();
        }

        /// <summary>
        /// Gets list of Test Ids
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<int> GetTestIds(int id)
        {
            // Returns an empty list when no prefix has this id, because the Where then leaves
            // nothing to flatten.
            return GetAll(false)
                .Where(t => t.Id == id)
                .SelectMany(t => t.Tests)
                .Select(t => t.Id)
                .ToList();
        }
        
        /// <summary>
        /// Gets total of test items
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetTestCount(int id)
        {
            // Counts the same set as GetTestIds without materializing it; an unknown id gives 0.
            return GetAll(false)
                .Where(t => t.Id == id)
                .SelectMany(t => t.Tests)
                .Count();
        }

        /// <summary>
        /// Updates the tests in the pathology prefix table
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dtoTestIds"></param>
        public void UpdateTests(int id, IList<int> dtoTestIds)
        {
            var item = GetById(id);
            var test = new DAOTest(_context);
            // These are tests that are already linked and still requested, and they are kept. For
            // example, linked 1,2,3 and dtoTestIds 2,3,4 give equal 2,3.
            var equal = item.Tests.Where(x => dtoTestIds.Contains(x.Id)).ToList();

            // ToList snapshots the links to drop before any Remove, so item.Tests is not changed
            // while Except still enumerates it. In the example, test 1 is unlinked.
            foreach (var unLink in item.Tests.Except(equal).ToList())
            {
                item.Tests.Remove(unLink);
            }

            // These are the requested ids not yet linked, 4 in the example. Except also collapses
            // repeated ids, so a test is not added twice.
            var items = dtoTestIds.Except(equal.Select(x => x.Id)).ToList();

            foreach (var newLink in test.GetById(items, false, 1000).ToList())
            {
                item.Tests.Add(newLink);
            }
            // Removals and additions are handed to the context together and committed in this one
            // step.
            _context.Update(item);
            _context.BulkCommit(true);
        }

        public string GetCommentById(int id)
        {
            // SingleOrDefault gives null for an unknown id and throws if more than one row
            // matches.
            return GetAll(false).Where(t => t.Id == id).Select(t => t.Comments).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            var entity = GetById(id);
            entity.Comments = comment;
            Update(entity);
        }
    }
}
