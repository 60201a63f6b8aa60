/*
 * Disposable contract with one operation that copies a given blank requisition setting to a
 * client.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions
{
    public interface IBlankRequisitionSettingServices : IDisposable
    {
        void CopyBlankRequisitionSetting(int clientId, int blankRequisitionSettingId);
    }
}
