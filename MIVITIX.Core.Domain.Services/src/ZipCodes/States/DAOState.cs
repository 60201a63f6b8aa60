/*
 * Read-only state lookups built on DAO<State>, projecting each state into a StateDTO that carries
 * its country's name. It adds no insert method; Insert and Update are inherited from DAO.
 */
namespace MIVITIX.Core.Domain.Services.ZipCodes.States
{
   using System;
   using System.Linq;
   using System.Linq.Expressions;

   using AutoMapper;

   using MIVITIX.Core.DataTransferObjects.Locations;
   using MIVITIX.Core.Domain.Data.Entities.Locations;
   using MIVITIX.Core.Domain.Data.EntityFramework;
   using MIVITIX.Core.Domain.Data.EntityFramework.Services;

   public class DAOState : DAO<State>, IDAOState
   {

      public DAOState(EfUnitOfWork context) : base(context)
      {

      }

      public DAOState(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
      {

      }

      public IQueryable<State> GetAllEntities()
      {
         return GetAll();
      }

      public IQueryable<StateDTO> GetActiveStates()
      {
         return Projection().Invoke(GetActives());
      }

      public IQueryable<StateDTO> GetAllStates()
      {
         return Projection().Invoke(GetAll());
      }

      public StateDTO GetBy(int countryId, string stateCode)
      {
         // Matches on country and exact USPCode, not on the state name, using a no-tracking query;
         // returns null when no state matches.
         return Projection().Invoke(GetAll(true).Where(x => x.CountryId == countryId && x.USPCode == stateCode)).FirstOrDefault();
      }

      public static Func<IQueryable<State>, IQueryable<StateDTO>> Projection()
      {
         // The DTO's Country property holds the country's name, read through the Country
         // navigation property, not its id.
         return t => t.Select(l => new StateDTO()
         {
            Id = l.Id,
            Active = l.Active,
            USPCode = l.USPCode,
            Name = l.Name,
            Country = l.Country.Name,
         });
      }
   }
}
