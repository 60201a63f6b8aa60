/*
 * Reads case subcategories as CaseSubcategoryDTOs and keeps one category's subcategory set in step
 * with a DTO list. RefreshCategories loads the category and works out which existing ids are
 * missing from the list. It then queues three kinds of change: DTOs with a positive Id rename
 * stored rows, DTOs with Id zero or less become new rows linked to the category, and the missing
 * ids are deleted. Before those deletes it clears the subcategory reference on any case pointing
 * at them. A single BulkCommit then persists everything.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.CaseSubcategories
{
  public class DAOCaseSubcategory : DAO<CaseSubCategory>, IDAOCaseSubcategory
  {
    public DAOCaseSubcategory(EfUnitOfWork context)
      : base(context)
    {
    }

    public DAOCaseSubcategory(string connectionString, SqlConfiguration configuration) 
      : base(connectionString, configuration)
    {
    }

    public IQueryable<CaseSubcategoryDTO> GetAllCaseSubcategories()
    {
      return Projection()(GetAll(true));
    }

    public IQueryable<CaseSubcategoryDTO> GetActiveCaseSubcategories()
    {
      return Projection()(GetActives());
    }

    public CaseSubcategoryDTO GetCaseSubcategoryById(int id)
    {
      return
        Projection()(GetAll(false)
          .Where(x => x.Id == id)
        ).FirstOrDefault();
    }

    public IEnumerable<CaseSubcategoryDTO> GetCaseSubcategoryById(IEnumerable<int> ids)
    {
      return
        Projection()(GetAll(false)
          .Where(x => ids.Contains(x.Id))
        );
    }

    public IEnumerable<CaseSubcategoryDTO> GetCaseSubcategoryByCategoryId(int id)
    {
      // The category filter is applied to entities before projection, so it is part of the query.
      return Projection()(GetAll(true).Where(x => x.CaseCategoryId == id));
    }

    public void RefreshCategories(int caseCategoryId, IList<CaseSubcategoryDTO> subcategoryDtos)
    {
      CaseCategory caseCategory = _context.GetRepository<CaseCategory>().GetById(caseCategoryId);
      // Ids of the subcategories the category holds before any changes are queued.
      IEnumerable<int> subcategoriesIds = caseCategory.Subcategories.Select(x => x.Id);
      IEnumerable<int> subcategoriesDtoIds = subcategoryDtos.Select(x => x.Id);
      // ToList fixes the delete set now, before new subcategories are attached. Example: stored
      // {3,5,7} and DTO ids {5,0} give {3,7}.
      List<int> toDeleteSubCategoriesIds = subcategoriesIds.Except(subcategoriesDtoIds).ToList();

      // Updates and inserts are queued before deletes; nothing is saved until BulkCommit below.
      UpdateSubcategories(subcategoryDtos);
      AddSubCategories(subcategoryDtos, caseCategory);
      DeleteSubCategories(toDeleteSubCategoriesIds);

      _context.BulkCommit(true);
    }

    private void AddSubCategories(IList<CaseSubcategoryDTO> subcategoryDtos, CaseCategory caseCategory)
    {
      // An Id of zero or less marks a DTO that has no stored row yet.
      IEnumerable<CaseSubcategoryDTO> subCategoryDtosToAdd = subcategoryDtos.Where(t => t.Id <= 0);
      foreach (CaseSubcategoryDTO subcategoryDto in subCategoryDtosToAdd)
      {
        CaseSubCategory newSubcategory = _context.New<CaseSubCategory>();
        _context.Insert(newSubcategory);

        newSubcategory.Name = subcategoryDto.Name;
        // Links through the navigation property to the category loaded in RefreshCategories rather
        // than by setting an id.
        newSubcategory.CaseCategory = caseCategory;
      }
    }

    /// <summary>
    /// Only Name is copied; Active on stored rows is left unchanged.
    /// </summary>
    private void UpdateSubcategories(IList<CaseSubcategoryDTO> subcategoryDtos)
    {
      CaseSubcategoryDTO[] subCategoryDtosToUpdate = subcategoryDtos.Where(t => t.Id > 0).ToArray();
      // With no positive ids there is nothing to load, so no query is issued.
      if (subCategoryDtosToUpdate.Length == 0)
      {
        return;
      }

      int[] toUpdateIds = subCategoryDtosToUpdate.Select(t => t.Id).ToArray();
      // One query loads every row to rename instead of one query per DTO.
      List<CaseSubCategory> subcategoriesToUpdate = _context.GetRepository<CaseSubCategory>().GetAll(false)
        .Where(t => toUpdateIds.Contains(t.Id)).ToList();

      foreach (CaseSubcategoryDTO trackedSubcategory in subCategoryDtosToUpdate)
      {
        // DTO ids with no stored row are skipped silently. If two DTOs share an id, the later name
        // wins.
        CaseSubCategory subcategoryToUpdate = subcategoriesToUpdate.FirstOrDefault(t => t.Id == trackedSubcategory.Id);
        if (subcategoryToUpdate != null)
        {
          subcategoryToUpdate.Name = trackedSubcategory.Name;
          _context.Update(subcategoryToUpdate);
        }
      }
    }

    private void DeleteSubCategories(IList<int> toDeleteSubCategoriesIds)
    {
      if (!toDeleteSubCategoriesIds.Any())
      {
        return;
      }

      // Rows are loaded before cases are detached so they can be passed to Delete.
      CaseSubCategory[] subCategoriesToRemove = _context.GetRepository<CaseSubCategory>()
        .GetAll(false).Where(t => toDeleteSubCategoriesIds.Contains(t.Id))
        .ToArray();

      // Set-based update: every case referencing a subcategory being removed gets
      // CaseSubcategoryId null, so no case is left pointing at a deleted row.
      _context.Update<Case>(t => t.CaseSubcategoryId != null
                                 && toDeleteSubCategoriesIds.Contains(t.CaseSubcategoryId.Value),
        t => new Case() {CaseSubcategoryId = null});

      foreach (CaseSubCategory subcategoryToRemove in subCategoriesToRemove)
      {
        _context.Delete(subcategoryToRemove);
      }
    }

    /// <summary>
    /// Maps only Id, Active and Name.
    /// </summary>
    public static Func<IQueryable<CaseSubCategory>, IQueryable<CaseSubcategoryDTO>> Projection()
    {
      return (t =>
        t.Select(l => new CaseSubcategoryDTO
        {
          Id = l.Id,
          Active = l.Active,
          Name = l.Name
        }));
    }
  }
}
