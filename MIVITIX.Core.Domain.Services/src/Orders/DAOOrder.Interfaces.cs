namespace MIVITIX.Core.Domain.Services.Orders
{
    using System;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

    public partial class DAOOrder : DAO<Order>, IDAOOrder, IDAO<Order>, IDisposable
    {
    }
}
