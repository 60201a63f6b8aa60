/*
 * Serves patient billing information records, each with an active flag, a billing order, an
 * insurance, a bill type and a payer. Most methods forward to one DAO that the constructor creates
 * from the connection string and configuration. The two GetByPatientId overloads build their own
 * query over the DAO's entities instead. UpdateFutureRequisitionFromStandingOrders uses that query
 * together with a StandingOrderService to relink the pending requisitions of standing orders to
 * each patient's current active billing information. Dispose releases the DAO, so calls must
 * finish before the service is disposed.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using global::System.Collections.Generic;
using global::System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using global::System;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using global::System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;

public class PatientBillingInformationService : IPatientBillingInformation, IService<PatientBillingInformationDTO>, IDisposable
{
    /// <summary>
    /// Kept after construction so UpdateFutureRequisitionFromStandingOrders can open a
    /// StandingOrderService against the same database.
    /// </summary>
    private readonly string _connectionString;
    private readonly SqlConfiguration _configuration;
    /// <summary>
    /// Created once in the constructor and owned by this instance; Dispose releases it.
    /// </summary>
    private readonly IDAOPatientBillingInformation _daoBInformation;

    public PatientBillingInformationService(string connectionString, SqlConfiguration configuration)
    {
        _connectionString = connectionString;
        _configuration = configuration;
        _daoBInformation = new DAOPatientBillingInformation(connectionString, configuration);
    }

    public void UpdatePositionPatientBillingInformation(int currID, int newValue, int  oldId, int value)
    {
        _daoBInformation.UpdatePositionPatientBillingInformation(currID, newValue, oldId, value);
    }
    
    public void ArrangePositionBillingInformation(int patientId)
    {
        _daoBInformation.ArrangePositionBillingInformation(patientId);
    }
    
    public int GetMaxBillingOrder(int patientId, bool IsActive)
    {
        return _daoBInformation.GetMaxBillingOrder(patientId, IsActive);
    }
    
    public void UpdateStatusBillingInformation(int patientId)
    {
        _daoBInformation.UpdateStatusBillingInformation(patientId);
    }

    public void UpdateOrders(int orderId, IList<M2MBillingInformationOrderDTO> m2m)
    {
        _daoBInformation.UpdateOrder(orderId, m2m);
    }
    public void UpdateRequisitions(int requisitionId, IList<M2MBillingInformationRequisitionDTO> m2m)
    {
        _daoBInformation.UpdateRequisition(requisitionId, m2m);
    }

    /// <summary>
    /// Static, so a projection can be obtained without creating a service or a DAO.
    /// </summary>
    public static Func<IQueryable<PatientBillingInformation>, IQueryable<PatientBillingInformationDTO>> Projection() =>
        DAOPatientBillingInformation.Projection();

    /// <summary>
    /// The null-conditional call lets Dispose run without throwing even if the DAO field is null.
    /// </summary>
    public void Dispose()
    {
        _daoBInformation?.Dispose();
    }

    public IQueryable<PatientBillingInformationDTO> GetAll()
    {
        return _daoBInformation?.GetAllBillingInfo();
    }

    public IQueryable<PatientBillingInformationDTO> GetActives()
    {
        return _daoBInformation?.GetActivesBillingInfo();
    }

    public PatientBillingInformationDTO GetById(int id)
    {
        // The entity returned by the DAO is passed straight to the DTO constructor, so any
        // handling of a missing id depends on that constructor.
        return new PatientBillingInformationDTO(_daoBInformation?.GetById(id));
    }

    public IList<int> GetByOrder(int orderId)
    {
        return _daoBInformation.GetBillingInfoByOrder(orderId);
    }

    public IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(int orderId)
    {
        return _daoBInformation.GetBillingInfoEntityByOrder(orderId);
    }
    public IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(IEnumerable<int> orderIds)
    {
        return _daoBInformation.GetBillingInfoEntityByOrder(orderIds);
    }
    public IList<int> GetByRequisition(int requisitionId)
    {
        return _daoBInformation.GetBillingInfoByRequisition(requisitionId);
    }

    public IQueryable<M2MRequisitionBillingInformation> GetBillingInfoEntityByRequisition(int requisitionId)
    {
        return _daoBInformation.GetBillingInfoEntityByRequisition(requisitionId);
    }

    public IQueryable<PatientBillingInformationDTO> GetAllBillingInfoByPatient(int PatientId) => _daoBInformation.GetAllBillingInfoByPatient(PatientId);

    public IQueryable<PatientBillingInformation> GetAllEntities()
    {
        return _daoBInformation?.GetAll();
    }

    /// <summary>
    /// Keeps only active rows for the patient, sorted ascending by BillingOrder, and fills just six
    /// DTO properties; all other properties keep their defaults. The query is deferred, so it runs
    /// against the DAO only when enumerated, which must happen before Dispose.
    /// </summary>
    public IQueryable<PatientBillingInformationDTO> GetByPatientId(int patientId)
    {
        return _daoBInformation.GetAllEntities()
            .Where(x => x.PatientId == patientId)
            .Where(x => x.Active)
            .OrderBy(x => x.BillingOrder)
            .Select(x => new PatientBillingInformationDTO
            {
                Id = x.Id,
                Active = x.Active,
                BillingOrder = x.BillingOrder,
                InsuranceId = x.InsuranceId,
                BillTypeName = x.BillType.Name,
                PayerName = x.Payer.Name,
            });
    }

    /// <summary>
    /// Applies the same filter and projection to several patients at once. Rows are sorted by
    /// BillingOrder across all patients together, not grouped per patient. An empty id list yields
    /// an empty result.
    /// </summary>
    public IQueryable<PatientBillingInformationDTO> GetByPatientId(IEnumerable<int> patientIds)
    {
        return _daoBInformation.GetAllEntities()
            .Where(x => patientIds.Contains(x.PatientId) && x.Active)
            .OrderBy(x => x.BillingOrder)
            .Select(x => new PatientBillingInformationDTO()
            {
                Id = x.Id,
                Active = x.Active,
                BillingOrder = x.BillingOrder,
                InsuranceId = x.InsuranceId,
                BillTypeName = x.BillType.Name,
                PayerName = x.Payer.Name,
            });
    }

    public IList<M2MBillingInformationOrderDTO> GetByOrderDto(int orderId)
    {
        return _daoBInformation.GetBillingInfoByOrderDto(orderId);
    }

    public IList<M2MBillingInformationRequisitionDTO> GetByRequisitionDto(int requisitionId)
    {
        return _daoBInformation.GetBillingInfoByRequisitionDto(requisitionId);
    }

    public PatientBillingInformationLpDTO GetBillingInformationForIxtevoBy(int patientId, int payerId, int billTypeId)
    {
        return _daoBInformation.GetBillingInformationForIxtevoBy(patientId, payerId, billTypeId);
    }

    public void UpdateBillingInformationByPatientInfo(PatientBillingInformationDTO dto)
    {
        _daoBInformation.UpdateBillingInformationByPatientInfo(dto);
    }

    /// <summary>
    /// The city, state, country and zip extension parameters are optional and default to null, and
    /// all of them are passed to the DAO unchanged.
    /// </summary>
    public void UpdateBillingInformationMultipleAddress(IEnumerable<int> patientIds, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null) 
        => _daoBInformation.UpdateBillingInformationMultipleAddress(patientIds, address, zipCodeId, zipCodeExtra, cityId, stateId, countryId);
    public void UpdateBillingInformationMultipleAddressSamePatient(IEnumerable<int> patientIds) 
        => _daoBInformation.UpdateBillingInformationMultipleAddressSamePatient(patientIds);

    /// <summary>
    /// Example: standing orders 10 and 11 for patient 5 with active billing rows 40 and 41. If
    /// order 10 has pending requisition 300, UpdateRequisitions(300, ...) receives links (300,40)
    /// and (300,41), both active. A patient with no active rows sends an empty list for each
    /// pending requisition.
    /// </summary>
    public void UpdateFutureRequisitionFromStandingOrders(IEnumerable<StandingOrderDTO> standingOrders)
    {
        // The grouping is deferred and is enumerated twice, once by ToDictionary and once by the
        // loop, so standingOrders is read twice.
        var standingOrderByPatientEnumerable = standingOrders.GroupBy(x => x.PatientId);

        // ToList runs each patient's query once here, so every requisition of the same patient
        // reuses the same materialized list. A patient absent from the input gets no entry.
        var dictBillingInformationsPerPatient = standingOrderByPatientEnumerable.ToDictionary(x => x.Key,
            x => GetByPatientId(x.Key).ToList());

        // Copies only three settings into a new SqlConfiguration rather than sharing the existing
        // object, and passes null when this service has none. The using declaration disposes the
        // second service when the method returns.
        using var standingOrderService = new StandingOrderService(_connectionString, _configuration != null ? new SqlConfiguration
            {
                AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
                LazyLoadingEnabled = _configuration.LazyLoadingEnabled,
                EnableProxy = _configuration.EnableProxy
            } : null);
        foreach (var standingOrderPair in standingOrderByPatientEnumerable)
        {
            // Makes one call per patient with all of that patient's standing order ids.
            var pendingRequisitionIds =
                standingOrderService.GetPendingRequisitions(standingOrderPair.Select(x => x.Id)).ToList();
            if (pendingRequisitionIds.Any())
            {
                foreach (var requisitionId in pendingRequisitionIds)
                {
                    // The lookup cannot miss because the dictionary keys come from the same
                    // grouping that drives this loop. Each requisition gets a fresh list, so no
                    // DTO is shared between calls.
                    UpdateRequisitions(requisitionId, dictBillingInformationsPerPatient[standingOrderPair.Key].Select(x => new M2MBillingInformationRequisitionDTO
                    {
                        RequisitionId = requisitionId,
                        BillingInformationId = x.Id,
                        Active = x.Active,
                    }).ToList());
                }
            }
        }
    }

    public int InsertFromIxtevo(PatientBillingInformationLpDTO patientBillingInformation)
    {
        return _daoBInformation.InsertFromIxtevo(patientBillingInformation);
    }

    public bool UpdateFromIxtevo(PatientBillingInformationLpDTO patient)
    {
        return _daoBInformation.UpdateFromIxtevo(patient);
    }

    public IEnumerable<PatientBillingInformationDTO> GetPatientBillingInformationDtoByPatients(IEnumerable<int> patientIds)
    {
        return _daoBInformation.GetPatientBillingInformationDtoByPatients(patientIds);
    }
}
