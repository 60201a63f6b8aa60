using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Services.BillingSettings
{
    public interface IDAOBillingSetting : IDAO<BillingSetting>, IDisposable
    {

    }
}
