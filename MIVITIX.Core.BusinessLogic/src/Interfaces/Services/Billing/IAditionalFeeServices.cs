/*
 * Sets the physician on chosen additional fees of one order, and rewrites one fee's description.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IAditionalFeeServices : IDisposable
    {
        void UpdateAdditionalFeeOrderPhysician(int orderId, IEnumerable<int> additionalFeeIds, int physicianId);
        void UpdateAditionalFeeDescription(int additionalFeeId, String description);
    }
}
