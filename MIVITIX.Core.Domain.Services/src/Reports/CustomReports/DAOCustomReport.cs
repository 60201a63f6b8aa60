/*
 * Data access for custom reports. It projects report entities into DTOs, edits comments, attached
 * documents, stored report files, version and status, keeps each user's report-center layout, and
 * handles the report rules linked to a report. Reads start from the inherited GetAll, GetActives
 * or GetById queries. Writes change tracked entities and save them through the shared `_context`
 * unit of work, using Commit in some methods and BulkCommit in others. AddCustomReportSetting only
 * inserts a row, so the caller has to commit it. GetCustomReports reads the layout that
 * UpdateCustomReportUserSetting replaces.
 */
using System.Collections.Generic;
using System.Linq;


namespace MIVITIX.Core.Domain.Services.Reports.CustomReports
{
    using DataTransferObjects.Reports.CustomReport;
    using Data.Entities.Common.Documents;
    using Data.Entities.Reports;
    using Data.Entities.Settings.Reports;
    using Data.EntityFramework;
    using Data.EntityFramework.Services;
    using Shared.Enums;
    using Documents;

    public class DAOCustomReport : DAO<CustomReport>, IDAOCustomReport
    {
        /// <summary>
        /// Category given to a layout entry whose saved category is null or empty, and to every
        /// entry created by AddCustomReportSetting.
        /// </summary>
        private const string ColumnDefault = "Column 1";
        public DAOCustomReport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAOCustomReport(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// The Select stays on IQueryable, so only these columns are read when the result is
        /// enumerated; ReportBinary and the other DTO members are not set here.
        /// </summary>
        public IQueryable<CustomReportDTO> Projection(IQueryable<CustomReport> query)
        {
            var Report = query.Select(x => new CustomReportDTO
            {
                Id = x.Id,
                Name = x.Name,
                ReportTemplate = x.ReportTemplate,
                Comment = x.Comment,
                Active = x.Active,
                IsFaxVersion = x.FaxVersion
            });
            return Report;
        }
        public IQueryable<CustomReportDTO> GetAllCustomReports()
        {
            return Projection(GetAll());
        }

        public IQueryable<CustomReportDTO> GetActiveCustomReports()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// The filter is applied to entity properties before projection, and the result is still a
        /// deferred query even though the return type is IEnumerable.
        /// </summary>
        public IEnumerable<CustomReportDTO> GetByFilter(System.Linq.Expressions.Expression<System.Func<CustomReport, bool>> filter)
        {
           return Projection(GetAll().Where(filter));
        }

        public string GetCommentById(int id)
        {
            // Returns null when no report has this id.
            return GetAll().Where(t => t.Id == id).Select(t => t.Comment).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            // No explicit commit is made on `_context` here; whether the change is saved depends
            // on the inherited Update.
            var customReport = GetById(id);
            customReport.Comment = comment;
            Update(customReport);
        }
        public IQueryable<CustomReport> GetAllEntities()
        {
            return GetAll();
        }
        public IList<int> GetDocmentIds(int id)
        {
            // Returns an empty list when the id matches no report.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Documents).Select(d => d.Id).ToList();
        }

        public int GetDocmentCount(int id)
        {
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.Documents).Count();
        }

        /// <summary>
        /// Makes the report's documents exactly the given ids. For example, current {1,2,3} and
        /// input {2,4} give currentDocuments {2}: documents 1 and 3 are removed, idsToAdd is {4},
        /// and document 4 is loaded and attached. Except yields distinct ids, so a duplicate id is
        /// added once.
        /// </summary>
        public void UpdateDocuments(int id, IList<int> dtoAntibioticIds)
        {
            var customReport = GetById(id);
            var antibioticDao = new DAODocument(_context);
            var currentDocuments = customReport.Documents.Where(x => dtoAntibioticIds.Contains(x.Id)).ToList();
            // ToList copies the documents to remove first, because removing items while
            // enumerating Documents itself would change the collection being iterated.
            foreach (var document in customReport.Documents.Except(currentDocuments).ToList())
            {
                customReport.Documents.Remove(document);
            }
            var idsToAdd = dtoAntibioticIds.Except(currentDocuments.Select(x => x.Id)).ToList();
            var profilestoAdd = antibioticDao.GetById(idsToAdd).ToList();
            foreach (var profile in profilestoAdd)
            {
                customReport.Documents.Add(profile);
            }
            _context.Update(customReport);
            _context.BulkCommit();
        }

        /// <summary>
        /// ReportBinary is always created, and its ReportFile is null when the report has no stored
        /// binary.
        /// </summary>
        public CustomReportDTO GetCustomReportById(int id)
        {
            var Report = GetById(id);
            var CustReport = new CustomReportDTO
            {
                Id = Report.Id,
                Name = Report.Name,
                Comment = Report.Comment,
                ReportBinary = new CustomReportBinaryDTO
                {
                    ReportFile = Report.CustomReportBinary?.ReportFile
                }
            };
            return CustReport;

        }

