/*
 * Reads worksheets as entities or as WorksheetDTO queries, and keeps the set of tests linked to a
 * worksheet in step with a given list of ids. UpdateTests loads the worksheet, drops links whose
 * id is not wanted and adds the wanted tests that are not linked yet. It loads those tests through
 * a DAOTest on the same _context, then saves with one bulk commit.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace MIVITIX.Core.Domain.Services.Worksheets
{
    public class DAOWorksheet : DAO<Worksheet>, IDAOWorksheet
    {
        #region Construct
        public DAOWorksheet(EfUnitOfWork context) : base(context) { }

        public DAOWorksheet(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        #endregion

        #region Get

        public IQueryable<Worksheet> GetAllEntities()
        {
            return GetAll();
        }

        public IQueryable<WorksheetDTO> GetActiveWorksheets()
        {
            // GetActives comes from the base DAO, and the projection is applied on top without
            // running the query.
            return Projection()(GetActives());
        }

        public IQueryable<WorksheetDTO> GetAllWorksheets()
        {
            return Projection()(GetAll());
        }

        #endregion

        public IEnumerable<int> GetTests(int id)
        {
            // The ids are copied into a list, so callers get a finished result.
            return GetById(id).Tests.Select(x => x.Id).ToList();
        }

        public void UpdateTests(int id, IEnumerable<int> testIds)
        {
            var entity = GetById(id);
            // Sharing _context keeps the added tests tracked by the same unit of work as the
            // worksheet.
            var selectedTests = new DAOTest(_context);

            // Example: linked {1,2,3} and testIds {2,3,4} keep {2,3}, remove {1} and add {4}.
            var currentTests = entity.Tests.Where(x => testIds.Contains(x.Id)).ToList();

            //Delete Test
            foreach (var test in entity.Tests.Except(currentTests).ToList())
            {
                // ToList above takes a copy first, because removing items from entity.Tests while
                // enumerating it would throw.
                entity.Tests.Remove(test);
            }

            //Add new and distince Test
            var getTestTodAdd = testIds.Except(currentTests.Select(x => x.Id)).ToList();
            foreach (var test in selectedTests.GetById(getTestTodAdd).ToList())
            {
                entity.Tests.Add(test);
            }

            _context.Update(entity);
            // The removed and added links are saved in a single commit.
            _context.BulkCommit();
        }

        #region Projection

        /// <summary>
        /// Mapper Exr
        /// Preferable static and in extra class
        /// </summary>
        public static System.Func<IQueryable<Worksheet>, IQueryable<WorksheetDTO>> Projection()
        {
            // Returning a function lets the same mapping wrap any worksheet query, such as the
            // active or full set.
            return t => t
                 .Select(l => new WorksheetDTO
                 {
                     Id = l.Id,
                     Active = l.Active,
                     Code = l.Code,
                     Name = l.Name
                 });

        }
        #endregion
    }
}
