namespace MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;

using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Toxicology.BatchSearch;

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;

/// <summary>
///  The batch search service.
/// </summary>
public class BatchSearchService : IDisposable
{
    /// <summary>
    ///  The dao.
    /// </summary>
    private readonly IDAOBatchSearch _dao;

    /// <summary>
    /// Initializes a new instance of the <see cref="BatchSearchService"/> class.
    /// </summary>
    /// <param name="connectionString">
    /// The connection string.
    /// </param>
    /// <param name="configuration">
    /// The configuration.
    /// </param>
    public BatchSearchService(string connectionString, SqlConfiguration configuration)
    {
        // This service owns the data access object and releases it in Dispose, so an instance must
        // be disposed after use.
        _dao = new DAOBatchSearch(connectionString, configuration);
    }

    /// <summary>
    /// The dispose.
    /// </summary>
    public void Dispose()
    {
        // Disposing also releases the data access object's connection, after which the queryable
        // from GetAllEntities can no longer be enumerated.
        _dao?.Dispose();
    }

    /// <summary>
    /// The get all entities.
    /// </summary>
    /// <returns>
    /// The <see cref="IQueryable"/>.
    /// </returns>
    public IQueryable<InstrumentFile> GetAllEntities() => _dao.GetAllEntities();

    /// <summary>
    /// The get default file name.
    /// </summary>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    public string GetDefaultFileName() => _dao.GetDefaultFileName();

    /// <summary>
    /// The export.
    /// </summary>
    /// <param name="path">
    /// The path.
    /// </param>
    /// <param name="instrumentCode">
    /// The instrument code.
    /// </param>
    /// <param name="userId">
    /// The user id.
    /// </param>
    /// <param name="dto">
    /// The dto.
    /// </param>
    public void Export(string path, string instrumentCode, int? userId, IEnumerable<BatchExportDTO> dto) => _dao.Export(path, instrumentCode, userId, dto);
}
