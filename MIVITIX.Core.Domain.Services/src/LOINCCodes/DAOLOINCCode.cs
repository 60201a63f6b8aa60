/*
 * Exposes LOINC codes as queryable DTOs. Both public queries pass an entity query from the base
 * class through one shared Select projection, so callers can keep filtering or paging the returned
 * IQueryable before it runs.
 */
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.LOINCCodes
{
    public class DAOLOINCCode : DAO<LoincCode>, IDAOLOINCCode
    {
        public DAOLOINCCode(EfUnitOfWork context) : base(context) { }

        public DAOLOINCCode(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Uses the base GetAll(true) query, while GetActiveLoincCodes uses GetActives; both end in
        /// the same projection.
        /// </summary>
        public IQueryable<LOINCCodeDTO> GetAllLoincCodes()
        {
            return Projection(GetAll(true));
        }

        public IQueryable<LOINCCodeDTO> GetActiveLoincCodes()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Copies only Id, Code, OrderCode, ResultCode and Active, so any other DTO property stays
        /// at its default unless it is added here.
        /// </summary>
        private IQueryable<LOINCCodeDTO> Projection(IQueryable<LoincCode> query)
        {
            return query.Select(l => new LOINCCodeDTO() 
                               {
                                   Id = l.Id,
                                   Code = l.Code,                              
                                   OrderCode = l.OrderCode,
                                   ResultCode = l.ResultCode,
                                   Active = l.Active
                               }
            );
        }
    }
}
