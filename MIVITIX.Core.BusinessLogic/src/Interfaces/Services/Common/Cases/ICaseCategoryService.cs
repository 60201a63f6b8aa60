/*
 * Declares a disposable case category service that exposes queries over both the stored entities
 * and their DTO form.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases
{
    public interface ICaseCategoryService : IService<CaseCategoryDTO>, IDisposable
    {
        IQueryable<CaseCategory> GetAllEntities();

        IQueryable<CaseCategoryDTO> GetAllCaseCategories();
    }
}
