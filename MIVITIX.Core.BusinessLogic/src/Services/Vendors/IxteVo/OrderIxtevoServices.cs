/*
 * Queries the IxteVo order view through an Entity Framework unit of work that this instance owns
 * and disposes. Callers take the view from GetAllEntities, narrow it with the physician or test
 * filter expressions, and project it with ProjectionSearch through AutoMapper's ProjectTo. The
 * filter expressions embed subqueries against the same unit of work, so they must be used before
 * Dispose. A separate method reads each client's publisher settings into a dictionary keyed by
 * client id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;

using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo
{
    public class OrderIxtevoServices : IOrderIxtevoServices
    {
        public const string IxteVoPublisherIntegrationCode = "LPPUB";
        public const string IxteVoSubscriberIntegrationCode = "LPSUB";

        private readonly IUnitOfWork _context;

        public OrderIxtevoServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// The IxteVo order view, untracked; callers filter it with the expressions below.
        /// </summary>
        public IQueryable<vwOrderIxtevo> GetAllEntities()
        {
            return _context.GetRepository<vwOrderIxtevo>().GetAll(true);
        }

        /// <summary>
        /// Projects the IxteVo order view rows onto the grid DTO.
        /// </summary>
        public static Func<IQueryable<vwOrderIxtevo>, IQueryable<OrderIxtevoViewDTO>> ProjectionSearch()
        {
            // ProjectTo builds the select from the AutoMapper configuration, so the DTO's columns
            // are chosen in the query rather than after whole rows are loaded.
            return query => query.ProjectTo<OrderIxtevoViewDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public Expression<Func<vwOrderIxtevo, bool>> GetPhysicianFilter(IReadOnlyCollection<int> physicianIds)
        {
            // The order-id query is not executed here. It stays deferred and is captured by the
            // returned expression, so it runs as part of the caller's query. An empty physicianIds
            // matches no order, which filters out every view row.
            var orderIdQuery = _context.GetRepository<Order>().GetAll().Where(t => t.Physicians.Any(x => physicianIds.Contains(x.Id))).Select(t => t.Id);
            return x => orderIdQuery.Contains(x.Id);
        }

        /// <summary>
        /// Only clients whose first publisher peer holds a IxtevoPublisherIntegrationSetting
        /// make it through the Where, so the dictionary leaves out clients without one.
        /// </summary>
        public IDictionary<int, IxtevoPublisherSettingDTO> GetResultIxtevoPublisherSettingByClient()
        {
            // The Where runs in the query. ToDictionary then materialises each remaining client
            // keyed by Id and throws if an Id repeats.
            return _context.GetRepository<Client>().GetAll(true)
                .Where(x => (x.IntegrationPeers.FirstOrDefault(i => i.IntegrationPeer.Code == IxteVoPublisherIntegrationCode).IntegrationSetting as IxtevoPublisherIntegrationSetting) is IxtevoPublisherIntegrationSetting)
                .ToDictionary(x => x.Id, x =>
                {
                    // FirstOrDefault takes the first LPPUB peer only, so a client with two such
                    // peers gets the first one's setting. The ?. and the null check cover the
                    // in-memory case where that peer or setting is missing, and fall back to an
                    // empty DTO.
                    var setting = (x.IntegrationPeers.FirstOrDefault(i => i.IntegrationPeer.Code == IxteVoPublisherIntegrationCode)?.IntegrationSetting as IxtevoPublisherIntegrationSetting);
                    if (setting != null)
                        return new IxtevoPublisherSettingDTO
                        {
                            Id = setting.Id,
                            GenerateReportForEHR = setting.GenerateReportForEHR,
                            IncludeMicrobiologyResults = setting.IncludeMicrobiologyResults,
                            IncludePendingResults = setting.IncludePendingResults,
                            IncludeStandardResults = setting.IncludeStandardResults,
                            IncludeToxicologyResults = setting.IncludeToxicologyResults,
                            IsProductionProcessingMode = setting.IsProductionProcessingMode,
                            ReportEncoding = setting.ReportEncoding,
                            ReportExport = setting.ReportExport,
                            ReportFormat = setting.ReportFormat,
                            UseOnlyFinalResults = setting.UseOnlyFinalResults
                        };

                    return new IxtevoPublisherSettingDTO();
                });
        }

        public Expression<Func<vwOrderIxtevo, bool>> GetTestFilter(IReadOnlyCollection<int> testIds)
        {
            // A view row passes when any order-test link for its Id has a TestId in testIds.
            // Duplicates in testIds change nothing, and an empty list excludes every row.
            var m2mQuery = _context.GetRepository<M2MOrderTest>().GetAll()
                .Where(x => testIds.Contains(x.TestId))
                .Select(x => x.OrderId);
            return x => m2mQuery.Contains(x.Id);
        }
    }
}
