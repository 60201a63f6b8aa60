/*
 * Forwards pick-up day reads and comment and scheduler updates to a DAOPickUpDay built from the
 * connection string and configuration. Every call goes straight to that DAO, which Dispose
 * releases.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.PickUpDays;

namespace MIVITIX.Core.BusinessLogic.Services.Common;

public class PickUpDayService : IDisposable
{
    private readonly IDAOPickUpDay _dao;

    public PickUpDayService(string connectionString, SqlConfiguration configuration)
    {
        _dao = new DAOPickUpDay(connectionString, configuration);
    }

    public void Dispose()
    {
        _dao?.Dispose();
    }

    public IQueryable<PickUpDay> GetAllEntities()
    {
        return _dao?.GetAll(false);
    }
    public string GetCommentsById(int id)
    {
        return _dao?.GetCommentsById(id);
    }
    public void UpdateComments(int id, string comments)
    {
        _dao?.UpdateComments(id, comments);
    }
    /// <summary>
    /// schedulerId is nullable and is handed to the DAO unchanged, null included.
    /// </summary>
    public void UpdateScheduler(int id, int? schedulerId)
    {
        _dao?.UpdateScheduler(id, schedulerId);
    }
}
