/*
 * Provides data access for label test groups on top of a generic DAO base and an Entity Framework
 * unit of work. The read methods return deferred queries, so filtering and projection run in the
 * database when the result is enumerated. GetByTest turns groups linked to given tests into label
 * DTOs. UpdateLabelTestGroupTests replaces a group's test links and commits. GridProjection
 * supplies a reusable shape for grid listings.
 */
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.LabelTestGroups
{
    public class DAOLabelTestGroup : DAO<LabelTestGroup>, IDAOLabelTestGroup
    {
        public DAOLabelTestGroup(EfUnitOfWork context) : base(context)
        {
        }

        public DAOLabelTestGroup(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #region IDAOLabelTestGroup

        public IQueryable<LabelTestGroup> GetAllLabelTestGroupEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Returns groups linked to at least one of testIds, and each group lists only its matching
        /// tests: for ids {1,2}, a group with tests 1 and 3 reports only test 1. An empty list
        /// yields no groups.
        /// </summary>
        public IEnumerable<LabelDTO> GetByTest(List<int> testIds)
        {
            var labelTestGroupQuery = GetAll(true)
                .Where(x => x.Tests.Any(t => testIds.Contains(t.Id)));

            var queryResult = labelTestGroupQuery
                .Select(l => new LabelDTO
                {
                    Id = l.Id,
                    Name = l.Name,
                    NumberOfLabels = l.NumberOfLabels,
                    FormatXmlContent = l.LabelFormat != null ? l.LabelFormat.XmlContent : string.Empty,
                    SpecimenType = l.SpecimenType.Code,
                    Tests = l.Tests.Where(t => testIds.Contains(t.Id)).Select(t => new TestLabelTestGroupDTO()
                    {
                        Id = t.Id,
                        Code = t.Code,
                        Name = t.Name,
                        AbbreviatedName = t.AbbreviatedName,
                        Active = t.Active
                    }).ToList(),
                    Active = l.Active
                });

            // The query has not run yet; it executes against the database each time the sequence
            // is enumerated.
            return queryResult;
        }

        public void UpdateLabelTestGroupTests(int entityId, IEnumerable<int> foreignIds)
        {
            // Tests is loaded with the group, so the assignment below replaces the group's current
            // links.
            var entity = _context.GetRepository<LabelTestGroup>().GetAll()
                .Where(t => t.Id == entityId)
                .Include(t => t.Tests)
                .FirstOrDefault();

            // An unknown entityId is ignored and nothing is committed.
            if (entity == null)
            {
                return;
            }

            // The set is replaced, not merged: tests missing from foreignIds are unlinked, ids
            // with no matching test are skipped, and an empty foreignIds clears every link.
            entity.Tests = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll()
                .Where(t => foreignIds.Contains(t.Id))
                .ToList();

            _context.Update(entity);
            _context.BulkCommit();
        }
        #endregion

        #region Projections

        /// <summary>
        /// Returned as a function so callers can apply it to an already filtered query. A missing
        /// format shows as an empty string.
        /// </summary>
        public static Func<IQueryable<LabelTestGroup>, IQueryable<LabelTestGroupDTO>> GridProjection()
        {
            return t => t.Select(l => new LabelTestGroupDTO()
            {
                Id = l.Id,
                Active = l.Active,
                Name = l.Name,
                Code = l.Code,
                LabelFormat = l.LabelFormat != null ? l.LabelFormat.Name : string.Empty,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE",
            });
        }
        #endregion
    }
}
