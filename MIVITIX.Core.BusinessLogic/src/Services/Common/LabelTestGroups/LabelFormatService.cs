/*
 * Wraps a DAOLabelFormat built from the connection string and configuration, and passes its label
 * format queries straight to callers. Dispose releases the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.LabelFormats;

namespace MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;

public class LabelFormatService : IDisposable
{
    private readonly IDAOLabelFormat _dao;

    public LabelFormatService(string connectionString, SqlConfiguration configuration)
    {
        _dao = new DAOLabelFormat(connectionString, configuration);
    }

    public IQueryable<LabelFormat> GetAllEntities()
    {
        return _dao?.GetAll(false);
    }

    /// <summary>
    /// Passes the whole name list to the DAO in one call and returns the DAO's query as is, without
    /// filtering or materializing it here.
    /// </summary>
    public IQueryable<LabelFormat> GetAllLabelFormatByName(List<string> name)
    {
        return _dao?.GetAllLabelFormatByName(name);
    }

    public void Dispose()
    {
        _dao?.Dispose();
    }
}
