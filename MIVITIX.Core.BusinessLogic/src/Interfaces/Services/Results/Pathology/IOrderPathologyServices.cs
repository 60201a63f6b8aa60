/*
 * Declares a disposable service that returns a composable query of extra pathology order details
 * for a given set of ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    public interface IOrderPathologyServices : IDisposable
    {
        IQueryable<OrderPathologyXtraDTO> GetOrderXtraInfo(IEnumerable<int> ids);
    }
}
