/*
 * Declares disposable reflex rule application for one order DTO, several order DTOs or a list of
 * order ids. It also has a check that returns ids for mismatched rules, and reads one rule's test
 * configuration.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules
{
    public interface IReflexRuleServices : IDisposable
    {
        void ApplyReflexiveRules(OrderReflexRuleDTO order);

        void ApplyReflexiveRules(IEnumerable<OrderReflexRuleDTO> orders);

        void ApplyReflexiveRules(List<int> orderIds);

        IEnumerable<int> HasMismatchRules(IEnumerable<int> orderIds);
        
        ReflexRuleConfigTestDTO GetReflexRuleConfigTest(int reflexRuleId);
    }
}
