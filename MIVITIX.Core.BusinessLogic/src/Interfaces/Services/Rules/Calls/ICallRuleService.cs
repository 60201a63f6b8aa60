/*
 * Extends the generic IService for CallRuleDTO with a composable CallRule entity query, lookup by
 * id, and updates to a rule's tests, units, physicians, patients, contacts and call hours.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Calls
{
    public interface ICallRuleService : IService<CallRuleDTO>, IDisposable
    {
        IQueryable<CallRule> GetAllEntities();

        CallRuleDTO GetById(int id);

        bool Update(CallRuleDTO model);

        bool UpdateTests(int id, List<int> tests);

        bool UpdateUnits(int id, List<int> unitIds);

        bool UpdateRulePhysicians(int id, List<int> physicianIds);

        bool UpdatePatients(int id, List<int> patientIds);

        /// <summary>
        /// Takes full CallRulePhysicianDTO entries, while UpdateRulePhysicians takes plain ids.
        /// Every update here returns bool except UpdateCallHours.
        /// </summary>
        bool UpdatePhysicians(int id, List<CallRulePhysicianDTO> physicians);

        bool UpdateContacts(int id, List<CallRuleContactDTO> contacts);

        void UpdateCallHours(int id, TimeRange timeRange);
    }
}
