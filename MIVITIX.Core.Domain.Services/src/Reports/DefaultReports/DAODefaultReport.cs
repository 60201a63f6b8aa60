/*
 * Stores each user's default report layout as rows holding a report, a category and a position.
 * GetDefaultreportUserSetting reads the rows for one user sorted by category and then position.
 * UpdateDefaultreportUserSetting replaces all of that user's rows in one commit.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Reports.DefaultReports
{
    using Data.Entities.Settings.Reports;
    using DataTransferObjects.Reports.DefaultReport;
    using Data.EntityFramework;
    using Data.EntityFramework.Services;


    public class DAODefaultReport : DAO<ReportUserSetting>, IDAODefaultReport
    {

        public DAODefaultReport(string connectionString, SqlConfiguration configuration) :
            base(connectionString, configuration)
        {
        }

        public DAODefaultReport(EfUnitOfWork context) : base(context)
        {
        }

        public IEnumerable<ReportUserSettingDTO> GetDefaultreportUserSetting(int userId)
        {
            // Projects only the report, category and position; UserId is used to filter and is not
            // copied into the DTO.
            var Reports = GetAll().Where(t => t.UserId == userId).Select(t=> new ReportUserSettingDTO { Report =  t.Report, Category = t.Category, Position = t.Position });
            return Reports.OrderBy(t => new { t.Category, t.Position }).ToList();
        }

        /// <summary>
        /// Deletes every existing row for the user, then inserts one row per DTO, with the deletes
        /// and inserts saved together in the single commit at the end. An empty list leaves the
        /// user with no rows.
        /// </summary>
        public void UpdateDefaultreportUserSetting(int userId, IList<DefaultReportDTO> reportDto)
        {
            var Records = GetAll().Where(t => t.UserId == userId).ToList();
            foreach (var record in Records)
            {
                _context.Delete(record);
            }

            foreach (var reports in reportDto)
            {
                var report = new ReportUserSetting
                {
                    Report = reports.Report,
                    Category = reports.Category,
                    UserId = userId,
                    Position = reports.Position
                };
                _context.Insert(report);
            }
            _context.Commit();
        }
    }
}
