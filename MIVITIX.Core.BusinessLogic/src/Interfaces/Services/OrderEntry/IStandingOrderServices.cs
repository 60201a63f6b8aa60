/*
 * Declares a mass cancellation over a list of standing order ids that returns an OperationDbResult
 * rather than void.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IStandingOrderServices : IDisposable
    {
        OperationDbResult MassStandingOrderCancellation(IEnumerable<int> ids);
    }
}
