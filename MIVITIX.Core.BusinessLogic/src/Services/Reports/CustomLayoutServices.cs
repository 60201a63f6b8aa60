/*
 * Stores and reads user custom layouts, mapping between CustomLayoutDTO and the UserCustomLayout
 * entity through a unit of work built from the connection string. Add and both Edit overloads run
 * Validate first, copy the DTO fields onto an entity with UpdateFromUserCustomLayout, and then
 * Commit. Reads go through the same repository. The service owns the unit of work and releases it
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Reports
{
  public class CustomLayoutServices: IBasicOperationService<CustomLayoutDTO>, IDisposable
  {
    /// <summary>
    /// Created in the constructor and owned by this service; every repository read and every Commit
    /// goes through it.
    /// </summary>
    private readonly IUnitOfWork _context;

    public CustomLayoutServices(string connectionString, SqlConfiguration configuration)
		{
		  _context = new EfUnitOfWork(connectionString);
		}
    public bool Add(CustomLayoutDTO instance)
    {
      // When validation fails, the method returns false without touching the store, and the
      // messages and duplicate expression are not passed back to the caller.
      if (!Validate(instance, out var messages, out var duplicateExpression)) return false;
      var userCustomLayout = new UserCustomLayout();
      UpdateFromUserCustomLayout(instance, ref userCustomLayout);
      _context.Insert(userCustomLayout);
      _context.Commit();
      // Copies the entity's key back after Commit, so the caller's DTO carries the stored Id.
      instance.Id = userCustomLayout.Id;
      return true;
    }

    public bool Edit(CustomLayoutDTO instance)
    {
      if (!Validate(instance, out var messages, out var duplicateExpression)) return false;
      // Loads the existing entity by the DTO's Id and updates it in place before Commit, with no
      // Insert.
      var userCustomLayout = _context.GetRepository<UserCustomLayout>().GetById(instance.Id);
      UpdateFromUserCustomLayout(instance, ref userCustomLayout);
      _context.Commit();
      return true;
    }

    public bool Edit(IEnumerable<CustomLayoutDTO> instances)
    {
      // Invalid DTOs are silently dropped. The method returns true whenever at least one DTO
      // validates, even if none of their Ids match a stored entity.
      var validInstance = instances.Where(x => Validate(x, out var messages, out var duplicateExpression)).ToList();
      if (!validInstance.Any()) return false;
      var ids = validInstance.Select(x => x.Id).ToList();
      foreach (var item in _context.GetRepository<UserCustomLayout>().GetById(ids).ToList())
      {
        var customLayout = item;
        // SingleOrDefault throws if two valid DTOs share the same Id.
        var dto = validInstance.SingleOrDefault(x => x.Id == customLayout.Id);
        if (dto != null) {
          UpdateFromUserCustomLayout(dto, ref customLayout);
          // Commit runs once for each matched entity, so updates already committed stay saved if a
          // later item throws.
          _context.Commit();
        }
      }
      return true;
    }

    public IQueryable<CustomLayoutDTO> GetAll()
    {
      // Returns a deferred query, where ProjectTo with the shared DataAccessMapper configuration
      // builds the DTO mapping into the query instead of loading entities first.
      return _context.GetRepository<UserCustomLayout>().GetAll().ProjectTo<CustomLayoutDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public bool Validate(CustomLayoutDTO entity, out List<string> messages,
      out global::System.Linq.Expressions.Expression<Func<CustomLayoutDTO, bool>> duplicateExpression)
    {
      // A new validator is built on each call and is given the UserCustomLayout repository
      // alongside the DTO.
      var validator = new Validator<CustomLayoutDTO>();
      return validator.Validate(_context.GetRepository<UserCustomLayout>(), entity, out messages, out duplicateExpression);
    }

    public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<CustomLayoutDTO, TProperty>> fieldSelector,
      TProperty propertyValue, out List<string> messages,
      out global::System.Linq.Expressions.Expression<Func<CustomLayoutDTO, bool>> duplicateExpression)
    {
      messages = new List<string>();
      duplicateExpression = x => false;
      return true;
    }

    public byte[] GetLayoutById(int Id)
    {
      // Only the Layout column is selected inside the query. Single throws when no row, or more
      // than one, has the Id.
      return _context.GetRepository<UserCustomLayout>().GetAll().Where(t => t.Id == Id).Select(t => t.Layout).Single();
    }

    public void Dispose()
    {
      _context?.Dispose();
    }
    /// <summary>
    /// Copies six fields from the DTO to the entity. Id is not copied, so Edit keeps the loaded
    /// entity's key and Add reads its key back after Commit.
    /// </summary>
    private void UpdateFromUserCustomLayout(CustomLayoutDTO dto, ref UserCustomLayout entity)
    {
      entity.Name = dto.Name;
      entity.Description = dto.Description;
      entity.UserId = dto.UserId;
      entity.Form = dto.Form;
      entity.Layout = dto.Layout;
      entity.Active = dto.Active;
    }
  }
}
