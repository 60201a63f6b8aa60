/*
 * Builds an HL7 billing order model from one domain order, reading every value from the order held
 * in an OrderMappingContext. Order header fields, the client, active linked diagnoses,
 * medications, billable items and a patient model with physician, address and insurances are
 * filled in turn. The unit of work feeds the diagnosis query, ExportBillableItems and
 * GetInsurances. referenceDate reaches only GetInsurances, and exportMode and scope reach only
 * ExportBillableItems.
 */
using System.Linq;

namespace App.Billing
{
    static partial class BillableItemBuilder
    {
        /// <summary>
        /// The order's PatientClient, Patient and Medications are dereferenced without null checks,
        /// so each must be loaded before this is called.
        /// </summary>
        static MIVITIX.LIS.Billing.HL7.Model.OrderModel ToOrderModel(this MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order, System.DateTime referenceDate, MIVITIX.Core.Shared.Enums.HL7BillingTestExportMode exportMode, ConfirmResult scope )
        {
            var mappingContext = new OrderMappingContext();
            mappingContext.SourceOrder = order;
            // The fixed status value here is the only case that selects the second resource string
            // for AdvancedBeneficiaryCode; every other ABN status selects the first.
            var abnStatus = (MIVITIX.Core.Shared.Enums.ABNStatus)3;
            var orderModel = new MIVITIX.LIS.Billing.HL7.Model.OrderModel()
            {
                Id = mappingContext.SourceOrder.Id
            }

            ;
            orderModel.Code = mappingContext.SourceOrder.CodeValue;
            orderModel.CollectionDate = mappingContext.SourceOrder.CollectionDate;
            orderModel.OrderDate = mappingContext.SourceOrder.OrderDate;
            orderModel.DateOfInjury = mappingContext.SourceOrder.InjuryDate;
            orderModel.BillingStatus = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.BillingStatus>(mappingContext.SourceOrder.BillingStatus, true);
            orderModel.AdvancedBeneficiaryCode = mappingContext.SourceOrder.ABNStatus != abnStatus ? ResourceStrings.GetString2(82410) : ResourceStrings.GetString2(82413);
            orderModel.Client = new MIVITIX.LIS.Billing.HL7.Model.ClientModel()
            {
                Code = mappingContext.SourceOrder.PatientClient.Code, Name = mappingContext.SourceOrder.PatientClient.Name
            }

            ;
            // Only links whose diagnosis is active and whose OrderId matches this order are kept,
            // and ToList runs the query once at this point. IcdVersion is stored as its string
            // form in Type.
            orderModel.Diagnose = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.M2MBillingDiagnosisOrder>().GetAll(false).Where(link => link.Diagnosis.Active && link.OrderId == mappingContext.SourceOrder.Id).Select(diagnosisOrder => new MIVITIX.LIS.Billing.HL7.Model.DiagnosisModel()
            {
                Code = diagnosisOrder.Diagnosis.Code, Name = diagnosisOrder.Diagnosis.ShortName, Description = diagnosisOrder.Diagnosis.Description, Type = diagnosisOrder.Diagnosis.IcdVersion.ToString(), AlternateName = diagnosisOrder.Diagnosis.AlternateNames
            }

            ).ToList();
            // Each medication entity is mapped by the ToMedicationModel method group, keeping the
            // order of the source collection.
            orderModel.Medications = mappingContext.SourceOrder.Medications.Select(ToMedicationModel).ToList();
            // The trailing true is passed through to ExportBillableItems unchanged, and the result
            // is materialized so the model holds a fixed list.
            orderModel.BilleableItems = ExportBillableItems( unitOfWork, mappingContext.SourceOrder, exportMode, scope, true ).ToList();
            // Unit uses the patient's own unit first, then falls back to the room's unit, then to
            // an empty string. Physician fields are empty strings when there is no primary
            // physician. ZipCode appends the separator and ZipCodeExtra only when both a zip code
            // and a non-empty extra exist: code "12345" with extra "6789" yields "12345", the
            // separator, then "6789", while an empty extra yields "12345". The patient-level
            // Diagnose list is left empty because diagnoses are attached to the order.
            orderModel.Patient = new MIVITIX.LIS.Billing.HL7.Model.PatientModel()
            {
                Id = mappingContext.SourceOrder.PatientId, Code = mappingContext.SourceOrder.Patient.Code, Firstname = mappingContext.SourceOrder.Patient.FirstName, Lastname = mappingContext.SourceOrder.Patient.LastName, Birthdate = mappingContext.SourceOrder.Patient.BirthDate, MedicalRecordId = mappingContext.SourceOrder.Patient.MedicalRecordId, PhoneNumber = mappingContext.SourceOrder.Patient.Phone, Sex = mappingContext.SourceOrder.Patient.Gender, SsnNumber = mappingContext.SourceOrder.Patient.SSN, Room = mappingContext.SourceOrder.Patient.Room?.Name ?? string.Empty, Unit = mappingContext.SourceOrder.Patient.Unit == null ? mappingContext.SourceOrder.Patient.Room?.Unit?.Name ?? string.Empty : mappingContext.SourceOrder.Patient.Unit.Name, Bed = mappingContext.SourceOrder.Patient?.Bed, Physician = new MIVITIX.LIS.Billing.HL7.Model.PhysicianModel()
                {
                    Identifier = mappingContext.SourceOrder.Patient.PrimaryPhysician != null ? mappingContext.SourceOrder.Patient.PrimaryPhysician.NPI : string.Empty, Firstname = mappingContext.SourceOrder.Patient.PrimaryPhysician != null ? mappingContext.SourceOrder.Patient.PrimaryPhysician.FirstName : string.Empty, Lastname = mappingContext.SourceOrder.Patient.PrimaryPhysician != null ? mappingContext.SourceOrder.Patient.PrimaryPhysician.LastName : string.Empty
                }

                , Address = new MIVITIX.LIS.Billing.HL7.Model.AddressModel()
                {
                    Country = mappingContext.SourceOrder.Patient.Country == null ? string.Empty : mappingContext.SourceOrder.Patient.Country.Name, State = mappingContext.SourceOrder.Patient.State == null ? string.Empty : mappingContext.SourceOrder.Patient.State.Name, City = mappingContext.SourceOrder.Patient.City == null ? string.Empty : mappingContext.SourceOrder.Patient.City.Name, ZipCode = string.IsNullOrEmpty(mappingContext.SourceOrder.Patient.ZipCodeExtra) || mappingContext.SourceOrder.Patient.ZipCode == null ? (mappingContext.SourceOrder.Patient.ZipCode == null ? string.Empty : mappingContext.SourceOrder.Patient.ZipCode.Code) : mappingContext.SourceOrder.Patient.ZipCode.Code + ResourceStrings.GetString2(6576) + mappingContext.SourceOrder.Patient.ZipCodeExtra, Street = mappingContext.SourceOrder.PatientAddress
                }

                , Insurances = GetInsurances( unitOfWork, mappingContext.SourceOrder.PatientId, referenceDate ), Diagnose = new System.Collections.Generic.List<MIVITIX.LIS.Billing.HL7.Model.DiagnosisModel>()
            }

            ;
            return orderModel;
        }
    }
}
