/*
 * Reads and maintains the links between clients and integration peers, together with each link's
 * Ixtevo publisher or subscriber setting. Read methods build queries over the link table and
 * project them into DTOs. Lookups by link id, client or code take the link's setting, narrow it
 * with an "as" cast to the publisher or subscriber type, and return an empty DTO when the cast
 * gives null. UpdateIntegrations reconciles a client's links against a wanted list of peer ids.
 * The setting updaters insert or update one setting row through the shared _context and commit it
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Settings.Ixtevo;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;

namespace MIVITIX.Core.Domain.Services.IntegrationPeer
{
    /// <summary>
    /// Data access for M2MClientIntegrationPeer rows; the inherited GetAll, GetActives, GetById and
    /// _context do the querying and persistence.
    /// </summary>
    public class DAOM2MClientIntegrationPeer : DAO<M2MClientIntegrationPeer>, IDAOM2MClientIntegrationPeer
    {
        public DAOM2MClientIntegrationPeer(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        { }

        public DAOM2MClientIntegrationPeer(EfUnitOfWork context) : base(context)
        { }

        /// <summary>
        /// Builds a query-side projection rather than loading rows, so callers can add filters or
        /// paging before it runs; a link without a setting gets IntegrationSetting 0.
        /// </summary>
        public IQueryable<M2MClientIntegrationPeerDTO> Projection(IQueryable<M2MClientIntegrationPeer> query)
        {
            return query.Select(x => new M2MClientIntegrationPeerDTO()
                {
                    Id = x.Id,
                    IntegrationPeer = x.IntegrationPeerId,
                    Code = x.IntegrationPeer.Code,
                    Name = x.IntegrationPeer.Name,
                    ClientId = x.ClientId,
                    CreationDate = x.CreationDate,
                    IntegrationSetting = x.IntegrationSetting != null ? x.IntegrationSetting.Id : 0,
                    Active = x.Active
                }
            );
        }

        /// <summary>
        /// Returns the projection as a function that a caller applies to its own query later;
        /// unlike Projection it reads IntegrationSetting.Id with no null check.
        /// </summary>
        public Func<IQueryable<M2MClientIntegrationPeer>, IQueryable<M2MClientIntegrationPeerDTO>> GridProjection()
        {
            return t => t.Select(l => new M2MClientIntegrationPeerDTO()
            {
                Id = l.Id,
                IntegrationPeer = l.IntegrationPeerId,
                Code = l.IntegrationPeer.Code,
                Name = l.IntegrationPeer.Name,
                ClientId = l.ClientId,
                CreationDate = l.CreationDate,
                IntegrationSetting = l.IntegrationSetting.Id,
                Active = l.Active
            });
        }

        public IQueryable<M2MClientIntegrationPeerDTO> GetAllDto()
        {
            return Projection(GetAll());
        }

        public IQueryable<M2MClientIntegrationPeerDTO> GetActiveDto()
        {
            return Projection(GetActives());
        }

        public IQueryable<M2MClientIntegrationPeer> GetAllEntities()
        {
            return GetAll();
        }

        public IxtevoPublisherSettingDTO GetIxtevoPublisherSetting(int id)
        {
            // The "as" cast gives null both when the link is missing or inactive and when its
            // setting is not a publisher setting, so both cases fall through to the empty DTO
            // below.
            var setting = GetAll().Where(m => m.Id == id && m.Active).Select(m => m.IntegrationSetting).FirstOrDefault() as IxtevoPublisherIntegrationSetting;
            // An empty DTO keeps its default values, so callers get a non-null result instead of
            // null.
            if (setting == null)
                return new IxtevoPublisherSettingDTO();
            // Id and Active are left unset here, unlike the GetIntegrationPublisherSettingBy
            // overloads.
            return new IxtevoPublisherSettingDTO()
            {
                GenerateReportForEHR = setting.GenerateReportForEHR,
                IsProductionProcessingMode = setting.IsProductionProcessingMode,
                IncludePendingResults = setting.IncludePendingResults,
                UseOnlyFinalResults = setting.UseOnlyFinalResults,
                IncludeStandardResults = setting.IncludeStandardResults,
                IncludeMicrobiologyResults = setting.IncludeMicrobiologyResults,
                IncludeToxicologyResults = setting.IncludeToxicologyResults,
                ReportFormat = setting.ReportFormat,
                ReportExport = setting.ReportExport,
                ReportEncoding = setting.ReportEncoding,
            };
        }

        public IxtevoSubscriberSettingDTO GetIxtevoSubscriberSetting(int id)
        {
            // Same lookup as the publisher version, but only a subscriber setting survives the
            // cast.
            var setting = GetAll().Where(m => m.Id == id && m.Active).Select(m => m.IntegrationSetting).FirstOrDefault() as IxtevoSubscriberIntegrationSetting;
            if (setting == null)
                return new IxtevoSubscriberSettingDTO();
            return new IxtevoSubscriberSettingDTO()
            {
                IsProductionProcessingMode = setting.IsProductionProcessingMode
            };
        }

        public IEnumerable<M2MClientIntegrationPeerDTO> GetByClient(int clientId)
        {
            // Returned as a still-composable query typed as IEnumerable, so it runs only when
            // enumerated.
            return Projection(GetAll(true).Where(x => x.ClientId == clientId));
        }

        public IxtevoPublisherSettingDTO GetIntegrationPublisherSettingBy(string clientCode, string integrationCode)
        {
            // Matches on the client's code and the peer's code; if several links match,
            // FirstOrDefault takes one with no defined order, and the link's own Active flag is
            // not checked.
            var client2Integration = GetAll(true).FirstOrDefault(x => x.Client.Code == clientCode && x.IntegrationPeer.Code == integrationCode);
            // The null-conditional covers a missing link, and the cast covers a link whose setting
            // is of the subscriber type or absent.
            var setting = client2Integration?.IntegrationSetting as IxtevoPublisherIntegrationSetting;

            if (setting == null)
                return new IxtevoPublisherSettingDTO();

            return new IxtevoPublisherSettingDTO()
            {
                Id = setting.Id,
                GenerateReportForEHR = setting.GenerateReportForEHR,
                IsProductionProcessingMode = setting.IsProductionProcessingMode,
                IncludePendingResults = setting.IncludePendingResults,
                UseOnlyFinalResults = setting.UseOnlyFinalResults,
                IncludeStandardResults = setting.IncludeStandardResults,
                IncludeMicrobiologyResults = setting.IncludeMicrobiologyResults,
                IncludeToxicologyResults = setting.IncludeToxicologyResults,
                ReportFormat = setting.ReportFormat,
                ReportExport = setting.ReportExport,
                ReportEncoding = setting.ReportEncoding,
                Active = setting.Active
            };
        }

        /// <summary>
        /// Same as the code-based overload, but matches the client by numeric id, which needs no
        /// join to the client's code.
        /// </summary>
        public IxtevoPublisherSettingDTO GetIntegrationPublisherSettingBy(int clientId, string integrationCode)
        {
            var client2Integration = GetAll(true).FirstOrDefault(x => x.ClientId == clientId && x.IntegrationPeer.Code == integrationCode);
            var setting = client2Integration?.IntegrationSetting as IxtevoPublisherIntegrationSetting;

            if (setting == null)
                return new IxtevoPublisherSettingDTO();

            return new IxtevoPublisherSettingDTO()
            {
                Id = setting.Id,
                GenerateReportForEHR = setting.GenerateReportForEHR,
                IsProductionProcessingMode = setting.IsProductionProcessingMode,
                IncludePendingResults = setting.IncludePendingResults,
                UseOnlyFinalResults = setting.UseOnlyFinalResults,
                IncludeStandardResults = setting.IncludeStandardResults,
                IncludeMicrobiologyResults = setting.IncludeMicrobiologyResults,
                IncludeToxicologyResults = setting.IncludeToxicologyResults,
                ReportFormat = setting.ReportFormat,
                ReportExport = setting.ReportExport,
                ReportEncoding = setting.ReportEncoding,
                Active = setting.Active
            };
        }

        public IxtevoSubscriberSettingDTO GetIntegrationSubscriberSettingBy(string clientCode, string integrationCode)
        {
            // Only a subscriber setting passes the cast; a publisher setting on the same link
            // yields the empty DTO.
            var client2Integration = GetAll(true).FirstOrDefault(x => x.Client.Code == clientCode && x.IntegrationPeer.Code == integrationCode);
            var setting = client2Integration?.IntegrationSetting as IxtevoSubscriberIntegrationSetting;

            if (setting == null)
                return new IxtevoSubscriberSettingDTO();

            return new IxtevoSubscriberSettingDTO()
            {
                Id = setting.Id,
                IsProductionProcessingMode = setting.IsProductionProcessingMode,
                Active = setting.Active
            };
        }

        /// <summary>
        /// Makes the client's set of links equal to integrationPeerIds. Example: existing peers
        /// {1,2,3} and wanted {2,4} give toDelete {1,3} and toCreate {4}, while peer 2 is left
        /// untouched with its setting.
        /// </summary>
        public void UpdateIntegrations(int clientId, IEnumerable<int> integrationPeerIds)
        {
            // Loads the client's links with their settings eagerly, so the settings are in memory
            // along with the links that are deleted.
            var items = GetAll().Include(x => x.IntegrationSetting).Where(t => t.ClientId == clientId).ToList();
            var actualItems = items.Select(t => t.IntegrationPeerId).ToList();
            var updatedItemsIds = integrationPeerIds.ToList();

            // Except returns distinct values, so a peer id repeated in the input creates just one
            // link.
            var toCreate = updatedItemsIds.Except(actualItems).ToList();
            var toDelete = actualItems.Except(updatedItemsIds).ToList();

            foreach (var id in toDelete)
            {
                // Single throws if the client has two links to the same peer.
                var item = items.Single(x => x.IntegrationPeerId == id);
                _context.Delete(item);
            }

            foreach (var itemId in toCreate)
            {
                // Only the two keys are set; CreationDate, Active and the setting keep their
                // defaults.
                var item = new M2MClientIntegrationPeer()
                {
                    IntegrationPeerId = itemId,
                    ClientId = clientId
                };
                _context.Insert(item);

            }

            // Deletes and inserts are committed together in one call at the end.
            _context.BulkCommit();
        }

        /// <summary>
        /// setting.Id is the link id, not the setting id. If the link has no publisher setting, or
        /// has a setting of the subscriber type, a new publisher setting is built and filled
        /// instead.
        /// </summary>
        public void UpdateIxteVoPublisherSetting(IxtevoPublisherSettingDTO setting)
        {
            var entity = GetById(setting.Id).IntegrationSetting as IxtevoPublisherIntegrationSetting ?? new IxtevoPublisherIntegrationSetting();
            entity.GenerateReportForEHR = setting.GenerateReportForEHR;
            entity.IsProductionProcessingMode = setting.IsProductionProcessingMode;
            entity.IncludePendingResults = setting.IncludePendingResults;
            entity.UseOnlyFinalResults = setting.UseOnlyFinalResults;
            entity.IncludeStandardResults = setting.IncludeStandardResults;
            entity.IncludeMicrobiologyResults = setting.IncludeMicrobiologyResults;
            entity.IncludeToxicologyResults = setting.IncludeToxicologyResults;
            entity.ReportFormat = setting.ReportFormat;
            entity.ReportExport = setting.ReportExport;
            entity.ReportEncoding = setting.ReportEncoding;

            // An IntegrationId of 0 marks the new object created above. It is tied to the link
            // before insert, while a loaded setting is updated in place.
            if (entity.IntegrationId == 0)
            {
                entity.IntegrationId = setting.Id;
                _context.Insert(entity);
            }
            else
            {
                _context.Update(entity);
            }

            _context.Commit();
        }

        public void UpdateIxtevoSubscriberSetting(IxtevoSubscriberSettingDTO setting)
        {
            // Same insert-or-update pattern as the publisher version, with one field to copy.
            var entity = GetById(setting.Id).IntegrationSetting as IxtevoSubscriberIntegrationSetting ?? new IxtevoSubscriberIntegrationSetting();
            entity.IsProductionProcessingMode = setting.IsProductionProcessingMode;

            if (entity.IntegrationId == 0)
            {
                entity.IntegrationId = setting.Id;
                _context.Insert(entity);
            }
            else
            {
                _context.Update(entity);
            }

            _context.Commit();
        }

        /// <summary>
        /// True only if the link is active and its client is active and not blocked. Its creation
        /// date must also not be later than the database server's current UTC time, which
        /// SqlFunctions.GetUtcDate reads inside the SQL query. integrationId is compared with the
        /// peer id, not the link id.
        /// </summary>
        public bool HasEnabledIntegration(int clientId, int integrationId)
        {
            return
                GetAll(true)
                    .Any(
                        i =>
                            i.ClientId == clientId
                            && i.Client.Active
                            && !i.Client.Blocked
                            && i.IntegrationPeerId == integrationId
                            && i.CreationDate <= SqlFunctions.GetUtcDate()
                            && i.Active);
        }
    }
}
