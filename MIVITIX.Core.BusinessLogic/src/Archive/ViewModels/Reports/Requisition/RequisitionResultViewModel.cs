/*
 * Builds rows for a requisition report through three constructors: a payer row with ReportType 2,
 * a per-test row from an order test with ReportType 3, and an empty row for callers that set
 * properties themselves. The per-test constructor needs a unit of work, because the specimen type
 * is resolved through M2MOrderTestHelper rather than read from the test. This class shares its
 * core properties with ReferenceLabResultsViewModel through IRequisitionDetails, but it carries no
 * lab, guarantor or AOE fields.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.Requisition
{
    [Obsolete("This wont be used anymore.")]
    public class RequisitionResultViewModel : IRequisitionDetails
    {
        public string PatientSSN { get; set; }
        public string OrderEntryAlert { get; set; }
        public string RequisitionComments { get; set; }
        public string PatientBed { get; set; }
        public string PatientAddressShort { get; set; }
        public string PatientCityStateZipCode { get; set; }
        public string SpecimenTypeName { get; set; }
        public string OrderingPhysicianName { get; set; }
        public string frecuency { get; set; }
        public byte[] codebar { get; set; }

        public byte[] ImageSignature { get; set; }
        public string SignedBy { get; set; }

        public string PayerName { get; set; }

        public string InsuranceId { get; set; }
        public string InstanceGroupId { get; set; }
        public int LineComment { get; set; }
        public int OrderId { get; set; }
        public int ReportType { get; set; }
        public string OrderCode { get; set; }
        public string PatientFullName { get; set; }

        public string PatientCode { get; set; }
        public string PatientPhone { get; set; }
        public string PatientFullAddress { get; set; }
        public string PatientGender { get; set; }
        public string PatientPrimaryPhysicianName { get; set; }

        public string CollectionDate { get; set; }

        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string ClientPhone { get; set; }

        public string OtherClientCode { get; set; }
        public string OtherClientName { get; set; }
        public string OtherClientAddress { get; set; }
        public string OtherClientPhone { get; set; }

        public string RoomName { get; set; }
        public string UnitName { get; set; }
        public string TestShortName { get; set; }
        public string TestCode { get; set; }
        public int Level { get; set; }
        public int TestId { get; set; }
        public bool HideComments { get; set; }
        public string Diagnoses { get; set; }
        public string PatientDOBFormat { get; set; }
        public string SpecimentRequerimentComment { get; set; }

        /// <summary>
        /// Payer row: sets only the order id, payer, insurance id and instance group, with
        /// ReportType 2.
        /// </summary>
        public RequisitionResultViewModel(int orderId, string payerName, string insuranceId, string instanceGroupId)
        {
            OrderId = orderId;
            PayerName = payerName;
            InsuranceId = insuranceId;
            InstanceGroupId = instanceGroupId;
            ReportType = 2;
        }

        /// <summary>
        /// Unlike the reference-lab rows, TestShortName is the plain short name with no bracketed
        /// code prefix. OrderingPhysicianName is set to an empty string rather than to a
        /// physician's name. ot.Test and ot.Order are both read, so both must be loaded.
        /// </summary>
        public RequisitionResultViewModel(M2MOrderTest ot, IUnitOfWork context)
        {
            OrderId = ot.OrderId;
            TestShortName = ot.Test.ShortName;
            TestCode = ot.Test.Code;

            TestId = ot.TestId;
            SpecimenTypeName = M2MOrderTestHelper.GetSpecimentType(ot, context);
            OrderingPhysicianName = "";
            // frecuency takes whatever GetFrecuency returns, which is an empty string for any
            // order and test id.
            frecuency = GetFrecuency(ot.Order, ot.TestId);
            ReportType = 3;
            SpecimentRequerimentComment = ot.Test.SpecimenRequirements;
        }

        public RequisitionResultViewModel()
        {
        }

        private static string GetFrecuency(Order order, int testId)
        {
            return string.Empty;
        }

        private void date() { }
    }
}
