/*
 * Provides QC control operations by forwarding each call to one DAOQCControl, built in the
 * constructor from the connection string and configuration. Each other member passes its arguments
 * straight through and returns the DAO's result unchanged; Dispose releases the DAO. Read methods
 * return queries, id lists, counts or DTOs, and the Update and Add methods hand id lists or
 * comments to the DAO. The class is marked obsolete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Services.QC;
using MIVITIX.Core.Domain.Services.QC.QCControls;

namespace MIVITIX.Core.BusinessLogic.Services.QC;

/// <summary>
/// Obsolete makes the compiler warn at every use of this class or its constructor.
/// </summary>
[Obsolete("This wont be used anymore.")]
public class QCControlService : IQCControlService
{
    private readonly IDAOQCControl _dao;

    public QCControlService(string connectionString, SqlConfiguration configuration)
    {
        _dao = new DAOQCControl(connectionString, configuration);
    }

    /// <summary>
    ///     Get all QC Control
    /// </summary>
    public IQueryable<QCControl> GetAllEntities()
    {
        // The argument is fixed to false here, whereas QCBResultServices passes true to its
        // repository's GetAll.
        var controls = _dao.GetAll(false);
        return controls;
    }

    /// <summary>
    ///     Projection for the grid
    /// </summary>
    public Func<IQueryable<QCControl>, IQueryable<QCControlDTO>> Projection()
    {
        // This returns a function rather than data. The caller applies it to a control query, for
        // example the one from GetAllEntities, to get grid DTOs.
        return _dao.GridProjection();
    }

    public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
    {
        _dao.AddDocuments(ids, documentIds);
    }

    public void UpdateDocuments(int id, IEnumerable<int> documentIds)
    {
        _dao.UpdateDocuments(id, documentIds);
    }

    /// <summary>
    ///     Get Control with expired LotIds
    /// </summary>
    public IEnumerable<int> GetControlWithExpiredLotIds()
    {
        return _dao.GetControlWithExpiredLotIds();
    }

    public void Dispose()
    {
        // The null-conditional call skips disposal when no DAO was assigned.
        _dao?.Dispose();
    }

    public IQueryable<QCControlDTO> GetActives()
    {
        return _dao.GetActiveDto();
    }

    public string GetCommentById(int id)
    {
        return _dao.GetCommentById(id);
    }

    public void UpdateComments(int id, string comment)
    {
        _dao.UpdateComments(id, comment);
    }

    public int GetTestCount(int id)
    {
        return _dao.GetTestCount(id);
    }

    public IEnumerable<int> GetQCLotIds(int QCId)
    {
        return _dao.GetQCLotIds(QCId);
    }

    public void UpdateQCLots(int QCId, IList<int> dtoLottIds)
    {
        _dao.UpdateQCLots(QCId, dtoLottIds);
    }

    public IEnumerable<int> GetQCInstrumentIds(int QCId)
    {
        return _dao.GetQCInstrumentIds(QCId);
    }

    public void UpdateQCInstrument(int QCId, IList<int> dtoInstrumentIds)
    {
        _dao.UpdateQCInstrument(QCId, dtoInstrumentIds);
    }

    public IEnumerable<int> GetQCTestIds(int QCId)
    {
        return _dao.GetQCTestIds(QCId);
    }

    public void UpdateQCTest(int QCId, IList<int> dtoTestIds)
    {
        _dao.UpdateQCTest(QCId, dtoTestIds);
    }

    public int GetQCLotCount(int QCId)
    {
        return _dao.GetQCLotCount(QCId);
    }

    public int GetQCInstrumentCount(int QCId)
    {
        return _dao.GetQCInstrumentCount(QCId);
    }

    public int GetQCTestCount(int QCId)
    {
        return _dao.GetQCTestCount(QCId);
    }

    public IEnumerable<QCControlDTO> GetControlDtosByIds(IEnumerable<int> ids)
    {
        return _dao.GetControlDtosByIds(ids);
    }

    public IEnumerable<QCControlResultDTO> GetControlDtoByIds(IEnumerable<int> ids)
    {
        // Despite its name, this forwards to the DAO's GetControlWithNewResults, not to
        // GetControlDtosByIds.
        return _dao.GetControlWithNewResults(ids);
    }

    public IEnumerable<QCControlResultDTO> GetControlWithResults(IEnumerable<int> ids, IEnumerable<int> resultIds)
    {
        // Both id lists go to the DAO unchanged; how controls and results are matched is decided
        // there.
        return _dao.GetControlWithResults(ids, resultIds);
    }

    public IEnumerable<QCControlResultDTO> GetControlWithOutResults(IEnumerable<int> ids)
    {
        return _dao.GetControlWithOutResults(ids);
    }
}
