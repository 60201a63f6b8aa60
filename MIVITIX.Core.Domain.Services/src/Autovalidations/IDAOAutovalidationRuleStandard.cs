/*
 * Declares data access for standard autovalidation rules, in the same form as the microbiology and
 * toxicology contracts: DTO queries for all or active rules, an update that takes a DTO, three
 * order queries filtered by a checkAfterDate cutoff, and a lookup of one order by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    public interface IDAOAutovalidationRuleStandard : IDAO<AutovalidationRuleStandard>
    {
        IQueryable<AutovalidationRuleStandardDTO> GetAllAutovalidationRuleStandard();
        IQueryable<AutovalidationRuleStandardDTO> GetActivesAutovalidationRuleStandard();

        /// <summary>
        /// The three date-based queries return IEnumerable rather than IQueryable, so callers
        /// cannot add filters that run on the database.
        /// </summary>
        IEnumerable<OrderAutovalidationStandardDTO> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate);
        IEnumerable<OrderAutovalidationStandardDTO> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate);
        IEnumerable<OrderAutovalidationStandardDTO> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate);

        void UpdateStandard(AutovalidationRuleStandardDTO entity);
        OrderAutovalidationStandardDTO GetOrderWithPendingAutovalidation(int orderId);
    }
}
