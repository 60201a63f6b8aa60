/*
 * Builds queries over label formats from the shared unit of work: one filters rows by a list of
 * names, and a static projection turns label format queries into DTO queries with a status text.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using System;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.LabelFormats
{
    /// <summary>
    /// Data Access Object for an label format (bartender documents)
    /// </summary>
    public class DAOLabelFormat : DAO<LabelFormat>, IDAOLabelFormat
    {
        public DAOLabelFormat(EfUnitOfWork context) : base(context)
        {
        }

        public DAOLabelFormat(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Get all of label format that matches the specified name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IQueryable<LabelFormat> GetAllLabelFormatByName(List<string> name)
        {
            // The query starts from the repository's GetActives and is returned unexecuted, so
            // callers can still filter it or pass it to Projection.
            var baseQry = _context.GetRepository<LabelFormat>().GetActives();
            // Only the list entries are upper-cased, so the requested name "shipping" matches a
            // stored "SHIPPING" but not "Shipping".
            var qry = baseQry.Where(x => name.Any(y => y.ToString().ToUpper() == x.Name));
            return qry;
        }

        /// <summary>
        /// Projection for Label Format
        /// </summary>
        /// <returns></returns>
        public static Func<IQueryable<LabelFormat>, IQueryable<LabelFormatDTO>> Projection()
        {
            // Select is added onto the query itself, so nothing runs until it is enumerated;
            // StatusFormatted is "ACTIVE" when Active is true and "INACTIVE" otherwise.
            Func<IQueryable<LabelFormat>, IQueryable<LabelFormatDTO>> q = t => t.Select(l => new LabelFormatDTO
            {
                Id = l.Id,
                Active = l.Active,
                StatusFormatted = (l.Active == true ? "ACTIVE" : "INACTIVE"),
                Name = l.Name,
                Description = l.Description,
                XmlContent = l.XmlContent
            });

            return q;
        }
    }
}
