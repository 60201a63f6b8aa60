/*
 * Pairs a composable vwOrderIxtevo query with filters built from read-only physician or test id
 * collections. Because the filters are expression trees, they can be passed to Where on that
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo
{
    /// <summary>
    /// Ixtevo order view, filters, and publisher settings.
    /// </summary>
    public interface IOrderIxtevoServices : IDisposable
    {
        Expression<Func<vwOrderIxtevo, bool>> GetPhysicianFilter(IReadOnlyCollection<int> physicianIds);

        Expression<Func<vwOrderIxtevo, bool>> GetTestFilter(IReadOnlyCollection<int> testIds);

        IQueryable<vwOrderIxtevo> GetAllEntities();

        /// <summary>
        /// Returns one IxtevoPublisherSettingDTO for each int key.
        /// </summary>
        IDictionary<int, IxtevoPublisherSettingDTO> GetResultIxtevoPublisherSettingByClient();
    }
}
