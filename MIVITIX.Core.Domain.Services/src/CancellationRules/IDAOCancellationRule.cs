/*
 * Declares cancellation rule data access on the generic IDAO for CancellationRule. It offers an
 * entity query, a grid projection that maps that query to CancellationRuleDTO, and reads and
 * updates of a rule's test ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Rules.CancellationRule;
using MIVITIX.Core.Domain.Data.Entities.Rules;

namespace MIVITIX.Core.Domain.Services.CancellationRules
{
	public interface IDAOCancellationRule : IDAO<CancellationRule>, IDisposable
	{
		IQueryable<CancellationRule> GetAllCancellationRuleEntities();

		Func<IQueryable<CancellationRule>, IQueryable<CancellationRuleDTO>> GridProjection();

		int GetTestCount(int id);

		IList<int> GetTestIds(int id);

		void UpdateTests(int id, int[] selectedIds);

		void UpdateCancellationReasonComments(CancellationRuleDTO cancellationRule);
	}
}
