/*
 * Declares data access for microbiology autovalidation rules: DTO queries for all or active rules,
 * and an update that takes a DTO. Its order queries return OrderAutovalidationMicrobiologyDTO
 * values: three take a checkAfterDate cutoff and return sequences, and one returns a single order
 * by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    public interface IDAOAutovalidationRuleMicrobiology : IDAO<AutovalidationRuleMicrobiology>
    {
        IQueryable<AutovalidationRuleMicrobiologyDTO> GetAllAutovalidationRuleMicrobiology();
        IQueryable<AutovalidationRuleMicrobiologyDTO> GetActivesAutovalidationRuleMicrobiology();
        void UpdateMicrobiology(AutovalidationRuleMicrobiologyDTO entity);
        IEnumerable<OrderAutovalidationMicrobiologyDTO> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate);
        IEnumerable<OrderAutovalidationMicrobiologyDTO> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate);
        IEnumerable<OrderAutovalidationMicrobiologyDTO> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate);
        /// <summary>
        /// Same DTO type as the date-based queries, but it looks up one order by its id.
        /// </summary>
        OrderAutovalidationMicrobiologyDTO GetOrderWithPendingAutovalidation(int orderId);

    }
}
