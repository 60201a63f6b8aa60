/*
 * Flattens order, requisition, test, answer, reference-lab and location data into one set of
 * mostly string properties for reference-lab reports. Each constructor reads a different mix of
 * entities and sets ReportType: the order constructor gives 1, the order-id/payer one gives 2, the
 * four test-based ones give 3 through SetInfo, the order-id-only one gives 4, and the
 * parameterless one leaves 0. The private Set, SetResponsibleParty, SetInfo, SetReferenceLab and
 * SetLocation helpers write only this instance's own properties, formatting dates as MM/dd/yyyy
 * and passing phones and faxes through StringHelpers.MaskedPhoneOrFax. In the order constructor,
 * SetReferenceLab must run before CodeRefLab is built because that code reads LabAccountNumber.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    /// <summary>
    /// ReportType = 1 => Get Order Solo, NOT MORE RESULTS
    ///ReportType = 2 => Get Order with REsults
    ///ReportType = 3 => Get Result (for "Mostrar como archivo")
    ///ReportType = 4 => For viewing order with NO lab results
    /// </summary>
    public class ReferenceLabResultsViewModel : IRequisitionDetails
    {
        #region Constructor

        /// <summary>
        /// Stores only the identifiers and payer values it is given; no entity is read, so every
        /// patient, test and lab property stays null.
        /// </summary>
        public ReferenceLabResultsViewModel(int orderId, string payerName, string insuranceId, string instanceGroupId)
        {
            OrderId = orderId;
            PayerName = payerName;
            InsuranceId = insuranceId;
            InstanceGroupId = instanceGroupId;
            ReportType = 2;
        }

        /// <summary>
        /// Fills the test fields through SetInfo, which also sets ReportType to 3, then adds one
        /// question and its answer. The answer's Question must be loaded or reading its Text
        /// throws. AnswerId is an arithmetic sum, not a concatenation: TestId 12 and QuestionId 3
        /// give 15.
        /// </summary>
        public ReferenceLabResultsViewModel(M2MOrderTest ot, Answer answ)
        {
            SetInfo(ot);
            AnswerId = answ.TestId + answ.QuestionId;
            Question = answ.Question.Text;
            Answer = answ.Text;
        }

        /// <summary>
        /// Same as the order-test version, but the test fields come from a requisition test, so
        /// OrderId holds the requisition id.
        /// </summary>
        public ReferenceLabResultsViewModel(RequisitionTest ot, Answer answ)
        {
            SetInfo(ot);
            AnswerId = answ.TestId + answ.QuestionId;
            Question = answ.Question.Text;
            Answer = answ.Text;
        }

        /// <summary>
        /// Test-only variant; Answer and Question stay null and AnswerId stays 0.
        /// </summary>
        public ReferenceLabResultsViewModel(M2MOrderTest ot)
        {
            SetInfo(ot);
        }

        /// <summary>
        /// Requisition-test variant without an answer; ReportType is still 3 through SetInfo.
        /// </summary>
        public ReferenceLabResultsViewModel(RequisitionTest ot)
        {
            SetInfo(ot);
        }

        /// <summary>
        /// Carries only the order id; all other properties keep their defaults.
        /// </summary>
        public ReferenceLabResultsViewModel(int orderId)
        {
            OrderId = orderId;
            ReportType = 4;
        }

        /// <summary>
        /// Order, lab and location are all dereferenced without null checks. The order of the calls
        /// matters: CodeRefLab needs LabAccountNumber from SetReferenceLab. Example: account "A1",
        /// order code "123", last name "Smith", first name "John" gives "A1-123SJ". With no export
        /// account it starts with "-". An empty last or first name makes Substring(0, 1) throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ReferenceLabResultsViewModel(Order o, ReferenceLaboratory lab, Location location)
        {
            Set(o);
            SetReferenceLab(lab);
            SetLocation(location);
            ReportType = 1;
            CodeRefLab = this.LabAccountNumber + "-" + o.CodeValue + o.PatientLastName.Substring(0, 1) + o.PatientFirstName.Substring(0, 1);
        }

        /// <summary>
        /// Leaves every property at its default, including ReportType 0.
        /// </summary>
        public ReferenceLabResultsViewModel()
        {
        }

        #endregion Constructor

        #region Properties

        private string patientSSN;
        public string PatientSSN
        {
            get { return patientSSN; }
            set { patientSSN = value; }
        }
        private string orderEntryAlert;
        public string OrderEntryAlert
        {
            get { return orderEntryAlert; }
            set { orderEntryAlert = value; }
        }
        private string requisitionComments;
        public string RequisitionComments
        {
            get { return requisitionComments; }
            set { requisitionComments = value; }
        }
        private string patientBed;
        public string PatientBed
        {
            get { return patientBed; }
            set { patientBed = value; }
        }
        private string patientAddressShort;
        public string PatientAddressShort
        {
            get { return patientAddressShort; }
            set { patientAddressShort = value; }
        }
        private string patientCityStateZipCode;
        public string PatientCityStateZipCode
        {
            get { return patientCityStateZipCode; }
            set { patientCityStateZipCode = value; }
        }
        private string specimenTypeName;
        public string SpecimenTypeName
        {
            get { return specimenTypeName; }
            set { specimenTypeName = value; }
        }
        private string orderingPhysicianName;
        public string OrderingPhysicianName
        {
            get { return orderingPhysicianName; }
            set { orderingPhysicianName = value; }
        }
        /// <summary>
        /// None of the helpers here assigns this value, so it stays null unless a caller sets it.
        /// </summary>
        private string _frecuency;

        public string frecuency
        {
            get { return _frecuency; }
            set { _frecuency = value; }
        }
        /// <summary>
        /// Not filled by any helper in this class; it is null unless assigned from outside.
        /// </summary>
        private byte[] _codebar;
        public byte[] codebar
        {
            get { return _codebar; }
            set { _codebar = value; }
        }
        /// <summary>
        /// ImageSignature and SignedBy are not filled by any helper here.
        /// </summary>
        private byte[] imageSignature;
        public byte[] ImageSignature
        {
            get { return imageSignature; }
            set { imageSignature = value; }
        }
        private string signedBy;
        public string SignedBy
        {
            get { return signedBy; }
            set { signedBy = value; }
        }
        private string payerName;
        public string PayerName
        {
            get { return payerName; }
            set { payerName = value; }
        }
        private string insuranceId;
        public string InsuranceId
        {
            get { return insuranceId; }
            set { insuranceId = value; }
        }
        private string instanceGroupId;
        public string InstanceGroupId
        {
            get { return instanceGroupId; }
            set { instanceGroupId = value; }
        }
        /// <summary>
        /// Not assigned by any constructor or helper in this class, so it defaults to 0.
        /// </summary>
        private int lineComment;
        public int LineComment
        {
            get { return lineComment; }
            set { lineComment = value; }
        }
        private int orderId;
        public int OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        /// <summary>
        /// Set by each constructor except the parameterless one, which leaves it 0.
        /// </summary>
        private int reportType;
        public int ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }
        private string orderCode;
        public string OrderCode
        {
            get { return orderCode; }
            set { orderCode = value; }
        }
        private string patientFullName;
        public string PatientFullName
        {
            get { return patientFullName; }
            set { patientFullName = value; }
        }
        private string patientCode;
        public string PatientCode
        {
            get { return patientCode; }
            set { patientCode = value; }
        }
        private string patientPhone;
        public string PatientPhone
        {
            get { return patientPhone; }
            set { patientPhone = value; }
        }
        private string patientFullAddress;
        public string PatientFullAddress
        {
            get { return patientFullAddress; }
            set { patientFullAddress = value; }
        }
        private string patientGender;
        public string PatientGender
        {
            get { return patientGender; }
            set { patientGender = value; }
        }
        private string patientPrimaryPhysicianName;
        public string PatientPrimaryPhysicianName
        {
            get { return patientPrimaryPhysicianName; }
            set { patientPrimaryPhysicianName = value; }
        }
        /// <summary>
        /// Set only by Set(Order). It is the MM/dd/yyyy text, optionally followed by " HH:mm:ss",
        /// or an empty string when the order has no collection date.
        /// </summary>
        private string collectionDate;
        public string CollectionDate
        {
            get { return collectionDate; }
            set { collectionDate = value; }
        }
        private string clientCode;
        public string ClientCode
        {
            get { return clientCode; }
            set { clientCode = value; }
        }
        private string clientName;
        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }
        private string clientAddress;
        public string ClientAddress
        {
            get { return clientAddress; }
            set { clientAddress = value; }
        }
        private string clientPhone;
        public string ClientPhone
        {
            get { return clientPhone; }
            set { clientPhone = value; }
        }
        private string otherClientCode;
        public string OtherClientCode
        {
            get { return otherClientCode; }
            set { otherClientCode = value; }
        }
        private string otherClientName;
        public string OtherClientName
        {
            get { return otherClientName; }
            set { otherClientName = value; }
        }
        private string otherClientAddress;
        public string OtherClientAddress
        {
            get { return otherClientAddress; }
            set { otherClientAddress = value; }
        }
        private string otherClientPhone;
        public string OtherClientPhone
        {
            get { return otherClientPhone; }
            set { otherClientPhone = value; }
        }
        private string roomName;
        public string RoomName
        {
            get { return roomName; }
            set { roomName = value; }
        }
        private string unitName;
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        private string testShortName;
        public string TestShortName
        {
            get { return testShortName; }
            set { testShortName = value; }
        }
        private string testCode;
        public string TestCode
        {
            get { return testCode; }
            set { testCode = value; }
        }
        /// <summary>
        /// Level and HideComments are never assigned here and keep their defaults, 0 and false.
        /// </summary>
        private int level;
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        private int testId;
        public int TestId
        {
            get { return testId; }
            set { testId = value; }
        }
        private bool hideComments;
        public bool HideComments
        {
            get { return hideComments; }
            set { hideComments = value; }
        }
        private string diagnoses;
        public string Diagnoses
        {
            get { return diagnoses; }
            set { diagnoses = value; }
        }
        /// <summary>
        /// An empty string when the order yields no birth date, never null once Set has run.
        /// </summary>
        private string patientDOBFormat;
        public string PatientDOBFormat
        {
            get { return patientDOBFormat; }
            set { patientDOBFormat = value; }
        }
        /// <summary>
        /// Copied unchanged from the test's specimen requirements by both SetInfo overloads.
        /// </summary>
        private string specimentRequerimentComment;
        public string SpecimentRequerimentComment
        {
            get { return specimentRequerimentComment; }
            set { specimentRequerimentComment = value; }
        }
        /// <summary>
        /// The insured fields are not filled by any helper in this class.
        /// </summary>
        private string insuredName;
        public string InsuredName
        {
            get { return insuredName; }
            set { insuredName = value; }
        }
        private string insuredRelationShip;
        public string InsuredRelationShip
        {
            get { return insuredRelationShip; }
            set { insuredRelationShip = value; }
        }
        private string insuredBirthDate;
        public string InsuredBirthDate
        {
            get { return insuredBirthDate; }
            set { insuredBirthDate = value; }
        }
        private string insuredAddress;
        public string InsuredAddress
        {
            get { return insuredAddress; }
            set { insuredAddress = value; }
        }
        private int labId;
        public int LabId
        {
            get { return labId; }
            set { labId = value; }
        }
        /// <summary>
        /// An empty string, not null, when the lab has no export configuration or its account id is
        /// empty.
        /// </summary>
        private string labAccountNumber;
        public string LabAccountNumber
        {
            get { return labAccountNumber; }
            set { labAccountNumber = value; }
        }
        /// <summary>
        /// Filled from the location's name in SetLocation, not from the reference laboratory.
        /// </summary>
        private string labName;
        public string LabName
        {
            get { return labName; }
            set { labName = value; }
        }
        private string labAddress;
        public string LabAddress
        {
            get { return labAddress; }
            set { labAddress = value; }
        }
        private string labPhone;
        public string LabPhone
        {
            get { return labPhone; }
            set { labPhone = value; }
        }
        private string labFax;
        public string LabFax
        {
            get { return labFax; }
            set { labFax = value; }
        }
        private string locationAddress;
        public string LocationAddress
        {
            get { return locationAddress; }
            set { locationAddress = value; }
        }
        private string locationPhone;
        public string LocationPhone
        {
            get { return locationPhone; }
            set { locationPhone = value; }
        }
        private string locationFax;
        public string LocationFax
        {
            get { return locationFax; }
            set { locationFax = value; }
        }
        private byte[] logo;
        public byte[] Logo
        {
            get { return logo; }
            set { logo = value; }
        }
        /// <summary>
        /// Holds the display text of either the test's own billing type or the inherited order or
        /// requisition billing type; see SetInfo.
        /// </summary>
        private string testBillTo;
        public string TestBillTo
        {
            get { return testBillTo; }
            set { testBillTo = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies and formats the order's patient, client and room data. PatientClient and Patient
        /// are dereferenced without checks, so both must be loaded.
        /// </summary>
        private void Set(Order o)
        {
            this.OrderId = o.Id;
            // Only PatientRoom is null-checked. A present room must have its Unit loaded, while a
            // missing room leaves both names null.
            this.UnitName = o.PatientRoom?.Unit.Name;
            this.RoomName = o.PatientRoom?.Name;
            this.OrderDate = o.OrderDate.ToString("MM/dd/yyyy");
            this.OtherClientName = o.PatientClient.OtherName;
            this.OtherClientAddress = o.PatientClient.OtherAddress;
            // The time part is only added when SendNotification is true and a collection date
            // exists. It is appended after the MM/dd/yyyy text, separated by a single space.
            string collectionTime = o.SendNotification.HasValue && o.SendNotification.Value ? (o.CollectionDate.HasValue ? o.CollectionDate?.ToString(" HH:mm:ss") : string.Empty) : string.Empty;
            // Concatenating null with the time text gives an empty string, so a missing collection
            // date ends as "" rather than null.
            this.CollectionDate = (o.CollectionDate.HasValue ? o.CollectionDate?.ToString("MM/dd/yyyy") : null) + collectionTime;
            this.PatientPrimaryPhysicianName = o.PatientPrimaryPhysicianName();
            this.PatientGender = o.PatientGender;
            this.PatientFullAddress = o.PatientFullAddress();
            // Blank phones become an empty string rather than being passed to the masking helper.
            // PatientPhone() is evaluated twice.
            this.PatientPhone = string.IsNullOrEmpty(o.PatientPhone()) ? string.Empty : StringHelpers.MaskedPhoneOrFax(o.PatientPhone());
            this.PatientCode = o.PatientCode();
            this.PatientFullName = o.Patient.FullName();
            this.OrderCode = o.CodeValue;
            this.PatientSSN = o.PatientSSN();
            this.OrderEntryAlert = o.OrderEntryAlert;
            this.PatientBed = o.PatientBed;
            // Falls back to the patient record's address only when the order's own address is
            // null; an empty string is kept.
            this.PatientAddressShort = o.PatientAddress ?? o.Patient.Address;
            // Each part comes from the order when its id is set, otherwise from the patient
            // record. Parts are always joined with single spaces, so a missing part leaves extra
            // spaces, for example "City  Zip".
            this.PatientCityStateZipCode = (o.PatientCityId.HasValue ? o.PatientCityName() : o.Patient.CityName()) + " " + (o.PatientStateId.HasValue ? o.PatientStateCodeName() : o.Patient.StateCode()) + " " + (o.PatientZipCodeId.HasValue ? o.PatientFullZipCodeNumber() : o.Patient.ZipCodeReal());
            this.PatientDOBFormat = o.PatientDOB()?.ToString("MM/dd/yyyy")??string.Empty;
            this.OrderingPhysicianName = o.OrderingPhysicians();
            // Runs last, so the guarantor comes from the patient record, not from the order.
            SetResponsibleParty(o.Patient);
        }
        
        /// <summary>
        /// Takes the patient contact with the lowest Order value as guarantor. If there are no
        /// contacts, it takes the lowest-ordered attorney. If neither exists, all four guarantor
        /// properties stay null. Names are written as "Last, First".
        /// </summary>
        private void SetResponsibleParty(Patient patient)
        {
            var guarantor = patient.Contacts.OrderBy(x => x.Order).FirstOrDefault();
            if (guarantor != null)
            {
                GuarantorName = guarantor.Contact.LastName + ", " + guarantor.Contact.FirstName;
                GuarantorTel = guarantor.Contact.Phone;
                GuarantorAddress = AddressHelper.GetFormattedAddress(guarantor.Contact.Address, guarantor.Contact.City, guarantor.Contact.State, guarantor.Contact.ZipCode, guarantor.Contact.ZipCodeExtra);
                GuarantorRelationShip = guarantor.Relationship;
            }
            else
            {
                var guarantorAttorney = patient.Attorney.OrderBy(x => x.Order).FirstOrDefault();
                if (guarantorAttorney != null)
                {
                    GuarantorName = guarantorAttorney.Attorney.LastName + ", " + guarantorAttorney.Attorney.FirstName;
                    GuarantorTel = guarantorAttorney.Attorney.Phone;
                    GuarantorAddress = AddressHelper.GetFormattedAddress(guarantorAttorney.Attorney.Address, guarantorAttorney.Attorney.City,
                        guarantorAttorney.Attorney.State, guarantorAttorney.Attorney.ZipCode, guarantorAttorney.Attorney.ZipCodeExtra);
                    GuarantorRelationShip = guarantorAttorney.Relationship;
                }
            }
        }

        /// <summary>
        /// The guarantor properties are filled only through Set(Order), so only the order
        /// constructor populates them.
        /// </summary>
        public string GuarantorName { get; set; }
        public string GuarantorTel { get; set; }
        public string GuarantorAddress { get; set; }
        public string GuarantorRelationShip { get; set; }
        /// <summary>
        /// Answer, Question and AnswerId are filled only by the constructors that take an Answer.
        /// </summary>
        public string Answer { get; set; }
        public string Question { get; set; }
        public int AnswerId { get; set; }
        /// <summary>
        /// Set only by Set(Order), as MM/dd/yyyy text.
        /// </summary>
        public string OrderDate { get; set; }

        /// <summary>
        /// Fills test-level fields from an order test, which must have Test, Test.ReferenceLab and
        /// Order loaded. Example: code "GLU" and short name "Glucose" give TestShortName
        /// "(GLU-Glucose".
        /// </summary>
        private void SetInfo(M2MOrderTest ot)
        {
            this.OrderId = ot.OrderId;
            this.TestShortName = "(" + ot.Test.Code + "-" + ot.Test.ShortName;
            this.TestCode = ot.Test.Code;
            this.TestId = ot.TestId;
            // The NPI is appended in parentheses only when a physician id is set and its NPI is
            // not empty. A set PhysicianId therefore needs Physician loaded.
            string testPhysicianInfo = ot.PhysicianId.HasValue && !string.IsNullOrEmpty(ot.Physician.NPI) ? "(" + ot.Physician.NPI + ")" : string.Empty;
            this.OrderingPhysicianName = ot.OrderingPhysicianName() + testPhysicianInfo; 
            // InheritFromOrder switches to the parent order's billing type. Any other value
            // displays the test's own reference-lab billing type.
            this.TestBillTo = ot.ReferenceLabBillingType == TestBillingType.InheritFromOrder ? ot.Order.BillingInfoType.ValueToString<MIVITIX.Core.Shared.Enums.BillingType>(true) : ot.ReferenceLabBillingType.ValueToString<TestBillingType>(true);
            // This is where both test-based constructors get ReportType 3.
            this.ReportType = 3;
            this.SpecimentRequerimentComment = ot.Test.SpecimenRequirements;

            // Picks the test's configuration for its own reference lab. SingleOrDefault throws if
            // more than one matches, and no match leaves SpecimenTypeName null.
            var testRefLab = ot.Test.TestReferenceLabConfig.SingleOrDefault(r => r.ReferenceLaboratoryId == ot.Test.ReferenceLab.Id);
            this.SpecimenTypeName = testRefLab?.SpecimenType.Name;
        }

        /// <summary>
        /// Mirrors the order-test overload but reads the requisition, its id and its physician
        /// name. It looks up the specimen type before building the physician text, and that order
        /// does not change the result.
        /// </summary>
        private void SetInfo(RequisitionTest ot)
        {
            this.OrderId = ot.RequisitionId;
            this.TestShortName = "(" + ot.Test.Code + "-" + ot.Test.ShortName;
            this.TestCode = ot.Test.Code;
            this.TestId = ot.TestId;
            var testRefLab = ot.Test.TestReferenceLabConfig.SingleOrDefault(r => r.ReferenceLaboratoryId == ot.Test.ReferenceLab.Id);
            this.SpecimenTypeName = testRefLab?.SpecimenType.Name;
            string testPhysicianInfo = ot.PhysicianId.HasValue && !string.IsNullOrEmpty(ot.Physician.NPI) ? "(" + ot.Physician.NPI + ")" : string.Empty;
            this.OrderingPhysicianName = ot.RequisitionPhysicianName() + testPhysicianInfo;
            this.TestBillTo = ot.ReferenceLabBillingType == TestBillingType.InheritFromOrder ? ot.Requisition.BillingInfoType.ValueToString<MIVITIX.Core.Shared.Enums.BillingType>(true) : ot.ReferenceLabBillingType.ValueToString<TestBillingType>(true);
            this.ReportType = 3;
            this.SpecimentRequerimentComment = ot.Test.SpecimenRequirements;
        }

        /// <summary>
        /// Assigned only by the order constructor, so other report types leave it null.
        /// </summary>
        public string CodeRefLab { get; set; }

        /// <summary>
        /// Copies the reference laboratory's account, address and masked phone and fax. LabName is
        /// not set here; SetLocation provides it.
        /// </summary>
        private void SetReferenceLab(ReferenceLaboratory lab)
        {
            this.LabAccountNumber = lab.ExportConfiguration != null && !string.IsNullOrEmpty(lab.ExportConfiguration.AccountId) ? lab.ExportConfiguration.AccountId : string.Empty;
            this.LabId = lab.Id;
            this.LabAddress = AddressHelper.GetFormattedAddress(lab.Address, lab.City, lab.State, lab.ZipCode,lab.ZipCodeExtra);
            this.LabPhone = StringHelpers.MaskedPhoneOrFax(lab.Phone);
            this.LabFax = StringHelpers.MaskedPhoneOrFax(lab.Fax);
         }
        /// <summary>
        /// Supplies LabName and the location contact lines from the location record, so the
        /// report's lab name is the location's name.
        /// </summary>
        private void SetLocation(Location location)
        {
            this.LabName = location.Name;
            this.LocationAddress = AddressHelper.GetFormattedAddress(location.Address, location.City, location.State, location.ZipCode, location.ZipCodeExtra);
            this.LocationPhone = StringHelpers.MaskedPhoneOrFax(location.Phone);
            this.LocationFax = StringHelpers.MaskedPhoneOrFax(location.Fax);

        }

        #endregion Methods
    }
}
