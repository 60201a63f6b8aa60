using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public interface IDAOBillingStandingOrder : IDAO<StandingOrder>, IDisposable
    {

    }
}
