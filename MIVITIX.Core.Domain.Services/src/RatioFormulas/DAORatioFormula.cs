/*
 * Reads ratio formula rows and exposes them as RatioFormulaDTO queries, either all rows, active
 * rows, or rows matched by test or by formula item test. Every method passes its query through
 * Projection, so the rows are filtered before any mapping takes place.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.RatioFormulas
{
    public class DAORatioFormula : DAO<RatioFormulaItemTest>, IDAORatioFormula
    {
        public DAORatioFormula(string connectionString, SqlConfiguration configuration) : base( connectionString,
            configuration)
        {
        }

        public DAORatioFormula(EfUnitOfWork context) : base(context)
        {
        }

        public IQueryable<RatioFormulaDTO> GetAllRatioFormula()
        {
            return Projection(GetAll(false));
        }

        public IQueryable<RatioFormulaDTO> GetActiveRatioFormula()
        {
            return Projection(GetActives());
        }

        public IEnumerable<RatioFormulaDTO> GetRatioFormulaByTest(int testId)
        {
            // The return type is IEnumerable, but the value is still the projected query, so it
            // runs only when enumerated.
            return Projection(GetAll(false).Where(x=>x.TestId==testId));
        }

        public IEnumerable<RatioFormulaDTO> GetRatioFormulaByItemTest(int testId)
        {
            // Despite the parameter name, the match is on FormulaItemTestId, so this finds the
            // rows in which the given test is a formula item.
            return Projection(GetAll(false).Where(x=>x.FormulaItemTestId==testId));
        }

        private IQueryable<RatioFormulaDTO> Projection(IQueryable<RatioFormulaItemTest> query)
        {
            return query.Select(x => new RatioFormulaDTO
            {
                Id = x.Id,
                TestId = x.TestId,
                FormulaItemTestId = x.FormulaItemTestId,
                FormulaItemName = x.FormulaItemName,
                RatioFormula = x.RatioFormula,
                Active = x.Active
            });
        }
    }
}
