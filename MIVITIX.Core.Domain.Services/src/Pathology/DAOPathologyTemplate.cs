/*
 * Reads and writes pathology templates, each holding a name, a generated code and a byte array of
 * template content. The read methods return queries mapped through the static Projection, which
 * leaves out the template bytes. The content and the name are fetched by id in separate
 * single-column queries. InsertTemplate commits at once and returns the new key.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Pathology
{
    public class DAOPathologyTemplate : DAO<PathologyTemplates>, IDAOPathologyTemplate
    {
        public DAOPathologyTemplate(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }
        
        public DAOPathologyTemplate(EfUnitOfWork context)
            : base(context) { }

        public IQueryable<PathologyTemplateDTO> GetActives()
        {
            // The call must name base: this method hides the inherited parameterless GetActives,
            // so an unqualified call would recurse into itself.
            IQueryable<PathologyTemplates> query = base.GetActives();
            return Projection().Invoke(query);
        }
        public IQueryable<PathologyTemplateDTO> GetAllEntities()
        {
            return Projection()(GetAll());
        }

        public IQueryable<PathologyTemplates> GetAll()
        {
            return GetAll(false);
        }
        
        public byte[] GetTemplate(int id)
        {
            // Selects only the byte column, so the rest of the row is not loaded. Returns null
            // when no template has this id.
            return GetAll().Where(t => t.Id == id).Select(t => t.Templates).SingleOrDefault();
        }

        public string GetTemplateName(int id)
        {
            return GetAll().Where(t => t.Id == id).Select(t => t.Name).SingleOrDefault();
        }
        
        public void UpdateTemplate(int id, string name, byte[] template)
        {
            var entity = GetById(id);
            entity.Name = name;
            entity.Templates = template;
            Update(entity);
        }

        public int InsertTemplate(string name, byte[] template)
        {
            // Seeding from a new Guid's hash gives each call its own sequence. The code joins two
            // numbers from 0 to 999 with a dash, for example "417-82".
            var rand = new Random(Guid.NewGuid().GetHashCode());
            string code = string.Format("{0}-{1}", rand.Next(1000), rand.Next(1000));

            PathologyTemplates newRecord = new PathologyTemplates
            {
                Code = code,
                Name = name,
                Templates = template,
            };

            _context.Insert(newRecord);
            _context.Commit(true);

            return newRecord.Id;
        }
        
        /// <summary>
        /// Returned as a delegate, but the inner lambda still binds to Queryable.Select as an
        /// expression, so the mapping runs inside the query and not in memory.
        /// </summary>
        public static Func<IQueryable<PathologyTemplates>, IQueryable<PathologyTemplateDTO>> Projection()
        {
            return t => t.Select(l => new PathologyTemplateDTO {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name
            });
        }
    }
}
