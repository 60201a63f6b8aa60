/*
 * Reads measuring units either as entities or as DTOs. Both paths start from the same
 * GetAll(false) query, so they cover the same rows. The DTO mapping is a public static function,
 * so other code can apply it to its own MeasuringUnit queries without an instance.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.LOINCCodes.UnitsOfMeasure
{
    public class DAOUnitOfMeasure : DAO<MeasuringUnit>, IDAOUnitOfMeasure
    {
        public DAOUnitOfMeasure(EfUnitOfWork context) : base(context) { }

        public DAOUnitOfMeasure(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public IQueryable<MeasuringUnit> GetAllUnitsOfMeasureEntities()
        {
            return GetAll(false);
        }

        public IQueryable<UnitOfMeasureDTO> GetAllUnitsOfMeasure()
        {
            // Projection() first builds the mapping function, and the second call applies it to
            // the query.
            return Projection()(GetAll(false));
        }

        /// <summary>
        /// Each call returns a new delegate. Its inner Select still runs on the IQueryable, so the
        /// mapping is composed into the database query rather than run in memory.
        /// </summary>
        public static Func<IQueryable<MeasuringUnit>, IQueryable<UnitOfMeasureDTO>> Projection()
        {
            return t => t.Select(l => new UnitOfMeasureDTO()
                                        {
                                            Id = l.Id,
                                            LongName = l.LongName,
                                            ShortName = l.ShortName,
                                            Active = l.Active
                                        }
            );
        }
    }
}
