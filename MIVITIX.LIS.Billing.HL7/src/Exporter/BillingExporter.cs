/*
 * Builds an HL7 v2.5.1 DFT^P03 financial transaction message from an order model and encodes it as
 * a pipe-delimited string. Export fills the message in a fixed sequence (MSH, EVN, PID, ORC, NTE
 * notes, PV1, IN1 groups, DG1, FT1/PR1 groups, GT1) and hands each part to a PopulateSegment
 * overload chosen by segment type. Before each of those calls, Export writes 1-based set IDs, the
 * shared timestamp and transaction fields onto the model objects themselves, so the caller's
 * models are changed. One timestamp taken at the start stamps the header, the diagnoses, the
 * transaction ID and the transaction dates. A shared static regex flattens multi-line street text
 * for every address written.
 */
using NHapi.Base.Parser;
using NHapi.Model.V251.Datatype;
using NHapi.Model.V251.Group;
using NHapi.Model.V251.Message;
using NHapi.Model.V251.Segment;
using MIVITIX.LIS.Billing.HL7.Model;
using MIVITIX.LIS.Billing.HL7.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace MIVITIX.LIS.Billing.HL7.Exporter
{
	public class BillingExporter
	{
		/// <summary>
		/// Created once per exporter and reused by every Export call, which only uses it to encode.
		/// </summary>
		private readonly PipeParser parser;

		public BillingExporter()
		{
			this.parser = new PipeParser();
		}

		/// <summary>
		/// Matches an optional period or hyphen, any whitespace, a line feed with an optional
		/// carriage return, and trailing whitespace. Replacing matches with ", " turns "12 Main
		/// St.\n  Apt 4" into "12 Main St, Apt 4".
		/// </summary>
		private static readonly Regex addressNewline = new Regex(@"[\.\-]?\s*\n\r?\s*");

		/// <summary>
		/// The caller-supplied control ID is copied unchanged into MSH; the returned string is the
		/// whole encoded message.
		/// </summary>
		public string Export(OrderModel order, LocationModel location, string messageControlId)
		{
			var message = new DFT_P03();

			// Local time is taken once so that every segment stamped with "now" carries the same
			// value.
			var now = DateTime.Now;

			BillingExporter.SetMessageHeader(message.MSH, now, messageControlId, location);

			BillingExporter.SetEventHeader(message.EVN, order);

			BillingExporter.PopulateSegment(message.PID, order.Patient);

			// Only the first COMMON_ORDER group is used, so a message always carries a single ORC
			// and its notes.
			this.SetOrderHeader(message.GetCOMMON_ORDER(0).ORC, order);

			if (order.Medications.Any())
			{
				var messageOrder = message.GetCOMMON_ORDER(0).ORDER;
				var medicationIndex = 0;
				foreach (var medication in order.Medications)
				{
					// The post-increment makes the repetition index 0-based while the set ID
					// written on the next line is 1-based: the first medication gets repetition 0
					// and set ID "1".
					var noteSegment = messageOrder.GetNTE(medicationIndex++);
					noteSegment.SetIDNTE.Value = medicationIndex.ToString();
					BillingExporter.PopulateSegment(noteSegment, medication);
				}
			}

			// Document notes take NTE repetitions after the medication notes in the same order group.
			if (order.Documents.Any())
			{
				var messageOrder = message.GetCOMMON_ORDER(0).ORDER;
				// Numbering resumes after the medications. With two medications, the first
				// document uses repetition 2 and set ID "3".
				var itOrderIndex = order.Medications.Count();
				foreach (var document in order.Documents)
				{
					var noteSegment = messageOrder.GetNTE(itOrderIndex++);
					noteSegment.SetIDNTE.Value = itOrderIndex.ToString();
					BillingExporter.PopulateSegment(noteSegment, document);
				}
			}

			BillingExporter.PopulateSegment(message.PV1, order.Client, order.Patient);

			var insuranceIndex = 0;
			foreach (var insurance in order.Patient.Insurances)
			{
				var insuraceGroup = message.GetINSURANCE(insuranceIndex++);
				// The 1-based index is stored on the insurance model and later read back as the
				// IN1 set ID.
				insurance.Index = insuranceIndex;

				BillingExporter.PopulateSegment(insuraceGroup, insurance);
			}

			var diagnoseIndex = 0;
			foreach (var diagnosis in order.Diagnose)
			{
				var diag1 = message.GetDG1(diagnoseIndex++);
				diagnosis.Index = diagnoseIndex;
				diagnosis.Datetime = now;

				BillingExporter.PopulateSegment(diag1, diagnosis);
			}

			// Patient diagnoses continue the same DG1 numbering. With two order diagnoses, the
			// first patient diagnosis gets set ID "3".
			foreach (var diagnosis in order.Patient.Diagnose)
			{
				var diag1 = message.GetDG1(diagnoseIndex++);
				diagnosis.Index = diagnoseIndex;
				diagnosis.Datetime = now;

				BillingExporter.PopulateSegment(diag1, diagnosis);
			}

			// Order code plus the eight-digit year-month-day of "now". Every FT1 in the message
			// shares this ID.
			var transactionId = $"{order.Code}_{now.ToString("yyyyMMdd")}";

			var transactionIndex = 0;
			foreach (var transaction in order.BilleableItems)
			{
				var finance = message.GetFINANCIAL(transactionIndex++);
				transaction.Index = transactionIndex;
				transaction.TransactionId = transactionId;
				// When there is no collection date, the order date is used instead.
				transaction.CollectionDate = order.CollectionDate ?? order.OrderDate;
				transaction.TransactionDate = now;

				BillingExporter.PopulateSegment(finance, transaction, location);
			}

			var guarantorIndex = 0;
			foreach (var guarantor in order.Patient.Guarantors)
			{
				var guarantorSegment = message.GetGT1(guarantorIndex++);
				guarantor.Index = guarantorIndex;

				BillingExporter.PopulateSegment(guarantorSegment, guarantor);
			}

			return this.parser.Encode(message);
		}

		private static void PopulateSegment(NTE noteSegment, MedicationModel medication)
		{
			// Coding system "L" and source "LOCAL" mark medication notes; the code goes in comment
			// repetition 0 and the name in repetition 1.
			noteSegment.CommentType.NameOfCodingSystem.Value = "L";
			noteSegment.SourceOfComment.Value = "LOCAL";
			noteSegment.GetComment(0).Value = medication.Code;
			noteSegment.GetComment(1).Value = medication.Name;
		}

		private static void PopulateSegment(NTE nte, DocumentModel document)
		{
			nte.CommentType.NameOfCodingSystem.Value = "EPACE";
			nte.SourceOfComment.Value = "ADB_DOC";
			// The extension is stored without its dot and uppercased, so "report.pdf" becomes
			// "PDF". A file without an extension yields an empty string.
			nte.GetComment(0).Value = Path.GetExtension(document.Filename)?.Replace(".", string.Empty).ToUpperInvariant();
			nte.GetComment(1).Value = "BASE64";

			// The encoded content is cut into 32000-character pieces placed from comment
			// repetition 2 onward. A 70000-character string fills repetitions 2, 3 and 4 with
			// 32000, 32000 and 6000 characters.
			var documentContent = Convert.ToBase64String(document.Content);
			var commentIndex = 2;
			foreach (var line in BillingExporter.Split(documentContent, 32000))
			{
				nte.GetComment(commentIndex++).Value = line;
			}
		}

		/// <summary>
		/// The sending application, processing ID, country and character set come from application
		/// settings. Only the facility name comes from the location.
		/// </summary>
		private static void SetMessageHeader(MSH header, DateTime date, string messageControlId, LocationModel finance)
		{
			header.SendingApplication.NamespaceID.Value = Settings.Default.SendingApplication;
			header.SendingFacility.NamespaceID.Value = finance.Name;
			header.DateTimeOfMessage.Time.Value = date.ToString("yyyyMMddHHmmss");
			header.MessageControlID.Value = messageControlId;
			header.ProcessingID.ProcessingID.Value = Settings.Default.ProcessingMode;
			header.CountryCode.Value = Settings.Default.DefaultCountry;
			header.GetCharacterSet(0).Value = Settings.Default.DefaultCharacterSet;
		}

		private static void SetEventHeader(EVN message, OrderModel order)
		{
			// With a first insurance whose flag is set, the collection date is used, falling back
			// to the order date. With a first insurance whose flag is clear, the order date is
			// used. With no insurance at all, the collection date is used, again falling back to
			// the order date.
			var firstInsurance = order.Patient.Insurances.FirstOrDefault();
			var date = firstInsurance != null
				? firstInsurance.UseCollectionDateAsBillDate ? order.CollectionDate ?? order.OrderDate : order.OrderDate
				: order.CollectionDate ?? order.OrderDate;

			message.RecordedDateTime.Time.Value = date.ToString("yyyyMMddHHmmss");
		}

		private static void PopulateSegment(PID header, PatientModel patient)
		{
			header.SetIDPID.Value = "1";

			header.PatientID.IDNumber.Value = patient.Code;

			// The medical record ID goes in the alternate patient ID, while the patient code is
			// the primary ID.
			header.GetAlternatePatientIDPID(0).IDNumber.Value = patient.MedicalRecordId;

			var patientName = header.GetPatientName(0);
			patientName.GivenName.Value = patient.Firstname;
			patientName.FamilyName.Surname.Value = patient.Lastname;

			if (patient.Birthdate != null)
			{
				header.DateTimeOfBirth.Time.Value = patient.Birthdate.Value.ToString("yyyyMMdd");
			}

			// Only the first character is kept and uppercased, so "female" becomes "F".
			if (!string.IsNullOrEmpty(patient.Sex) && patient.Sex.Length >= 1)
			{
				header.AdministrativeSex.Value = patient.Sex?.Substring(0, 1).ToUpperInvariant();
			}

			BillingExporter.PopulateSegment(header.GetPatientAddress(0), patient.Address);

			header.GetPhoneNumberHome(0).TelephoneNumber.Value = patient.PhoneNumber;

			header.SSNNumberPatient.Value = patient.SsnNumber;
		}

		private static void PopulateSegment(PV1 finance, ClientModel client, PatientModel patient)
		{
			finance.SetIDPV1.Value = "1";

			finance.AssignedPatientLocation.Facility.NamespaceID.Value = client.Name;
			finance.AssignedPatientLocation.Facility.UniversalID.Value = client.Code;

			// The patient's unit is written into the Building component of the location.
			finance.AssignedPatientLocation.Building.Value = patient.Unit;
			finance.AssignedPatientLocation.Bed.Value = patient.Bed;
			finance.AssignedPatientLocation.Room.Value = patient.Room;

			var physicianName = finance.GetAttendingDoctor(0);
			// When no physician is set, all three attending-doctor components stay null.
			physicianName.GivenName.Value = patient.Physician?.Firstname;
			physicianName.FamilyName.Surname.Value = patient.Physician?.Lastname;
			physicianName.IDNumber.Value = patient.Physician?.Identifier;
		}

		private void SetOrderHeader(ORC message, OrderModel order)
		{
			if (order.DateOfInjury != null)
			{
				message.OrderEffectiveDateTime.Time.Value = order.DateOfInjury.Value.ToString("yyyyMMddHHmmss");
			}

			message.FillerOrderNumber.EntityIdentifier.Value = order.Code;
			message.AdvancedBeneficiaryNoticeCode.Identifier.Value = order.AdvancedBeneficiaryCode;

			// Only when the document has a filename is the whole file Base64-encoded into the ABN
			// Text component. The extension is then recorded as the alternate coding system.
			if (!string.IsNullOrEmpty(order.AdvancedBeneficiaryCodeDocument.Filename))
			{
				message.AdvancedBeneficiaryNoticeCode.Text.Value = Convert.ToBase64String(order.AdvancedBeneficiaryCodeDocument.Content);
				message.AdvancedBeneficiaryNoticeCode.NameOfCodingSystem.Value = "BASE64";
				message.AdvancedBeneficiaryNoticeCode.NameOfAlternateCodingSystem.Value = Path.GetExtension(order.AdvancedBeneficiaryCodeDocument.Filename).Replace(".", string.Empty).ToUpperInvariant();
			}
		}

		private static void PopulateSegment(DFT_P03_INSURANCE insurance, InsuranceModel insuranceRecord)
		{
			insurance.IN1.SetIDIN1.Value = insuranceRecord.Index.ToString();

			insurance.IN1.GetInsuranceCompanyID(0).IDNumber.Value = insuranceRecord.ClearingHouseCode;

			insurance.IN1.GetInsuranceCompanyName(0).OrganizationName.Value = insuranceRecord.InsuranceName;

			insurance.IN1.GroupNumber.Value = insuranceRecord.GroupId;

			var insuredName = insurance.IN1.GetNameOfInsured(0);
			insuredName.GivenName.Value = insuranceRecord.InsuredFirstname;
			insuredName.FamilyName.Surname.Value = insuranceRecord.InsuredLastname;

			if (!string.IsNullOrEmpty(insuranceRecord.InsuredRelationship))
			{
				// The identifier keeps at most three characters, so "Spouse" becomes "Spo"; the
				// full value goes to Text.
				insurance.IN1.InsuredSRelationshipToPatient.Identifier.Value = insuranceRecord.InsuredRelationship.Length >= 3 ? insuranceRecord.InsuredRelationship.Substring(0, 3) : insuranceRecord.InsuredRelationship;
				insurance.IN1.InsuredSRelationshipToPatient.Text.Value = insuranceRecord.InsuredRelationship;
			}

			var insuredAddress = insurance.IN1.GetInsuredSAddress(0);
			insuredAddress.Country.Value = insuranceRecord.InsuredAddress.Country;
			insuredAddress.StateOrProvince.Value = insuranceRecord.InsuredAddress.State;
			insuredAddress.City.Value = insuranceRecord.InsuredAddress.City;
			insuredAddress.ZipOrPostalCode.Value = insuranceRecord.InsuredAddress.ZipCode;
			insuredAddress.StreetAddress.StreetOrMailingAddress.Value = insuranceRecord.InsuredAddress.Street != null ? BillingExporter.addressNewline.Replace(insuranceRecord.InsuredAddress.Street, ", ") : null;

			insurance.IN1.PolicyNumber.Value = insuranceRecord.PolicyId;
		}

		private static void PopulateSegment(DFT_P03_FINANCIAL finance, BilleableItem transaction, LocationModel finance1)
		{
			finance.FT1.SetIDFT1.Value = transaction.Index.ToString();

			finance.FT1.TransactionID.Value = transaction.TransactionId;

			// FT1 dates the transaction with the collection date that Export assigned, while PR1
			// below uses the transaction date, which is "now".
			finance.FT1.TransactionDate.RangeStartDateTime.Time.Value = transaction.CollectionDate.ToString("yyyyMMddHHmmss");
			finance.FT1.TransactionType.Value = "CG";
			finance.FT1.TransactionCode.Identifier.Value = transaction.Code;
			finance.FT1.TransactionDescription.Value = transaction.Name;
			finance.FT1.TransactionQuantity.Value = transaction.Units.ToString().ToUpperInvariant();

			var price = finance.FT1.TransactionAmountExtended.Price.Quantity;
			var priceValue = transaction.Price;
			// Formatting with the invariant culture gives the same decimal separator whatever the
			// machine locale.
			price.Value = priceValue.ToString(CultureInfo.InvariantCulture);

			if (finance1 != null)
			{
				finance.FT1.DepartmentCode.Identifier.Value = finance1.Code;

				finance.FT1.DepartmentCode.Text.Value = finance1.Name;

				// The department code's extra components hold the location address in slot 0,
				// phone in slot 1, fax in slot 2 and director name in slot 3. Each is built
				// against the same message. An empty phone or fax leaves its slot unset.
				var address = new XAD(finance.Message);
				BillingExporter.PopulateSegment(address, finance1.Address);
				finance.FT1.DepartmentCode.ExtraComponents.getComponent(0).Data = address;

				if (!string.IsNullOrEmpty(finance1.Phone))
				{
					var phone = new XTN(finance.Message);
					phone.TelephoneNumber.Value = finance1.Phone;
					phone.TelecommunicationEquipmentType.Value = "PH";
					finance.FT1.DepartmentCode.ExtraComponents.getComponent(1).Data = phone;
				}

				if (!string.IsNullOrEmpty(finance1.Fax))
				{
					var fax = new XTN(finance.Message);
					fax.TelephoneNumber.Value = finance1.Fax;
					fax.TelecommunicationEquipmentType.Value = "FX";
					finance.FT1.DepartmentCode.ExtraComponents.getComponent(2).Data = fax;
				}

				// The lab director is preferred, and the physician lab director is used only when
				// it is null.
				var director = finance1.LabDirector ?? finance1.PhysicianLabDirector;
				if (director != null)
				{
					var labDirector = new XPN(finance.Message);
					labDirector.GivenName.Value = director.Firstname;
					labDirector.FamilyName.Surname.Value = director.Lastname;
					finance.FT1.DepartmentCode.ExtraComponents.getComponent(3).Data = labDirector;
				}
			}

			var performedByCode = finance.FT1.GetPerformedByCode(0);
			performedByCode.IDNumber.Value = transaction.PerformedByIdentifier;
			performedByCode.GivenName.Value = transaction.PerformedByFirstname;
			performedByCode.FamilyName.Surname.Value = transaction.PerformedByLastname;

			finance.FT1.FillerOrderNumber.EntityIdentifier.Value = transaction.FillerOrderNumber;

			finance.FT1.ProcedureCode.Identifier.Value = transaction.CptCode;

			finance.FT1.AdvancedBeneficiaryNoticeCode.Identifier.Value = transaction.AdvancedAmbulatoryCode;

			// Each FT1 group gets exactly one PR1, so every PR1 carries set ID "1".
			var financeProcedure = finance.GetFINANCIAL_PROCEDURE(0);
			financeProcedure.PR1.SetIDPR1.Value = "1";
			financeProcedure.PR1.ProcedureCodingMethod.Value = "CPT";
			financeProcedure.PR1.ProcedureCode.Identifier.Value = transaction.CptCode;
			financeProcedure.PR1.ProcedureDescription.Value = transaction.Name;
			financeProcedure.PR1.ProcedureDateTime.Time.Value = transaction.TransactionDate.ToString("yyyyMMddHHmmss");
			// The item type is uppercased into the functional type.
			financeProcedure.PR1.ProcedureFunctionalType.Value = transaction.Type.ToUpperInvariant();
		}

		private static void PopulateSegment(DG1 message, DiagnosisModel diagnosis)
		{
			message.SetIDDG1.Value = diagnosis.Index.ToString();
			message.DiagnosisCodingMethod.Value = diagnosis.Type;

			message.DiagnosisCodeDG1.Identifier.Value = diagnosis.Code;
			message.DiagnosisCodeDG1.Text.Value = diagnosis.Name;
			// Only the first non-empty part before ", " is kept, so "Foo, Bar" yields "Foo". A
			// value with no non-empty parts yields null.
			message.DiagnosisCodeDG1.AlternateText.Value = diagnosis.AlternateName.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

			message.DiagnosisDateTime.Time.Value = diagnosis.Datetime.ToString("yyyyMMddHHmmss");
			// Type, priority and classification are fixed codes for every diagnosis.
			message.DiagnosisType.Value = "W";
			message.DiagnosisPriority.Value = "P";
			message.DiagnosisClassification.Value = "C";
		}

		private static void PopulateSegment(GT1 guarantor, ContactModel guarantorSegment)
		{
			guarantor.SetIDGT1.Value = guarantorSegment.Index.ToString(CultureInfo.InvariantCulture);

			var guarantorName = guarantor.GetGuarantorName(0);
			guarantorName.GivenName.Value = guarantorSegment.Firstname;
			guarantorName.FamilyName.Surname.Value = guarantorSegment.Lastname;

			var guarantorPhone = guarantor.GetGuarantorPhNumHome(0);
			guarantorPhone.TelephoneNumber.Value = guarantorSegment.Phone;
			guarantorPhone.TelecommunicationEquipmentType.Value = "PH";

			// The relationship identifier is always written as an empty string.
			guarantor.GuarantorRelationship.Identifier.Value = "";

			var guarantorAddress = guarantor.GetGuarantorAddress(0);
			BillingExporter.PopulateSegment(guarantorAddress, guarantorSegment.Address);
		}

		/// <summary>
		/// Shared by the patient, guarantor and location addresses so that all of them flatten
		/// street line breaks the same way.
		/// </summary>
		private static void PopulateSegment(XAD address, AddressModel data)
		{
			address.Country.Value = data.Country;
			address.StateOrProvince.Value = data.State;
			address.City.Value = data.City;
			address.ZipOrPostalCode.Value = data.ZipCode;
			address.StreetAddress.StreetOrMailingAddress.Value = data.Street != null ? BillingExporter.addressNewline.Replace(data.Street, ", ") : null;
		}

		/// <summary>
		/// Lazily yields consecutive pieces of the given size, with the last piece holding the
		/// remainder. An empty string yields nothing.
		/// </summary>
		private static IEnumerable<string> Split(string text, int size)
		{
			for (var i = 0; i < text.Length; i += size)
			{
				yield return text.Substring(i, (i + size) > text.Length ? (text.Length - i) : size);
			}
		}
	}
}
