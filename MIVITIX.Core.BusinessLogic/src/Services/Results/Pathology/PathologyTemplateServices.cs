/*
 * Reads pathology templates through an Entity Framework unit of work. GetAll and GetActives return
 * DTO queries mapped by AutoMapper, while GetTemplateById loads one template's binary DTO right
 * away. All three go through the single _context, so queries from GetAll and GetActives must be
 * enumerated before Dispose releases it.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Projections;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    public partial class PathologyTemplateServices : IBasicOperationService<PathologyTemplateDTO>, IDisposable, IPathologyTemplateServices
    {
        /// <summary>
        /// Created in the constructor and released in Dispose; every read in this class goes
        /// through it.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PathologyTemplateServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<PathologyTemplateDTO> GetAll()
        {
            // The fully qualified name is the same PathologyTemplates entity used below. ProjectTo
            // puts the DTO mapping into the query, which runs only when enumerated.
            return _context.GetRepository<Domain.Data.Entities.Results.Pathology.PathologyTemplates>().GetAll(true).ProjectTo<PathologyTemplateDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<PathologyTemplateDTO> GetActives()
        {
            // The repository's GetActives decides which templates count as active; this method
            // only adds the DTO mapping.
            return _context.GetRepository<Domain.Data.Entities.Results.Pathology.PathologyTemplates>().GetActives().ProjectTo<PathologyTemplateDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public PathologyTemplateBinaryDTO GetTemplateById(int templateId)
        {
            // Unlike GetAll, this runs the query at once. SingleOrDefault returns null when no
            // template has the id and throws if more than one does. Filtering before ProjectTo
            // means only the matching row is mapped.
            return _context.GetRepository<PathologyTemplates>()
                .GetAll(true)
                .Where(t => t.Id == templateId)
                .ProjectTo<PathologyTemplateBinaryDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .SingleOrDefault();
        }
        /// <summary>
        /// The grids read PathologyTemplateDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<PathologyTemplateDTO>.Add(PathologyTemplateDTO instance) => throw new global::System.NotSupportedException();
        /// <summary>
        /// Like Add, these explicit members are reachable only through the interface and always
        /// throw NotSupportedException.
        /// </summary>
        bool IBasicOperationService<PathologyTemplateDTO>.Edit(PathologyTemplateDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyTemplateDTO>.Edit(global::System.Collections.Generic.IEnumerable<PathologyTemplateDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyTemplateDTO>.Validate(PathologyTemplateDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PathologyTemplateDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyTemplateDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<PathologyTemplateDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PathologyTemplateDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
