using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// Captured state of TryAddProcedureItem: the procedure whose billing marker is looked for.
        /// </summary>
        private sealed class ProcedureMatch
        {
            public int ProcedureId;

            /// <summary>
            /// True for the Procedure marker of this procedure (the Confirm-scope duplicate check).
            /// </summary>
            public bool IsProcedureItem(HL7FT1BilleableItem item)
            {
                return item.ProcedureId == ProcedureId && item.Type == BillableType.Procedure;
            }

            /// <summary>
            /// True for the Procedure marker of this procedure (the check of the other scopes).
            /// </summary>
            public bool IsProcedureItemCheck(HL7FT1BilleableItem item)
            {
                return item.ProcedureId == ProcedureId && item.Type == BillableType.Procedure;
            }
        }

        /// <summary>
        /// Captured state of ToOrderModel: the order being mapped.
        /// </summary>
        private sealed class OrderMappingContext
        {
            public Order SourceOrder;
        }

        /// <summary>
        /// A medication of the order as it is sent in the billing message (code and name).
        /// </summary>
        private static MedicationModel ToMedicationModel(M2MMedicationOrder medicationOrder)
        {
            return new MedicationModel
            {
                Code = medicationOrder.Medication.Code,
                Name = medicationOrder.Medication.Name
            };
        }

        /// <summary>
        /// The patient's insurance records in force on the reference date, in billing order, as
        /// billing message insurances (payer, group, policy and insured person).
        /// </summary>
        private static List<InsuranceModel> GetInsurances(IUnitOfWork unitOfWork, int patientId, DateTime referenceDate)
        {
            List<PatientBillingInformation> insurances = unitOfWork.GetRepository<PatientBillingInformation>()
                .GetAll(false)
                .Where(x => x.PatientId == patientId
                            && (x.StarDate == null || x.StarDate <= referenceDate)
                            && (x.EndDate == null || x.EndDate >= referenceDate))
                .OrderBy(x => x.BillingOrder)
                .ToList();

            return insurances.Select(x => new InsuranceModel
            {
                ClearingHouseCode = x.Payer != null ? x.Payer.ClearingHouseCode : string.Empty,
                InsuranceName = x.Payer != null ? x.Payer.Name : string.Empty,
                GroupId = x.InstanceGroupId,
                PolicyId = x.InsuranceId,
                InsuredFirstname = x.InsuredFirstName,
                InsuredLastname = x.InsuredLastName,
                InsuredRelationship = x.InsuredRelationship,
                InsuredAddress = new AddressModel
                {
                    Country = x.InsuredCountry == null ? string.Empty : x.InsuredCountry.Name,
                    State = x.InsuredState == null ? string.Empty : x.InsuredState.Name,
                    City = x.InsuredCity == null ? string.Empty : x.InsuredCity.Name,
                    ZipCode = string.IsNullOrEmpty(x.InsuredZipCodeExtra) || x.InsuredZipCode == null ? (x.InsuredZipCode == null ? string.Empty : x.InsuredZipCode.Code) : x.InsuredZipCode.Code + ResourceStrings.GetString2(6576) + x.InsuredZipCodeExtra,
                    Street = x.InsuredAddress
                }
            }).ToList();
        }
    }
}
