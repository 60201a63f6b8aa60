/*
 * Declares data access for toxicology autovalidation rules: DTO queries for all or active rules, a
 * DTO-based update, three order queries taking a checkAfterDate cutoff, and a lookup of one order
 * by id returning OrderAutovalidationToxicologyDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    public interface IDAOAutovalidationRuleToxicology : IDAO<AutovalidationRuleToxicology>
    {
        IQueryable<AutovalidationRuleToxicologyDTO> GetAllAutovalidationRuleToxicology();
        IQueryable<AutovalidationRuleToxicologyDTO> GetActivesAutovalidationRuleToxicology();
        void UpdateToxicology(AutovalidationRuleToxicologyDTO entity);
        IEnumerable<OrderAutovalidationToxicologyDTO> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate);
        IEnumerable<OrderAutovalidationToxicologyDTO> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate);
        IEnumerable<OrderAutovalidationToxicologyDTO> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate);
        OrderAutovalidationToxicologyDTO GetOrderWithPendingAutovalidation(int orderId);
    }
}
