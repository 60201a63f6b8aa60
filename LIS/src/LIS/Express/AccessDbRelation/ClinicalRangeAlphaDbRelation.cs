/*
 * Reads active alpha clinical ranges, optionally narrowed by a Predicate the caller supplies.
 * GetForeignIds returns the caller's ListIds unchanged.
 */
namespace LIS.Express.AccessDbRelation
{
    #region using statement
    
    using App.Billing;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    
    #endregion

    public class ClinicalRangeAlphaDbRelation : IDtoRepository<ClinicalRangeAlphaDTO>
    {
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

        /// <summary>
        /// Optional filter: when it is null, every active range is returned.
        /// </summary>
        public Expression<Func<ClinicalRangeAlphaDTO, bool>> Predicate { get; set; }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<ClinicalRangeAlphaDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClinicalRangeAlphaService>())
            {
                // The predicate is applied to the GetActives result before ToList. A predicate
                // that is false for every range yields an empty list. Without a predicate, the
                // whole active set is copied before the service is disposed.
                return Predicate != null ?
                    service.GetActives().Where(Predicate).ToList()
                    : service.GetActives().ToList();
            }
        }
    }
}
