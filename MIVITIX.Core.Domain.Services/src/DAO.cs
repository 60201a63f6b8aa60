/*
 * Generic data access for any LISEntity type, handing each read and write to the repository that
 * the EfUnitOfWork returns for T. An instance either builds its own unit of work from a connection
 * string and optional settings, or wraps one the caller passes in. Reads return deferred queries.
 * Insert and Update commit at once. Dispose disposes whichever unit of work is held, including one
 * supplied by the caller.
 */
namespace MIVITIX.Core.Domain.Services
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Linq.Expressions;

   using AutoMapper;

   using Data.Entities;
   using Data.EntityFramework;
   using Data.EntityFramework.Services;

   public class DAO<T> : IDAO<T>, IDisposable where T : LISEntity
   {
      protected readonly string _connectionString;
      protected readonly SqlConfiguration _configuration;
      protected EfUnitOfWork _context;

      public DAO(string connectionString, SqlConfiguration configuration)
      {
         _connectionString = connectionString;
         _configuration = configuration;
         _context = new EfUnitOfWork(connectionString);
         // With a null configuration the new context keeps its own default proxy, change-detection
         // and lazy-loading settings.
         if (configuration != null)
         {
            _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
            _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
            _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
         }
      }

      /// <summary>
      /// With this constructor the connection string and configuration fields stay null; only the
      /// given unit of work is used.
      /// </summary>
      public DAO(EfUnitOfWork context)
      {
         _context = context;
      }

      public IQueryable<T> GetAll(bool noTracking = false)
      {
         return _context.GetRepository<T>().GetAll(noTracking);
      }

      public IQueryable<T> GetActives()
      {
         return _context.GetRepository<T>().GetActives();
      }

      public T GetById(int id)
      {
         return _context.GetRepository<T>().GetById(id);
      }

      public IQueryable<T> GetById(IEnumerable<int> ids, bool split = false, int chunkSize = 1000)
      {
         return _context.GetRepository<T>().GetById(ids, split, chunkSize);
      }

      public int Insert(T entity)
      {
         _context.GetRepository<T>().Insert(entity);
         // Id is read only after the commit, so it reflects whatever value saving assigned to the
         // entity.
         _context.Commit(true);
         return entity.Id;
      }

      public void Update(T entity)
      {
         _context.GetRepository<T>().Update(entity);
         _context.Commit(true);
      }

      public void Dispose()
      {
         _context?.Dispose();
      }
      public IEnumerable<int> GetIds(Expression<Func<T, bool>> predicate)
      {
         // A null predicate selects every row of T.
         var queryable = predicate != null ? _context.GetRepository<T>().GetAll().Where(predicate) : _context.GetRepository<T>().GetAll();
         var entityParam = Expression.Parameter(typeof(T), "t");
         // Builds the expression t => t.Id from LISEntity's Id getter, so the projection works for
         // any T and the provider can still translate it into a query that returns only ids.
         var selectExpression = Expression.Lambda<Func<T, int>>(Expression.Property(entityParam, (typeof(LISEntity).GetMethod("get_Id"))), entityParam);
         return queryable.Select(selectExpression);
      }
   }
}
