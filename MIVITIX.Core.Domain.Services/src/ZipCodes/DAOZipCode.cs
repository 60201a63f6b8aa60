/*
 * Zip code lookups and inserts built on DAO<ZipCode>. Queries pass through Projection, which
 * flattens the city, state and country names into each ZipCodeDTO through navigation properties.
 */
namespace MIVITIX.Core.Domain.Services.ZipCodes
{
   using System;
   using System.Linq;
   using System.Linq.Expressions;

   using AutoMapper;

   using MIVITIX.Core.DataTransferObjects.Locations;
   using MIVITIX.Core.Domain.Data.Entities.Locations;
   using MIVITIX.Core.Domain.Data.EntityFramework;
   using MIVITIX.Core.Domain.Data.EntityFramework.Services;

   public class DAOZipCode : DAO<ZipCode>, IDAOZipCode
   {
      public DAOZipCode(EfUnitOfWork context) : base(context)
      {
      }

      public DAOZipCode(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
      {
      }

      public IQueryable<ZipCode> GetAllEntities()
      {
         return GetAll();
      }

      public IQueryable<ZipCodeDTO> GetActiveZipCodes()
      {
         return Projection().Invoke(GetActives());
      }

      public IQueryable<ZipCodeDTO> GetAllZipCodes()
      {
         return Projection().Invoke(GetAll());
      }

      public ZipCodeDTO GetBy(int cityId, string zipCode)
      {
         // No-tracking lookup of the first code matching both city and exact code text; null when
         // nothing matches.
         return Projection().Invoke(GetAll(true).Where(x => x.CityId == cityId && x.Code == zipCode)).FirstOrDefault();
      }

      /// <summary>
      /// The DTO carries names only; CityId is not filled in, so callers that need it must use
      /// GetAllEntities.
      /// </summary>
      public static Func<IQueryable<ZipCode>, IQueryable<ZipCodeDTO>> Projection()
      {
         return t => t.Select(l => new ZipCodeDTO()
         {
           Id = l.Id,
            Active = l.Active,
            Code = l.Code,
            CityName = l.City.Name,
            StateName = l.City.State.Name,
            CountryName = l.City.State.Country.Name,
   });
      }

      /// <summary>
      /// CityId and Code come from the DTO and Active is forced to true; any Id or Active value on
      /// the DTO is ignored.
      /// </summary>
      public int InsertZipCode(ZipCodeDTO dto)
      {
         var entity = new ZipCode()
         {
            CityId = dto.CityId,            
            Code = dto.Code,
            Active = true
         };
         _context.Insert(entity);
         _context.Commit(true);
         return entity.Id;
      }
   }
}
