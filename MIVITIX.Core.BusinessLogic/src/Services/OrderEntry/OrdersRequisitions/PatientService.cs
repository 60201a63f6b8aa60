/*
 * Gathers patient data for order and requisition entry from four data-access objects, all built
 * from the same connection string and configuration and disposed together. Most methods forward to
 * the patient DAO. GetByOrderId and GetByRequisitionId instead query one order or requisition,
 * copy the patient details stored on that record into a PatientOrderRequisitionDTO, and then add
 * the patient's payer alerts in a second call. GetByStandingOrderId leaves the whole mapping to
 * the standing-order DAO.
 */
namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Core.Domain.Data.Entities.OrderEntry;
    using Core.Domain.Data.Entities.OrderEntry.Patients;
    using Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using Core.Domain.Data.EntityFramework.Services;
    using Core.Domain.Services.Orders;
    using Core.Domain.Services.Patients;
    using Core.Domain.Services.Requisitions;
    using Core.Domain.Services.StandingOrders;
    using DataTransferObjects.OrderEntry.Patients;

    public class PatientService : IDisposable
    {
        private readonly IDAOPatient _daoPatient;
        private readonly IDAOOrder _daoOrder;
        private readonly IDAORequisition _daoRequisition;
        private readonly IDAOStandingOrder _daoStandingOrder;

        /// <summary>
        /// All four DAOs are created eagerly with the same connection string and configuration, so
        /// building the service opens all of them even when only one method is used.
        /// </summary>
        public PatientService(string connectionString, SqlConfiguration configuration)
        {
            this._daoPatient = new DAOPatient(connectionString, configuration);
            this._daoOrder = new DAOOrder(connectionString, configuration);
            this._daoRequisition = new DAORequisition(connectionString, configuration);
            this._daoStandingOrder = new DAOStandingOrder(connectionString, configuration);
        }
        
        /// <summary>
        /// The null-conditional calls let Dispose skip any DAO field that is null instead of
        /// throwing.
        /// </summary>
        public void Dispose()
        {
            _daoPatient?.Dispose();
            _daoOrder?.Dispose();
            _daoRequisition?.Dispose();
            _daoStandingOrder?.Dispose();
        }

        public IQueryable<PatientOrderRequisitionDTO> GetActive()
        {
            return this._daoPatient.GetActivePatientOrderRequisitionDTO();
        }
        
        public IQueryable<PatientOrderRequisitionDTO> GetAll()
        {
            return this._daoPatient.GetAllPatientOrderRequisitionDTO();
        }
        
        public IQueryable<Patient> GetAllEntities()
        {
            return this._daoPatient.GetAllPatientEntities();
        }
        
        public PatientOrderRequisitionDTO GetById(int id)
        {
            return this._daoPatient.GetByIdPatientOrderRequisitionDTO(id);
        }
        
        public PatientOrderRequisitionDTO GetValidConditionsByPatientId(int id)
        {
            return this._daoPatient.GetValidConditionsByPatientOrderRequisitionDTOId(id);
        }
        
        /// <summary>
        /// The order is filtered by id and projected inside the query, so a single row is read.
        /// FirstOrDefault gives null when no order has that id, and that null is returned without a
        /// payer alert lookup.
        /// </summary>
        public PatientOrderRequisitionDTO GetByOrderId(int orderId)
        {
            // Name, gender, room, bed and billing type come from the copies kept on the order,
            // while code, birth date, alerts and the blocked flag come from the linked patient.
            // Unit uses the order's own unit first, then the room's unit, then an empty string; an
            // order with no unit whose room sits in unit "3B" gets "3B". The physician name is
            // "Last, First" only when the physician id is above 0, and is empty otherwise.
            var ret = this._daoOrder.GetAll(false).Where(o => o.Id == orderId).Select(o => new PatientOrderRequisitionDTO{
                Id = o.PatientId,
                Code = o.Patient.Code,
                ClientId = o.PatientClientId,
                PatientId = o.PatientId,
                ClientCode = o.PatientClient.Code,
                ClientName = o.PatientClient.Name,
                ClientRating = o.PatientClient.Rating,
                ClientOrderEntryAlert = o.PatientClient.OrderEntryAlert,
                BillingType = o.BillingInfoType,
                LastName = o.PatientLastName,
                FirstName = o.PatientFirstName,
                BirthDate = o.Patient.BirthDate,
                Gender = o.PatientGender,
                Room = o.PatientRoom.Name,
                Bed = o.PatientBed,
                Unit = (o.PatientUnit != null) ? o.PatientUnit.Name : ((o.PatientRoom != null && o.PatientRoom.Unit != null) ? o.PatientRoom.Unit.Name : String.Empty),
                PatientOrderEntryAlert = o.Patient.OrderEntryAlert,
                PrimaryPhysicianActive = (o.PatientPrimaryPhysician != null) ? o.PatientPrimaryPhysician.Active : false,
                PrimaryPhysicianFullName = (o.PatientPrimaryPhysicianId > 0) ? o.PatientPrimaryPhysician.LastName + ", " + o.PatientPrimaryPhysician.FirstName : "",
                PrimaryPhysicianId = o.PatientPrimaryPhysicianId,
                OrderEntryAlert = o.OrderEntryAlert,
                Blocked = o.Patient.Blocked,
            }).FirstOrDefault();

            if (ret != null)
            {
                // Payer alerts aren't part of the projection, so they are loaded in a separate DAO
                // call keyed on the projected patient id.
                ret.PayerAlerts = this._daoPatient.GetPayerAlertsByPatient(ret.PatientId);
            }
            return ret;
        }
        
        public PatientOrderRequisitionDTO GetByRequisitionId(int requisitionId)
        {
            // Same projection as GetByOrderId, but over requisitions. Here Id carries the patient
            // id, which is why the payer alert lookup below uses ret.Id.
            var ret = this._daoRequisition.GetAll(false).Where(o => o.Id == requisitionId).Select(o => new PatientOrderRequisitionDTO{
                Id = o.PatientId,
                Code = o.Patient.Code,
                ClientId = o.PatientClientId,
                ClientCode = o.PatientClient.Code,
                ClientName = o.PatientClient.Name,
                ClientRating = o.PatientClient.Rating,
                ClientOrderEntryAlert = o.PatientClient.OrderEntryAlert,
                BillingType = o.BillingInfoType,
                LastName = o.PatientLastName,
                FirstName = o.PatientFirstName,
                BirthDate = o.Patient.BirthDate,
                Gender = o.PatientGender,
                Room = o.PatientRoom.Name,
                Bed = o.PatientBed,
                Unit = (o.PatientUnit != null) ? o.PatientUnit.Name : ((o.PatientRoom != null && o.PatientRoom.Unit != null) ? o.PatientRoom.Unit.Name : String.Empty),
                PatientOrderEntryAlert = o.Patient.OrderEntryAlert,
                PrimaryPhysicianActive = (o.PatientPrimaryPhysician != null) ? o.PatientPrimaryPhysician.Active : false,
                PrimaryPhysicianFullName = (o.PatientPrimaryPhysicianId > 0) ? o.PatientPrimaryPhysician.LastName + ", " + o.PatientPrimaryPhysician.FirstName : "",
                PrimaryPhysicianId = o.PatientPrimaryPhysicianId,
                OrderEntryAlert = o.OrderEntryAlert,
                Blocked = o.Patient.Blocked,
            }).FirstOrDefault();

            if (ret != null)
            {
                ret.PayerAlerts = this._daoPatient.GetPayerAlertsByPatient(ret.Id);
            }
            return ret;
        }

        public PatientOrderRequisitionDTO GetByStandingOrderId(int standingOrderId)
        {
            // The standing-order DAO builds the DTO itself, so alerts and field choices follow
            // that DAO rather than the projections above.
            return _daoStandingOrder.GetPatientInfo(standingOrderId);
        }
        
        public void BlockPatient(IEnumerable<int> patientIds, string comment, int? userId, DateTime date)
        {
            // The whole id set, the comment, the optional user id and the date go to the patient
            // DAO in one call; nothing happens if the DAO field is null.
            _daoPatient?.BlockPatient(patientIds, comment, userId, date);
        }
    }
}
