/*
 * Declares disposable access to the vwTransmissions view: the raw query, a projection function to
 * TransmissionlogDTO that callers apply to it, and a filter expression built from client ids.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data.Views;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions
{
    public interface ITransmissionServices : IDisposable
    {
        Func<IQueryable<vwTransmissions>, IQueryable<TransmissionlogDTO>> GetAll();

        IQueryable<vwTransmissions> GetViewTransmissionAll();

        Expression<Func<vwTransmissions, bool>> GetClientFilter(IEnumerable<int> clientIds);
    }
}