        /// <summary>
        /// The binary row uses the report's own id as its key. It is inserted and committed before
        /// the report's template type is set and committed in a second step, so the binary is
        /// already saved when the report update runs.
        /// </summary>
        public void AddReportBinary(int id, byte[] reportFile, ReportTypeEnum reportType)
        {
            var addNewBinary = new CustomReportBinary
            {
                Id = id,
                ReportFile = reportFile
            };

            _context.Insert(addNewBinary);
            _context.Commit();

            var customReport = GetById(id);
            customReport.ReportTemplate = reportType;
            _context.Update(customReport);
            _context.Commit();
        }

        public void AddReportBinary(int id, byte[] reportFile)
        {
            var addNewBinary = new CustomReportBinary
            {
                Id = id,
                ReportFile = reportFile
            };

            _context.Insert(addNewBinary);
            _context.Commit();
        }

        public void UpdateReportBinary(int id, byte[] reportFile)
        {
            // Loads the existing binary row keyed by the report id, so AddReportBinary must have
            // run first for this id.
            var addNewBinary = _context.GetRepository<CustomReportBinary>().GetById(id);
            addNewBinary.ReportFile = reportFile;
            _context.Update(addNewBinary);
            _context.Commit();
        }

        public void UpdateReportVersion(int id, int version)
        {
            var updateVersion = GetById(id);
            updateVersion.Version = version;
            _context.Update(updateVersion);
            _context.Commit();
        }

        /// <summary>
        /// Left-joins the active reports with this user's saved settings, so reports without a
        /// setting still appear. For example, active report 7 with no setting gets Category "Column
        /// 1" and Position 7, which is its id.
        /// </summary>
        public IEnumerable<CustomReportCenterDTO> GetCustomReports(int userid)
        {
            var ReprtCenter = GetActives();
            var customReports = _context.GetRepository<CustomReportUserSetting>().GetAll().Where(c => c.UserId == userid);
            return (from t in ReprtCenter
                    join a in customReports on t.Id equals a.ReportId into ag
                    from a in ag.DefaultIfEmpty()
                    orderby a.Position
                    select new CustomReportCenterDTO
                    {
                        Category = a.Category == "" || a.Category == null ? ColumnDefault : a.Category,
                        Id = t.Id,
                        Report = t.ReportTemplate,
                        DisplayName = t.Name,
                        Position = a != null ? a.Position : t.Id,
                        Version = t.Version,
                        Status = t.Status,
                        Fax = t.FaxVersion
                    }).ToArray();
        }

        /// <summary>
        /// Replaces the user's whole layout by deleting every existing row, inserting one row per
        /// DTO, and committing once. An empty list clears the layout.
        /// </summary>
        public void UpdateCustomReportUserSetting(int userId, IList<CustomReportCenterDTO> reportDto)
        {
            var Records = _context.GetRepository<CustomReportUserSetting>().GetAll().Where(t => t.UserId == userId).ToList();
            foreach (var record in Records)
            {
                _context.Delete(record);
            }
            foreach (var report in reportDto)
            {
                var Repo = new CustomReportUserSetting
                {
                    ReportId = report.Id,
                    Category = report.Category,
                    UserId = userId,
                    Position = report.Position
                };
                _context.Insert(Repo);
            }
            _context.Commit();
        }

        public void AddCustomReportSetting(int reportId, int userId)
        {
            var  customReports = _context.GetRepository<CustomReportUserSetting>().GetAll().Where(c => c.UserId == userId);
            // The new entry goes after the user's highest position. Saved positions 1, 2 and 5
            // give 6; with no saved rows the new position is 1.
            var position = customReports.Any()? customReports.Max(t => t.Position):0;

            var Repo = new CustomReportUserSetting
            {
                ReportId = reportId,
                Category = ColumnDefault,
                UserId = userId,
                Position = position + 1
            };
            // Only inserts the row; nothing in this method commits it.
            _context.Insert(Repo);
        }

        public void UpdatecustomReportStatus(int id, CustomReportStatus status)
        {
            var UpdatestatusEmp = _context.GetRepository<CustomReport>().GetById(id);
            UpdatestatusEmp.Status = status;
            _context.Update(UpdatestatusEmp);
            _context.Commit();
        }

        public IList<int> HaveReportRule(int CustomReportId)
        {
            // Returns the ids of the active rules that point to this custom report, or an empty
            // list when there are none.
            return _context.GetRepository<Data.Entities.Rules.ReportRule>().GetActives().Where(t => t.CustomReportId == CustomReportId && t.Active).Select(t=>t.Id).ToList();

        }

        public void InactiveReportRulesByCustom(int CustomReportId)
        {
            var reportRules = _context.GetRepository<Data.Entities.Rules.ReportRule>().GetAll().Where(t => t.CustomReportId == CustomReportId && t.Active);

            // ToArray loads the matching rules before their flags are changed, and the single
            // BulkCommit after the loop saves all of them.
            foreach (var rule in reportRules.ToArray())
            {
                rule.Active = false;
            }
            _context.BulkCommit();
        }

        public void UpdateActiveInReportRules(int CustomReportId)
        {
            var customReport = GetById(CustomReportId);
            // Only clears the flag on the report itself; its ReportRule rows are left unchanged.
            customReport.IncludeReporRules = false;
            _context.Commit();
        }
    }
}
