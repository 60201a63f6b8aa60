/*
 * Reads and maintains custom report records through a unit of work: listing them by active state,
 * fetching one, renaming one and soft-deleting one. Renames and deletes commit at once through
 * Commit(true).
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Report
{
    [Obsolete("This wont be used anymore.")]
    public class CustomReportReporsitory
    {
        private readonly IUnitOfWork _context;
        public CustomReportReporsitory(IUnitOfWork context)
        {
            _context = context;
        }
      
 
        public void EditCustomReport(int id, string name, string comment = null, bool reportRule = false)
        {
            // Single throws when no report has this id or when more than one does. Only the name
            // is changed.
            var customReportEdit = _context.GetRepository<CustomReport>().GetAll(false).Single(t => t.Id == id);
            customReportEdit.Name = name;
            _context.Update(customReportEdit);
            _context.Commit(true);
        }
 
        public IList<Tuple<int, string, ReportTypeEnum>> GetListCustomReport(bool status = true)
        {
            // Passing false lists deactivated reports instead of active ones. Sorting by Id runs
            // in memory after ToList, and each entry carries the Id, Name and ReportTemplate.
            return _context.GetRepository<CustomReport>().GetAll(false)
                .Where(t => t.Active == status)
                .ToList()
                .OrderBy(t => t.Id)
                .Select(t => new Tuple<int, string, ReportTypeEnum>(t.Id, t.Name, t.ReportTemplate)).ToList();
        }
      
   
        public CustomReport GetReport(int id)
        {
            return  _context.GetRepository<CustomReport>().GetById(id);
        }

        public void DeleteReport(int reportId)
        {
            var reportToRemove = _context.GetRepository<CustomReport>().GetById(reportId);
            // A soft delete: the row stays, and it then shows only when reports are listed with
            // status false.
            reportToRemove.Active = false;
            _context.Update(reportToRemove);
            _context.Commit(true);
        }

    }
}
