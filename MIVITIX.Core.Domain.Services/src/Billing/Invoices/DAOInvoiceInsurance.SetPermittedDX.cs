/*
 * Fills each charge's Diagnosis list with the diagnoses allowed by its permitted-diagnosis rule.
 * All rule-to-diagnosis links for the charges' rules are loaded in one query, then matched to each
 * charge in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Configuration.Conventions;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using DX = System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingDiagnosis, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.DiagnosisInsuranceDTO>>>;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
	public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
	{
        /// <summary>
        /// The DTOs in the list are changed in place; the list reference itself is never reassigned
        /// here.
        /// </summary>
        private void SetPermittedDX(ref IList<ChargeInsuranceDTO> items)
        {
            // Distinct keeps each rule id once in the query filter.
            var ids = items.Where(t=> t.PermittedDXRuleId.HasValue).Select(t=> t.PermittedDXRuleId.Value).Distinct();
            var q = _context.GetRepository<M2MBillingPermittedDiagnosisBillingDiagnosis>().GetAll(false).Where(t=> ids.Contains(t.BillingPermittedDiagnosisId));
            // ToList runs the query once, fetching only the id, code and name columns needed
            // below.
            var dxs = q.Select(t=> new {t.BillingDiagnosisId, t.BillingPermittedDiagnosisId, t.BillingDiagnosis.Code, t.BillingDiagnosis.Name}).ToList();
            foreach (var item in items)
            {
                // Charges without a rule keep whatever Diagnosis value they already had.
                if (item.PermittedDXRuleId.HasValue == false)
                    continue;
                // For example, if rule 7 links diagnoses 3 and 5, the charge gets two DTOs; a rule
                // with no links gives an empty list.
                item.Diagnosis = dxs.Where(t=> t.BillingPermittedDiagnosisId == item.PermittedDXRuleId).Select(t=> new DiagnosisInsuranceDTO()
                {
                    Id = t.BillingDiagnosisId,
                    Code = t.Code,
                    Name = t.Name
                }).ToList();   
            }
        }
    }
}
