/*
 * Sets one physician on the chosen travel fees of one order, and is disposable.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface ITravelFeeServices : IDisposable
    {
        void UpdateTravelFeeOrderPhysician(int orderId, IEnumerable<int> travelFeeIds, int physicianId);
    }
}
