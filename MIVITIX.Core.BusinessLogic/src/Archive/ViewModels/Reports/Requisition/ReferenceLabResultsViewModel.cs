/*
 * Builds rows for a reference-lab requisition report; the constructor chosen decides which kind of
 * row is built. The kinds are: a payer row; a per-test row from an order test or a requisition
 * test, optionally carrying one AOE question and answer; an order-only row; and a header row from
 * a reference lab and a location. These mapping constructors leave ReportType at 2, 3, 4 or 1
 * respectively. Private Fill helpers copy entity data into the flat properties and format
 * addresses and phone numbers through helper classes. Properties that the chosen constructor does
 * not touch stay null or 0.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.Requisition
{
    /// <summary>
    /// Shares its core properties with RequisitionResultViewModel through IRequisitionDetails. It
    /// adds lab, location, insurance, guarantor and AOE fields.
    /// </summary>
    [Obsolete("This wont be used anymore.")]

    public class ReferenceLabResultsViewModel : IRequisitionDetails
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
        public string InsuredName { get; set; }
        public string InsuredRelationShip { get; set; }
        public string InsuredBirthDate { get; set; }
        public string InsuredAddress { get; set; }
        public int LabId { get; set; }
        public string LabAccountNumber { get; set; }
        public string LabName { get; set; }
        public string LabAddress { get; set; }
        public string LabPhone { get; set; }
        public string LabFax { get; set; }
        public string LocationAddress { get; set; }
        public string LocationPhone { get; set; }
        public string LocationFax { get; set; }
        public byte[] Logo { get; set; }

        public string TestBillTo { get; set; }

        /// <summary>
        /// Picks one guarantor for the patient. The contact with the lowest Order is used, and the
        /// attorney with the lowest Order is used only when there is no contact. If neither exists,
        /// the four Guarantor properties keep their current values. Names are built as last name,
        /// comma, first name, so last name "A" and first name "B" give "A, B".
        /// </summary>
        private void FillResponsableParty(Patient patient)
        {
            var contact = patient.Contacts.OrderBy(t => t.Order).FirstOrDefault();

            if (contact != null)
            {
                GuarantorName = contact.Contact.LastName + ", " + contact.Contact.FirstName;
                GuarantorTel = contact.Contact.Phone;
                GuarantorAddress = AddressHelper.GetFormattedAddress(contact.Contact.Address, contact.Contact.City,
                    contact.Contact.State, contact.Contact.ZipCode, contact.Contact.ZipCodeExtra);
                GuarantorRelationShip = contact.Relationship;
            }
            else
            {
                var attorney = patient.Attorney.OrderBy(t => t.Order).FirstOrDefault();
                if (attorney != null)
                {
                    GuarantorName = attorney.Attorney.LastName + ", " + attorney.Attorney.FirstName;
                    GuarantorTel = attorney.Attorney.Phone;
                    GuarantorAddress = AddressHelper.GetFormattedAddress(attorney.Attorney.Address, attorney.Attorney.City,
                        attorney.Attorney.State, attorney.Attorney.ZipCode, attorney.Attorney.ZipCodeExtra);
                    GuarantorRelationShip = attorney.Relationship;

                }
            }
        }

        public string GuarantorName { get; set; }
        public string GuarantorTel { get; set; }
        public string GuarantorAddress { get; set; }
        public string GuarantorRelationShip { get; set; }

        /// <summary>
        /// Payer row: sets only the order id, payer, insurance id and instance group, with
        /// ReportType 2.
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
        /// Per-test row carrying one AOE answer. FillOrderTest runs first and sets ReportType 3,
        /// and the answer fields are added afterwards. AnswerId is the sum of the two ids, so
        /// TestId 10 and QuestionId 5 give 15. answ.Question must be loaded, since its Text is
        /// read.
        /// </summary>
        public ReferenceLabResultsViewModel(M2MOrderTest ot, Answer answ)
        {
            FillOrderTest(ot);
            AnswerId = answ.TestId + answ.QuestionId;
            Question = answ.Question.Text;
            Answer = answ.Text;
        }

        /// <summary>
        /// Same as the M2MOrderTest answer constructor, but fed from a requisition test, so OrderId
        /// holds the requisition id.
        /// </summary>
        public ReferenceLabResultsViewModel(RequisitionTest ot, Answer answ)
        {
            FillRequisitionTest(ot);
            AnswerId = answ.TestId + answ.QuestionId;
            Question = answ.Question.Text;
            Answer = answ.Text;
        }

        public string Answer { get; set; }

        public string Question { get; set; }

        public int AnswerId { get; set; }

        public string OrderDate { get; set; }

        public ReferenceLabResultsViewModel(M2MOrderTest ot)
        {
            FillOrderTest(ot);
        }

        public ReferenceLabResultsViewModel(RequisitionTest ot)
        {
            FillRequisitionTest(ot);
        }

        /// <summary>
        /// Copies one order test into the per-test fields. TestShortName joins code and short name,
        /// so code "A1" with short name "Gluc" becomes "[A1] Gluc". The specimen type is looked up
        /// among the test's reference-lab configs by the test's own reference lab; SingleOrDefault
        /// yields null when no config matches and throws when more than one does. TestBillTo takes
        /// the order's billing type when the test bills by order, and the test's own billing type
        /// otherwise.
        /// </summary>
        private void FillOrderTest(M2MOrderTest ot)
        {
            OrderId = ot.OrderId;
            TestShortName = "[" + ot.Test.Code + "] " + ot.Test.ShortName;
            TestCode = ot.Test.Code;
            TestId = ot.TestId;
            SpecimenTypeName = ot.Test.TestReferenceLabConfig.SingleOrDefault(t => t.ReferenceLaboratoryId == ot.Test.ReferenceLab.Id)?.SpecimenType.Name;
            // The PhysicianId check guards the read of the Physician navigation property. If the
            // physician's NPI is "N1", "[N1]" is appended to the name with no space; otherwise
            // nothing is appended.
            var npi = ot.PhysicianId != null && !string.IsNullOrEmpty(ot.Physician.NPI)
                ? $"[{ot.Physician.NPI}]"
                : string.Empty;
            OrderingPhysicianName = ot.OrderingPhysicianName() + npi;
            // 0 = Order Billing Type, 1 = Test Billing Type
            TestBillTo = ot.ReferenceLabBillingType == Core.Shared.Enums.ReferenceLab.TestBillingType.Order
                ? EnumHelper.ValueToString(ot.Order.BillingInfoType, true)
                : EnumHelper.ValueToString(ot.ReferenceLabBillingType, true);
            ReportType = 3;
            SpecimentRequerimentComment = ot.Test.SpecimenRequirements;
        }

        /// <summary>
        /// Mirrors FillOrderTest for requisition tests. The id comes from RequisitionId, the name
        /// from RequisitionPhysicianName and the order-level billing type from the requisition. A
        /// change to either method needs the same change in the other to keep the rows alike.
        /// </summary>
        private void FillRequisitionTest(RequisitionTest ot)
        {
            OrderId = ot.RequisitionId;
            TestShortName = "[" + ot.Test.Code + "] " + ot.Test.ShortName;
            TestCode = ot.Test.Code;
            TestId = ot.TestId;
            SpecimenTypeName = ot.Test.TestReferenceLabConfig.SingleOrDefault(t => t.ReferenceLaboratoryId == ot.Test.ReferenceLab.Id)?.SpecimenType.Name;
            var npi = ot.PhysicianId != null && !string.IsNullOrEmpty(ot.Physician.NPI)
                ? $"[{ot.Physician.NPI}]"
                : string.Empty;
            OrderingPhysicianName = ot.RequisitionPhysicianName() + npi;
            // 0 = Order Billing Type, 1 = Test Billing Type
            TestBillTo = ot.ReferenceLabBillingType == Core.Shared.Enums.ReferenceLab.TestBillingType.Order
                ? EnumHelper.ValueToString(ot.Requisition.BillingInfoType, true)
                : EnumHelper.ValueToString(ot.ReferenceLabBillingType, true);
            ReportType = 3;
            SpecimentRequerimentComment = ot.Test.SpecimenRequirements;
        }


        /// <summary>
        /// Order-only row with ReportType 4; every other property stays at its default.
        /// </summary>
        public ReferenceLabResultsViewModel(int orderId)
        {
            OrderId = orderId;
            ReportType = 4;
        }

        public string CodeRefLab { get; set; }

        /// <summary>
        /// Header row. FillReferenceLab must run before CodeRefLab is built, because the code
        /// starts with LabAccountNumber. CodeRefLab is the account number, a comma, the requisition
        /// code, then the first letters of the patient's last and first names. Account "AC7", code
        /// "R42", last name starting "D" and first name starting "J" give "AC7,R42DJ". Both names
        /// must be non-empty for Substring(0, 1).
        /// </summary>
        public ReferenceLabResultsViewModel(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions.Requisition o, ReferenceLaboratory lab, Location location)
        {
            FillReferenceLab(lab);
            FillLocation(location);
            ReportType = 1;
            CodeRefLab = LabAccountNumber + "," + o.CodeValue + o.PatientLastName.Substring(0, 1) + o.PatientFirstName.Substring(0, 1);
        }

        /// <summary>
        /// For callers that set properties themselves; ReportType stays 0.
        /// </summary>
        public ReferenceLabResultsViewModel()
        {
        }

        /// <summary>
        /// Takes the account, id, address and phone data from the reference lab;
        /// lab.ExportConfiguration must be non-null. A null or empty AccountId becomes an empty
        /// string, so CodeRefLab then begins with the comma.
        /// </summary>
        private void FillReferenceLab(ReferenceLaboratory lab)
        {
            LabAccountNumber =
                string.IsNullOrEmpty(lab.ExportConfiguration.AccountId)
                    ? string.Empty
                    : lab.ExportConfiguration.AccountId;
            LabId = lab.Id;
            LabAddress = AddressHelper.GetFormattedAddress(lab.Address, lab.City, lab.State, lab.ZipCode, lab.ZipCodeExtra);
            LabPhone = StringHelpers.MaskedPhoneOrFax(lab.Phone);
            LabFax = StringHelpers.MaskedPhoneOrFax(lab.Fax);
        }

        /// <summary>
        /// LabName comes from the location, not from the reference lab, so a header row shows the
        /// location's name beside the lab's address.
        /// </summary>
        private void FillLocation(Location loc)
        {
            LabName = loc.Name;
            LocationAddress = AddressHelper.GetFormattedAddress(loc.Address, loc.City, loc.State, loc.ZipCode, loc.ZipCodeExtra);
            LocationPhone = StringHelpers.MaskedPhoneOrFax(loc.Phone);
            LocationFax = StringHelpers.MaskedPhoneOrFax(loc.Fax);
        }
    }
}
