/*
 * City lookups and inserts built on DAO<City>. Each read method composes the shared Projection
 * onto a City query, so the CityDTO shape, including the state's name, is translated by the query
 * provider rather than built in memory.
 */
namespace MIVITIX.Core.Domain.Services.ZipCodes.Cities
{
   using System;
   using System.Linq;
   using System.Linq.Expressions;

   using AutoMapper;

   using MIVITIX.Core.DataTransferObjects.Locations;
   using MIVITIX.Core.Domain.Data.Entities.Locations;
   using MIVITIX.Core.Domain.Data.EntityFramework;
   using MIVITIX.Core.Domain.Data.EntityFramework.Services;

   public class DAOCity : DAO<City>, IDAOCity
   {
      public DAOCity(EfUnitOfWork context) : base(context)
      {
      }

      public DAOCity(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
      {

      }

      public IQueryable<City> GetAllEntities()
      {
         return GetAll();
      }

      public IQueryable<CityDTO> GetActiveCity()
      {
         return Projection().Invoke(GetActives());
      }

      public IQueryable<CityDTO> GetAllCity()
      {
         return Projection().Invoke(GetAll());
      }

      public IQueryable<CityDTO> GetCitiesByStateId(int id)
      {
         // The StateId filter is applied to entities before projecting, so it runs in the query.
         return Projection().Invoke(GetAll().Where(x => x.StateId == id));
      }

      public CityDTO GetBy(int stateId, string cityName)
      {
         // Uses a no-tracking query and returns the first city matching both state and exact name,
         // or null when none matches.
         return Projection().Invoke(GetAll(true).Where(x => x.StateId == stateId && x.Name == cityName)).FirstOrDefault();
      }

      public static Func<IQueryable<City>, IQueryable<CityDTO>> Projection()
      {
         return t => t.Select(l => new CityDTO()
         {
            Id = l.Id,
            Name = l.Name,
            Active = l.Active,
            StateId = l.StateId,
            StateName= l.State.Name

         });
      }

      /// <summary>
      /// Only StateId and Name are taken from the DTO; the new city is always active. The insert
      /// goes through the unit of work directly rather than the typed repository.
      /// </summary>
      public int InsertCity(CityDTO dto)
      {
         var entity = new City()

         {
            StateId = dto.StateId,
            Name = dto.Name,
            Active = true
         };
         _context.Insert(entity);
         _context.Commit(true);
         return entity.Id;
      }
   }
}
