/*
 * Patient billing information exposed as DTO and entity queries. It returns DTOs for several
 * patients at once and a query over order-to-billing-information link entities for the given
 * orders.
 */
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IPatientBillingInformation : IService<PatientBillingInformationDTO>, IDisposable
    {
        IQueryable<PatientBillingInformation> GetAllEntities();
        IEnumerable<PatientBillingInformationDTO> GetPatientBillingInformationDtoByPatients(IEnumerable<int> patientIds);
        IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(IEnumerable<int> orderIds);
    }
}
