/*
 * Reads orders and client settings for a vendor integration through the DAO base over order
 * entities. GetAllOrderIxteVo and GetActiveOrderIxteVo differ only in their starting query, which
 * both hand to the static Projection; it shapes each order into a DTO and returns a
 * still-composable query. GetNewTransmissions picks orders that still need a transmission for an
 * integration peer id. GetResultIxtevoPublisherSettingByClient maps client ids to publisher
 * settings for an integration code, using the repository context held by the base.
 */
#region

using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using DataEntities = MIVITIX.Core.Domain.Data.Entities.OrderEntry;

#endregion

namespace MIVITIX.Core.Domain.Services.Orders.IxteVo
{
    public class DAOOrderIxtevo : DAO<DataEntities.Order>, IDAOOrderIxteVo
    {
        /// <summary>
        /// Both constructors only pass their arguments to the DAO base; the second works on a given
        /// EfUnitOfWork, whose context the settings lookup reads clients from.
        /// </summary>
        public DAOOrderIxtevo(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOOrderIxtevo(EfUnitOfWork context) : base(context)
        {
        }

        public IQueryable<OrderIxteVoDTO> GetAllOrderIxteVo(string integrationCode)
        {
            // Passes false to GetAll, so this lists all orders, while GetActiveOrderIxteVo
            // below starts from GetActives.
            return Projection(GetAll(false), integrationCode);
        }

        public IQueryable<OrderIxteVoDTO> GetActiveOrderIxteVo(string integrationCode)
        {
            // Nothing runs here; the caller can still filter or page the returned query before it
            // executes.
            return Projection(GetActives(), integrationCode);
        }

        /// <summary>
        /// Orders of clients with an active link to the integration that were released or
        /// cancelled after their last publisher transmission (or have none yet).
        /// </summary>
        public IEnumerable<OrderIxtevoTransmissionDTO> GetNewTransmissions(int integrationId)
        {
            // ToList runs the query right away, so callers get a fixed list rather than a query
            // they can extend.
            return (from x in GetActives()
                    where x.PatientClient.IntegrationPeers.Any(i => i.IntegrationPeerId == integrationId && i.Active)
                          && (x.ReleasedDate != null || x.CancelledDate != null)
                          && !x.Transmissions.Any(t => t.EventDatetime >= (x.CancelledDate ?? x.ReleasedDate))
                    select new OrderIxtevoTransmissionDTO
                    {
                        Id = x.Id,
                        Code = x.CodeValue,
                        ReleasedDate = x.ReleasedDate,
                        CanceledDate = x.CancelledDate
                    }).ToList();
        }

        public static IQueryable<OrderIxteVoDTO> Projection(IQueryable<DataEntities.Order> query, string integrationCode)
        {
            // Every field comes from the order or its navigation properties (patient, client, room
            // and unit, tests, documents, cases, transmissions), so the whole shape stays in one
            // query expression.
            var result = from x in query
                select new OrderIxteVoDTO
                {
                    Id = x.Id,
                    Code = x.CodeValue,
                    CollectionDate = x.CollectionDate,
                    PatientId = x.PatientId,
                    LastName = x.PatientLastName,
                    FirstName = x.PatientFirstName,
                    BirthDate = x.Patient.BirthDate,
                    Client = x.PatientClient.Name,
                    ClientId = x.PatientClientId,
                    Unit = x.PatientRoom.Unit.Code,
                    Room = x.PatientRoom.Name,
                    Bed = x.PatientBed,
                    Status = x.Status,
                    ReceivedDate = x.ReceivedDate,
                    Active = x.Active,
                    TransmissionMessages = (from t in x.Transmissions
                                            from m in t.Messsages
                                            select new LpPublisherMessageLastUpdateDTO()
                                            {
                                                // Messages of all transmissions are flattened into
                                                // one list, so an order with two transmissions of
                                                // three messages each yields six entries.
                                                Id = m.Id,
                                                LastUpdateDatetime = m.LastUpdateDatetime,
                                                Status = m.Status
                                            }).ToList(),
                    Tests = from t in x.Tests
                            where t.Level == 0
                            select new TestBasicDTO
                            {
                                // Only tests with Level 0 are listed, and unlike the other
                                // collections this one is not turned into a list.
                                Id = t.Id,
                                ShortName = t.Test.ShortName
                            },
                    Documents = (from d in x.Documents
                                 select d.Id).ToList(),
                    Cases = (from c in x.Cases
                             select c.Id).ToList()
                };

            return result;
        }

        public IDictionary<int, IxtevoPublisherSettingDTO> GetResultIxtevoPublisherSettingByClient(string integrationCode )
        {
            // The client repository comes from the same context the base DAO uses.
            var clients = _context.GetRepository<Client>();

            // Only clients whose first peer link matching integrationCode carries a
            // IxtevoPublisherIntegrationSetting pass this filter; any other setting type drops
            // the client.
            var query = from x in clients.GetAll(true) where x.IntegrationPeers.FirstOrDefault(i => i.IntegrationPeer.Code == integrationCode).IntegrationSetting is IxtevoPublisherIntegrationSetting select x;

            // ToDictionary executes the filtered query and keys each entry by client id, so each
            // client appears once.
            return query.ToDictionary(x => x.Id, x =>
            {
                // The matching peer link is looked up again here because the filter above only
                // kept clients and not their setting; the null-conditional yields null when no
                // link matches.
                var setting = x.IntegrationPeers.FirstOrDefault(i => i.IntegrationPeer.Code == integrationCode)?.IntegrationSetting as IxtevoPublisherIntegrationSetting;

                if (setting != null)
                {
                    return new IxtevoPublisherSettingDTO()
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
                }

                // When the setting cannot be read as the publisher type, the client still gets an
                // entry holding a DTO with default values.
                return new IxtevoPublisherSettingDTO();
            });
        }
    }
}
