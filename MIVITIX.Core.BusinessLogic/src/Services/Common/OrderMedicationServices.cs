/*
 * Exposes medication queries over its own EF unit of work, projected with the shared
 * DataAccessMapper configuration: active medications as MedicationBaseInfoDTO and every medication
 * as OrderMedicationDTO. Both return IQueryable without running it here, so each query executes
 * against this service's unit of work when enumerated. Dispose releases that unit of work.
 */
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Domain.Data;

namespace MIVITIX.Core.BusinessLogic.Services.Common;

public class OrderMedicationServices : IOrderMedicationServices
{
    private readonly IUnitOfWork _context;

    public OrderMedicationServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }

    public IQueryable<MedicationBaseInfoDTO> GetActiveMedicationsBaseInfo()
    {
        return _context.GetRepository<Medication>()
            .GetActives()
            .ProjectTo<MedicationBaseInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public void Dispose()
    {
        _context?.Dispose();
    }

    /// <summary>
    /// Differs from GetActiveMedicationsBaseInfo in both the repository read it starts from and the
    /// DTO shape it projects to.
    /// </summary>
    public IQueryable<OrderMedicationDTO> GetAll()
    {
        return _context.GetRepository<Medication>()
            .GetAll(true)
            .ProjectTo<OrderMedicationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }
}
