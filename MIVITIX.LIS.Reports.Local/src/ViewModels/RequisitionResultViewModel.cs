/*
 * Builds one flat report row for a lab requisition, a test on it, or a payer entry, and marks
 * which kind of row it is through ReportType. Order and Requisition rows (type 1) go through an
 * overloaded BuildBaseRequisitionDetail that copies patient, client, location and date text from
 * the entity and its extension methods. Test rows (type 3) read the test's names, query label test
 * groups through the unit of work for specimen types, and look up a standing-order frequency.
 * Payer rows (type 2) only carry the payer data passed in, and every property is also settable
 * after the parameterless constructor.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    public class RequisitionResultViewModel : IRequisitionDetails
    {

        /// <summary>
        /// Payer row: only the order id, payer name, insurance id and instance group id are set, so
        /// every other string property stays null.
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
        /// Test row: ot.Test and ot.Requisition are dereferenced directly, so both must be loaded.
        /// OrderingPhysicianName is set to empty rather than left null, and the specimen type
        /// lookup runs a database query for each test row built.
        /// </summary>
        public RequisitionResultViewModel(RequisitionTest ot, IUnitOfWork context)
        {
            OrderId = ot.RequisitionId;
            TestShortName = ot.Test.ShortName;
            TestCode = ot.Test.Code;
            TestId = ot.TestId;
            SpecimenTypeName = GetSpecimentTypeRequisition(ot, context);
            OrderingPhysicianName = "";
            frecuency = GetFrecuency(ot.Requisition, ot.TestId);
            ReportType = 3;
            SpecimentRequerimentComment = ot.Test.SpecimenRequirements;
        }

        /// <summary>
        /// Header row built from an Order.
        /// </summary>
        public RequisitionResultViewModel(Order o)
        {
            BuildBaseRequisitionDetail(o);
            ReportType = 1;
        }

        /// <summary>
        /// Header row built from a Requisition; same fields as the Order overload but through the
        /// Requisition extension methods.
        /// </summary>
        public RequisitionResultViewModel(Requisition o)
        {
            BuildBaseRequisitionDetail(o);
            ReportType = 1;
        }

        public RequisitionResultViewModel()
        {
        }

        /// <summary>
        /// PatientClient and Patient are dereferenced without null checks, so both must be loaded
        /// on the order.
        /// </summary>
        private void BuildBaseRequisitionDetail(Order order)
        {
            OrderId = order.Id;
            UnitName = order.UnitName();
            RoomName = order.RoomName();
            ClientPhone = order.ClientPhone();
            ClientAddress = order.ClientAddress();
            ClientName = order.ClientName();
            ClientCode = order.ClientCode();
            OtherClientName = order.PatientClient.OtherName;
            OtherClientAddress = order.PatientClient.OtherAddress;
            // The date-only text is used by default. The date-and-time form replaces it only when
            // SendNotification is true. A null CollectionDate gives an empty string.
            CollectionDate = (!(order.SendNotification.HasValue && order.SendNotification.Value) ? order.CollectionDate?.ToString("MM/dd/yyyy") : order.CollectionDate?.ToString("MM/dd/yyyy hh:mm tt")) ?? string.Empty;
            PatientPrimaryPhysicianName = order.PatientPrimaryPhysicianName();
            PatientGender = order.PatientGender;
            PatientFullAddress = order.PatientFullAddress();
            // A null or empty phone gives an empty string; any other value is passed through the
            // masking helper.
            PatientPhone = string.IsNullOrEmpty(order.PatientPhone()) ? string.Empty : StringHelpers.MaskedPhoneOrFax(order.PatientPhone());
            PatientCode = order.PatientCode();
            PatientFullName = order.Patient.FullName();
            OrderCode = order.CodeValue;
            PatientSSN = order.PatientSSN();
            OrderEntryAlert = order.OrderEntryAlert;
            PatientBed = order.PatientBed;
            // The order's own address wins; the patient's stored address is used only when the
            // order's is null.
            PatientAddressShort = order.PatientAddress ?? order.Patient.Address;
            // Each of the city, state and zip parts is chosen on its own: the order's value when
            // its id is set, otherwise the patient's. For example, an order with a city id but no
            // state id gives the order's city with the patient's state code, in the form "City, ST
            // Zip".
            PatientCityStateZipCode = (order.PatientCityId != null ? order.PatientCityName() : order.Patient.CityName()) + ", " + (order.PatientStateId != null ? order.PatientStateCodeName() : order.Patient.StateCode()) + " " + (order.PatientZipCodeId != null ? order.PatientFullZipCodeNumber() : order.Patient.ZipCodeReal());
            PatientDOBFormat = order.PatientDOB()?.ToString("MM/dd/yyyy") ?? string.Empty;
            OrderingPhysicianName = order.OrderingPhysicians();
        }

        /// <summary>
        /// Differs from the Order overload in three places: RoomName comes from PatientRoomAndBed,
        /// physicians from RequisitionsPhysicians, and CollectionDate is not nullable here.
        /// </summary>
        private void BuildBaseRequisitionDetail(Requisition order)
        {
            OrderId = order.Id;
            UnitName = order.UnitName();
            RoomName = order.PatientRoomAndBed();
            ClientPhone = order.ClientPhone();
            ClientAddress = order.ClientAddress();
            ClientName = order.ClientName();
            ClientCode = order.ClientCode();
            OtherClientName = order.PatientClient.OtherName;
            OtherClientAddress = order.PatientClient.OtherAddress;
            // Same rule as the Order overload: date-and-time only when SendNotification is true.
            // No empty-string fallback is needed because CollectionDate is formatted directly.
            CollectionDate = !(order.SendNotification.HasValue && order.SendNotification.Value) ? order.CollectionDate.ToString("MM/dd/yyyy") : order.CollectionDate.ToString("MM/dd/yyyy hh:mm tt");
            PatientPrimaryPhysicianName = order.PatientPrimaryPhysicianName();
            PatientGender = order.PatientGender;
            PatientFullAddress = order.PatientFullAddress();
            PatientPhone = string.IsNullOrEmpty(order.PatientPhone()) ? string.Empty : StringHelpers.MaskedPhoneOrFax(order.PatientPhone());
            PatientCode = order.PatientCode();
            PatientFullName = order.Patient.FullName();
            OrderCode = order.CodeValue;
            PatientSSN = order.PatientSSN();
            OrderEntryAlert = order.OrderEntryAlert;
            PatientBed = order.PatientBed;
            PatientAddressShort = order.PatientAddress ?? order.Patient.Address;
            PatientCityStateZipCode = (order.PatientCityId != null ? order.PatientCityName() : order.Patient.CityName()) + ", " + (order.PatientStateId != null ? order.PatientStateCodeName() : order.Patient.StateCode()) + " " + (order.PatientZipCodeId != null ? order.PatientFullZipCodeNumber() : order.Patient.ZipCodeReal());
            PatientDOBFormat = order.PatientDOB()?.ToString("MM/dd/yyyy") ?? string.Empty;
            OrderingPhysicianName = order.RequisitionsPhysicians();
        }

        /// <summary>
        /// Takes the first standing order linked to the requisition whose test matches; if several
        /// match, collection order decides, and no match gives an empty string.
        /// </summary>
        private string GetFrecuency(Requisition o, int testId)
        {
            var standingOrder = o.StandingOrders.Where(x => x.StandingOrder.TestId == testId).Select(x => x.StandingOrder).FirstOrDefault();

            return standingOrder == null ? string.Empty : standingOrder.SchedulerDisplayFrecuency();
        }

        /// <summary>
        /// A null test returns an empty string before any query runs.
        /// </summary>
        public string GetSpecimentTypeRequisition(RequisitionTest test, IUnitOfWork context)
        {
            if (test == null)
                return string.Empty;

            // Loads every label test group that contains the test and has a specimen type.
            // SpecimenType is eagerly included so reading its Name later needs no further load.
            var labelLabelTestGroups = context.GetRepository<LabelTestGroup>().GetAll()
                .Include(l => l.SpecimenType)
                .Where(l => l.Tests.Any(o => o.Id == test.TestId) && l.SpecimenType != null).ToList();
            // No Distinct is applied, so a specimen type shared by two groups appears twice in the
            // result.
            var specimenTypes = labelLabelTestGroups.Select(l => l.SpecimenType).ToList();


            // Joins the names with a trailing separator. For example, Serum and Urine give "Serum,
            // Urine, ", which the step below trims to "Serum, Urine".
            var specimentType = specimenTypes.Aggregate("", (current, ll) => current + (ll.Name + ", "));

            // With no groups the string is empty and is returned as is. Any non-empty result ends
            // in ", ", so removing two characters drops only that separator.
            if (specimentType.Length > 1)
                specimentType = specimentType.Substring(0, specimentType.Length - 2);


            return specimentType;

        }

        public string PatientSSN { get; set; }

        public string OrderEntryAlert { get; set; }

        public string RequisitionComments { get; set; }

        public string PatientBed { get; set; }

        public string PatientAddressShort { get; set; }
        public string PatientCityStateZipCode { get; set; }
        public string SpecimenTypeName { get; set; }
        public string OrderingPhysicianName { get; set; }
        public string frecuency { get; set; }
        /// <summary>
        /// The barcode image, signature image and signer are not set by any constructor here; the
        /// code that fills the report must assign them.
        /// </summary>
        public byte[] codebar { get; set; }

        public byte[] ImageSignature { get; set; }

        public string SignedBy { get; set; }


        public string PayerName { get; set; }

        public string InsuranceId { get; set; }

        public string InstanceGroupId { get; set; }
        /// <summary>
        /// LineComment, Level, HideComments, Diagnoses and RequisitionComments are likewise never
        /// assigned by these constructors and keep their defaults unless set.
        /// </summary>
        public int LineComment { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// 1 marks an order or requisition header row, 2 a payer row and 3 a test row, as set by
        /// the constructors above.
        /// </summary>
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
    }
}
