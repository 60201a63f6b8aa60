/*
 * Reads and writes per-client blank requisition settings and the log of generated blank
 * requisitions, through the shared unit of work _context and the base DAO methods. A client's
 * setting holds a carbon-copy count and an ordered list of test links.
 * GetOrCreateBlankRequisitionSetting creates an active setting on first access, and
 * SaveBlankRequisitionSetting brings the links in line with a DTO. Each
 * SaveLastGenerateBlankRequisition call writes one row stamped with server time. The history and
 * count methods later group or sum those rows by client, timestamp, month or year.
 */
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.BlankRequisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;

namespace MIVITIX.Core.Domain.Services.BlankRequisitions
{
    public class DAOBlankRequisitionSetting : DAO<BlankRequisitionSetting>, IDAOBlankRequisitionSetting
    {
        /// <summary>
        /// Name of the label format that HaveBlankRequisitionLabelFormat looks for among the active
        /// formats.
        /// </summary>
        private const string _labelFormatName = "BLANK REQUISITION";

        public DAOBlankRequisitionSetting(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOBlankRequisitionSetting(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// Takes the client's first setting, active or not, and returns its test ids sorted by
        /// Order, or null rather than an empty sequence when the client has no setting; the
        /// returned sequence is not materialized here.
        /// </summary>
        public IEnumerable<int> GetBlankRequisitionClientTestIds(int clientId)
        {
            BlankRequisitionSetting setting = GetAll(false).FirstOrDefault(x => x.ClientId == clientId);
            if(setting == null)
            {
                return null;
            }

            return setting.M2MBlankRequisitionSettingTests.OrderBy(x => x.Order).Select(x => x.TestId);
        }

        public BlankRequisitionSettingsDTO GetOrCreateBlankRequisitionSetting(int clientId)
        {
            // Only an active setting counts, so a client whose settings are all inactive gets a
            // new active one with zero carbon copies.
            BlankRequisitionSetting setting = GetAll(false).FirstOrDefault(x => x.Active && x.ClientId == clientId); 
            if (setting != null)
            {
                return new BlankRequisitionSettingsDTO()
                {
                    Id = setting.Id,
                    Active = setting.Active,
                    CarbonCopies = setting.CarbonCopies,
                    ClientId = setting.ClientId,
                    TestCount = setting.M2MBlankRequisitionSettingTests.Count()
                };
            }

            setting = new BlankRequisitionSetting()
            {
                Active = true,
                CarbonCopies = 0,
                ClientId = clientId
            };
            Insert(setting);
           
            // TestCount keeps its default here, since a freshly inserted setting has no test links
            // yet.
            return new BlankRequisitionSettingsDTO()
            {
                Id = setting.Id,
                Active = setting.Active,
                CarbonCopies = setting.CarbonCopies,
                ClientId = setting.ClientId
            };
        }

        public void SaveBlankRequisitionSetting(BlankRequisitionSettingsDTO dto)
        {
            var entity = GetById(dto.Id);
            
            IRepository<M2MBlankRequisitionSettingTest> m2mRepo = _context.GetRepository<M2MBlankRequisitionSettingTest>();
            var m2ms = m2mRepo.GetAll(false).Where(x => x.BlankRequisitionSettingId == entity.Id).ToList();

            // First pass: deletes each existing link whose TestId no longer appears in the DTO
            // list; ToList materializes the matches before any delete runs.
            foreach (M2MBlankRequisitionSettingTest m2m in m2ms.Where(x => !dto.BlankRequisitionSettingTestsDTOS.Select(c => c.TestId).Contains(x.TestId)).ToList())
            {
                m2mRepo.Delete(m2m);
            }

            entity.CarbonCopies = dto.CarbonCopies;
            foreach (BlankRequisitionSettingsTestDTO m2m in dto.BlankRequisitionSettingTestsDTOS)
            {
                // Second pass: only DTO items that match an existing link by both TestId and
                // BlankRequisitionSettingId are updated, and all other DTO items are skipped.
                var m2mEntity = m2mRepo.GetAll(false).SingleOrDefault(x => x.TestId == m2m.TestId && x.BlankRequisitionSettingId == m2m.BlankRequisitionSettingId);

                if (m2mEntity != null)
                {
                    m2mEntity.Level = m2m.Level;
                    m2mEntity.Order = m2m.Order;
                    m2mEntity.ShowChildren = m2m.ShowChildren;
                    m2mRepo.Update(m2mEntity); 
                }
            }

            // The deletes and updates staged on the shared context through the link repository are
            // written together here, along with the new CarbonCopies value.
            _context.BulkCommit(true);
        }

        public Tuple<DateTime, int> GetLastGenerateBlankRequisition(int clientId)
        {
            // A default DateTime marks "no rows": FirstOrDefault yields it when the client has no
            // generated requisitions, and the method then returns it with a quantity of 0.
            var lastDate = new DateTime();
            var quantity = 0;

            lastDate = _context.GetRepository<BlankRequisition>().GetAll(false).Where(t => t.ClientId == clientId)
                                                                                .OrderByDescending(t => t.CreationDate)
                                                                                .Select(t => t.CreationDate)
                                                                                .FirstOrDefault();

            if (lastDate != new DateTime())
            {
                // This sums the Quantity values of the batch rows whose timestamp exactly equals
                // the newest one.
                quantity = _context.GetRepository<BlankRequisition>().GetAll(false).Where(t => t.ClientId == clientId 
                                                                                            && t.CreationDate == lastDate)
                                                                                   .Sum(t => t.Quantity);
            }
            
            
            return Tuple.Create(lastDate, quantity);
        }

        public bool HaveBlankRequisitionLabelFormat()
        {
            LabelFormat labelFormat = _context.GetRepository<LabelFormat>()
                .GetActives()
                .FirstOrDefault(t => t.Name == _labelFormatName);
            
            return labelFormat == null || labelFormat.XmlContent == null;
        }

        public void SaveLastGenerateBlankRequisition(int clientid, int quantity)
        {
            // Every row from one generation call carries this single server timestamp, which
            // GetLastGenerateBlankRequisition and GetHistoryItems later match and group on.
            var lastInsert = new BlankRequisition { CreationDate = _context.GetServerTime(), ClientId = clientid, Quantity = quantity };
            _context.Insert(lastInsert);
            _context.Commit(true);
        }

        public int getBlankRequisitionCountByMonth(int clientid, int month)
        {
            int currentYear = DateTime.Now.Year;
            // Rows are filtered to one month of the current local year, so grouping by month
            // yields at most one group, and SingleOrDefault returns null when no rows match.
            var result = _context.GetRepository<BlankRequisition>().GetAll(false)
                                .Where(t => t.CreationDate.Month == month)
                                .Where(t => t.CreationDate.Year == currentYear)
                                .Where(t => t.ClientId == clientid)
                                .GroupBy(t => t.CreationDate.Month)
                                .Select(t => new
                                {
                                    count = t.Count(),
                                    quantity = t.Sum(a=>a.Quantity)
                                })
                                .SingleOrDefault();

            if (result == null)
            {
                return 0;
            }

            // Falls back to the row count when the summed quantity is zero; for example, three
            // rows with Quantity 0 give 3, while rows with Quantity 2 and 5 give 7.
            return result.quantity != 0 ? result.quantity : result.count;
        }

        public IEnumerable<HistoryItemDTO> GetHistoryItems(int clientId, DateTime? startDate, DateTime? endDate)
        {
            // A null bound turns its filter off, and a given bound is inclusive. Rows sharing one
            // exact CreationDate, such as a single generation batch, collapse into one item whose
            // Count is their summed Quantity, and the items are ordered oldest first.
            var requisitions = _context.GetRepository<BlankRequisition>().GetAll(false)
                .Where(t => t.ClientId == clientId)
                .Where(t => startDate == default(DateTime?) || t.CreationDate >= startDate)
                .Where(t => endDate == default(DateTime?) || t.CreationDate <= endDate)
                .GroupBy(t => t.CreationDate)
                .Select(g => new HistoryItemDTO
                {
                    CreationDate = g.Key,
                    Count = g.Sum(a => a.Quantity)
                })
                .OrderBy(h => h.CreationDate)
                .ToList();

            return requisitions;
        }

        public int GetTotalHistoryItemsForMonth(int clientId, int month)
        {
            // The year comes from the database server clock through _context, not from the local
            // machine.
            var year = _context.GetServerTime().Year;
            var requisitions = _context.GetRepository<BlankRequisition>().GetAll(false)
                .Where(t => t.ClientId == clientId)
                .Where(t => t.CreationDate.Month == month && t.CreationDate.Year == year)
                .Select(t => t.Quantity)
                .ToArray();

            // Summing the materialized array gives 0 when no rows match.
            var total = requisitions.Sum();

            return total;
        }

        public int GetTotalHistoryItemsForYear(int clientId, int year)
        {
            // Same as the monthly total but for a given calendar year; quantities are summed with
            // no row-count fallback, and an empty result gives 0.
            var requisitions = _context.GetRepository<BlankRequisition>().GetAll(false)
                  .Where(t => t.ClientId == clientId)
                  .Where(t => t.CreationDate.Year == year)
                  .Select(t => t.Quantity)
                  .ToArray();

            var total = requisitions.Sum();

            return total;
        }
    }
}
