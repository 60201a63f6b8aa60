/*
 * Serves Tag data as deferred queries built on the base DAO: raw entities come straight from
 * GetAll, while TagDTO rows come from running the GetActives query through the static Projection.
 * Projection returns a delegate that adds a Select to any Tag query, so the mapping stays in one
 * place and other callers can reuse it.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Tags
{
    public class DAOTag : DAO<Tag>, IDAOTag
    {
        public DAOTag(EfUnitOfWork context) : base(context)
        {
        }

        public DAOTag(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<Tag> GetAllEntities()
        {
            return GetAll();
        }

        public IQueryable<TagDTO> GetActiveTags()
        {
            var lists = Projection();

            return lists(GetActives());
        }

        /// <summary>
        /// StatusFormatted is derived from Active inside the Select expression, so true gives
        /// "ACTIVE" and false gives "INACTIVE" within the query itself.
        /// </summary>
        public static Func<IQueryable<Tag>, IQueryable<TagDTO>> Projection()
        {
            return t =>
                t.Select(
                    l => new TagDTO
                    {
                        Id = l.Id,
                        Code = l.Code,
                        Name = l.Name,
                        Description = l.Description,
                        Active = l.Active,
                        StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
                    });
        }
    }
}
