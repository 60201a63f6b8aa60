/*
 * Reads case categories through the DAO base and maps each row to a CaseCategoryDTO with the
 * shared Projection, so every read returns the same shape. List methods return unexecuted queries
 * that run when the caller enumerates them; the single-id lookup runs at once.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.CaseCategories
{
  public class DAOCaseCategory : DAO<CaseCategory>, IDAOCaseCategory
  {
    public DAOCaseCategory(EfUnitOfWork context)
      : base(context)
    {
    }

    public DAOCaseCategory(string connectionString, SqlConfiguration configuration) 
      : base(connectionString, configuration)
    {
    }

    public IQueryable<CaseCategoryDTO> GetAllCaseCategories()
    {
      // The list methods pass true to GetAll while the id lookups below pass false.
      return Projection()(GetAll(true));
    }
    
    public IQueryable<CaseCategoryDTO> GetActiveCaseCategories()
    {
      return Projection()(GetActives());
    }

    public CaseCategoryDTO GetCaseCategoryById(int id)
    {
      // FirstOrDefault runs the query and yields null when no category has this id.
      return
        Projection()(GetAll(false)
          .Where(x => x.Id == id)
        ).FirstOrDefault();
    }

    /// <summary>
    /// Deferred: the query runs when the caller enumerates the result.
    /// </summary>
    public IEnumerable<CaseCategoryDTO> GetCaseCategoryById(IEnumerable<int> ids)
    {
      return
        Projection()(GetAll(false)
          .Where(x => ids.Contains(x.Id))
        );
    }

    /// <summary>
    /// StatusFormatted is derived from Active inside the query, e.g. Active true gives "Active" and
    /// false gives "Inactive".
    /// </summary>
    public static Func<IQueryable<CaseCategory>, IQueryable<CaseCategoryDTO>> Projection()
    {
      return (t =>
        t.Select(l => new CaseCategoryDTO
        {
          Id = l.Id,
          Active = l.Active,
          Name = l.Name,
          StatusFormatted = l.Active
            ? "Active"
            : "Inactive"
        }));
    }
  }
}
