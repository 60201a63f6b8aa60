/*
 * Loads epidemiology report items for a set of ids through an IDAOMicrobiologyReport that the
 * service creates in its constructor and releases in Dispose.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.Interfaces;
using MIVITIX.Core.Domain.Services.Reports.Microbiology;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;

namespace MIVITIX.Core.BusinessLogic.Services.Reports {

  public class MicrobiologyReportService : IDisposable
  {
    private readonly IDAOMicrobiologyReport _dao;
    public MicrobiologyReportService(string connectionString, SqlConfiguration configuration)
    {
      _dao = new DAOMicrobiology(connectionString, configuration);
    }

    public void Dispose()
    {
      _dao?.Dispose();
    }

    /// <summary>
    /// The ids sequence is passed through unchanged, so any filtering or ordering comes from the
    /// DAO.
    /// </summary>
    public IEnumerable<EpidemiologyReportDTO> GetItems(IEnumerable<int> ids)
    {
      return _dao.GetItems(ids);
    }
  }
}
