/*
 * Declares call rule data access on the generic IDAO for CallRule. A rule is read as a
 * CallRuleDTO, with its call hours read separately as a TimeRange. Its tests, units, physicians,
 * patients and contacts are each updated through their own method, keyed by the rule id.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using System;

namespace MIVITIX.Core.Domain.Services.Calls
{
	public interface IDAOCallRule : IDAO<CallRule>, IDisposable
	{
		CallRuleDTO GetCallRuleById(int id);

		TimeRange GetCallHoursById(int id);

		void UpdateCallRule(CallRuleDTO dto);

		void UpdateTests(int id, List<int> tests);

		void UpdateUnits(int id, List<int> unitIds);

		void UpdateRulePhysicians(int id, List<int> physicianIds);

		void UpdatePatients(int id, List<int> patientIds);

		/// <summary>
		/// Takes CallRulePhysicianDTO objects, whereas UpdateRulePhysicians takes bare physician
		/// ids.
		/// </summary>
		void UpdatePhysicians(int id, List<CallRulePhysicianDTO> physicians);

		void UpdateContacts(int id, List<CallRuleContactDTO> contacts);

		void UpdateCallHours(int id, TimeRange timeRange);

		bool ExistEntityWithCode(string code);

		List<CallRuleCopierSummaryDTO> Copy(IEnumerable<int> rulesIds, IEnumerable<int> clientsIds,
			bool includeComments, bool overrideCreation);
	}
}
