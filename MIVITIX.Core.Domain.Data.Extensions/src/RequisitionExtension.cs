/*
 * Read-only helpers that turn a Requisition and its related patient, client, location and test
 * entities into display strings and filtered test sequences. Most string helpers return an empty
 * string or a dash instead of throwing when the related entity or id is absent. The test filters
 * build on each other: NotCancelledTests feeds SingleLinks and RequisitionsPhysicians, and
 * RootTests feeds RootTestsDisplay. None of the helpers modify the requisition.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class RequisitionExtension
    {
        public static IEnumerable<RequisitionTest> NotCancelledTests(this Requisition self)
        {
            return self.Tests.Where(m => m.Cancelled == false);
        }

        /// <summary>
        /// Keeps the non-cancelled tests whose Test is active and whose type is neither Culture nor
        /// StatCulture, so the Test navigation must be loaded for each of them.
        /// </summary>
        public static IEnumerable<RequisitionTest> SingleLinks(this Requisition self)
        {
            return self.NotCancelledTests().Where(m => m.Test.Active && m.Test.Type != TestType.Culture && m.Test.Type != TestType.StatCulture);
        }

        /// <summary>
        /// Room name and bed are joined by a dash, and the dash stays when one side is missing:
        /// room 204 and bed B give 204-B, room only gives 204-, bed only gives -B, and neither
        /// gives just -. A room with a blank name counts as no room.
        /// </summary>
        public static string PatientRoomAndBed(this Requisition self)
        {
            var result = "-";
            var isRoom = self.PatientRoom != null && string.IsNullOrWhiteSpace(self.PatientRoom.Name) == false;
            var isBed = string.IsNullOrWhiteSpace(self.PatientBed) == false;

            if (isRoom && isBed)
            {
                result = self.PatientRoom.Name + "-" + self.PatientBed;
            }
            else if (isRoom)
            {
                result = self.PatientRoom.Name + '-';
            }
            else if (isBed)
            {
                result = '-' + self.PatientBed;
            }
            return result;
        }
        /// <summary>
        /// The client helpers return an empty string unless Patient is set and PatientClientId is
        /// positive, and otherwise read their values from PatientClient.
        /// </summary>
        public static string ClientCode(this Requisition self)
        {
            return self.Patient != null && self.PatientClientId > 0 ? self.PatientClient.Code : "";
        }
        public static string ClientPhone(this Requisition self)
        {
            return self.Patient != null && self.PatientClientId > 0 ? self.PatientClient.Phone : "";
        }
        /// <summary>
        /// Formats the address, a period, the city, a comma, the state code and the zip, so address
        /// A, city C, state S and zip Z give A. C, S Z.
        /// </summary>
        public static string ClientAddress(this Requisition self)
        {
            return self.Patient != null && self.PatientClientId > 0 ?
                self.PatientClient.Address + ". " + self.PatientClient.GetCityName() + ", " + self.PatientClient.GetStateUSPCode() + " " + self.PatientClient.GetZipCodeName() :
                "";
        }
        public static string PatientPrimaryPhysicianName(this Requisition self)
        {
            return self.PatientPrimaryPhysician == null ? "" : self.PatientPrimaryPhysician.FullName();
        }

        public static string PatientFullName(this Requisition self)
        {
            return $"{self.PatientLastName}, {self.PatientFirstName}";
        }

        [Display(Name = "DOB")]
        public static DateTime? PatientDOB(this Requisition self)
        {
            return self.Patient.BirthDate;
        }

        public static string PatientCode(this Requisition self)
        {
            return self.Patient.Code;
        }

        public static string ClientName(this Requisition self)
        {
            return self.PatientClient != null && self.PatientClientId > 0 ? self.PatientClient.Name : "";
        }

        /// <summary>
        /// A missing part becomes empty but the spaces between parts stay, so a requisition with no
        /// address data yields three spaces. Address A, city C, state S, zip Z and extra E give A.
        /// C, S ZE, with the extra appended to the zip without a separator.
        /// </summary>
        public static string PatientFullAddress(this Requisition self)
        {
            var city = self.PatientCity != null ? self.PatientCity.Name + "," : "";
            var state = self.PatientState != null ? self.PatientState.USPCode : "";
            var zipCode = self.PatientZipCode != null ?
                (string.IsNullOrEmpty(self.PatientZipCodeExtra)
                    ? self.PatientZipCode.Code : self.PatientZipCode.Code + self.PatientZipCodeExtra) : "";
            return (!string.IsNullOrEmpty(self.PatientAddress)
                        ? self.PatientAddress + "." : string.Empty) + " " + city + " " + state + " " + zipCode;
        }

        public static string PatientPhone(this Requisition self)
        {
            return self.Patient == null ? string.Empty : self.Patient.Phone;
        }

        public static string PatientSSN(this Requisition self)
        {
            return self.Patient != null ? self.Patient.SSN : "";
        }
        /// <summary>
        /// These lookups test the foreign key rather than the navigation, so any id that is set
        /// needs its related entity loaded.
        /// </summary>
        public static string PatientCityName(this Requisition self)
        {
            return self.PatientCityId == null ? string.Empty : self.PatientCity.Name;
        }
        public static string PatientZipCodeNumber(this Requisition self)
        {
            return self.PatientZipCodeId == null ? string.Empty : self.PatientZipCode.Code;
        }
        public static string PatientStateCodeName(this Requisition self)
        {
            return self.PatientStateId == null ? string.Empty : self.PatientState.USPCode;
        }
        /// <summary>
        /// Appends PatientZipCodeExtra directly after the base code; when no zip id is set but an
        /// extra exists, the result is the extra alone.
        /// </summary>
        public static string PatientFullZipCodeNumber(this Requisition self)
        {
            return string.IsNullOrEmpty(self.PatientZipCodeExtra) ? self.PatientZipCodeNumber() : self.PatientZipCodeNumber() + self.PatientZipCodeExtra;
        }
        /// <summary>
        /// Takes the physician name of each non-cancelled test, skips empty names and removes
        /// duplicates, so tests ordered by X, X and nobody yield just X; several names are joined
        /// with semicolons.
        /// </summary>
        public static string RequisitionsPhysicians(this Requisition self)
        {
            return self.NotCancelledTests().Any()
                    ? string.Join("; ", self.NotCancelledTests()
                    .Where(t => !string.IsNullOrEmpty(t.RequisitionPhysicianName()))
                    .Select(t => t.RequisitionPhysicianName())
                    .Distinct()
                    .ToArray()) : "";
        }
        public static string UnitName(this Requisition self)
        {
            return self.PatientRoom?.Unit?.Name ?? string.Empty;
        }
        /// <summary>
        /// A unit set directly on the requisition wins; otherwise the patient room's unit is used,
        /// and an empty string is returned when neither exists.
        /// </summary>
        [Display(Name = "Unit")]
        public static string UnitCode(this Requisition self)
        {
            if (self.PatientUnitId != null) return self.PatientUnit.Code;
            return self.PatientRoomId == null || self.PatientRoom.UnitId == null
                ? string.Empty : self.PatientRoom.Unit.Code;
        }

        /// <summary>
        /// RootTests includes cancelled entries, so they are filtered out here; each root test
        /// shows its short name when it has one, else its full name.
        /// </summary>
        [Display(Name = "Tests")]
        public static string RootTestsDisplay(this Requisition self)
        {
            var rootTests = self.RootTests().Where(t => !t.Cancelled).ToArray();
            return rootTests.Any() ?
                string.Join("; ", rootTests.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name)) : string.Empty;
        }

        public static string DisplayEntryStatus(this Requisition self)
        {
            return self.Status.ToString().ToUpper();
        }

        public static IEnumerable<RequisitionTest> RootTests(this Requisition self)
        {
            return self.Tests.Where(t => t.Level == 0);
        }

        public static string GetCancelationReasonFormatted(this Requisition self)
        {
            var separatorChar = Environment.NewLine;
            return self.CancellationReasons.Count > 0 ? string.Join(separatorChar, self.CancellationReasons.Select(t => t.Name)) : string.Empty;
        }

        /// <summary>
        /// Lists only active billing entries, one per line, as the bill type followed by two spaces
        /// and the payer in parentheses, or the bill type alone when the payer name is empty. A
        /// null or empty collection gives an empty string.
        /// </summary>
        public static string GetPatientBillingInfo(this Requisition self)
        {
            var billingInformation = self.Patient.BillingInformation?
                .Where(m => m.Active)
                .Select(m => new { BillTypeName = m.BillType.Name, PayerName = m.Payer.Name })
                .ToList();

            if (billingInformation == null || billingInformation.Any() == false) return string.Empty;

            var billingInfo = billingInformation.Select(m => string.IsNullOrEmpty(m.PayerName) ? m.BillTypeName : m.BillTypeName + "  (" + m.PayerName + ")");
            return string.Join(Environment.NewLine, billingInfo);
        }
    }
}
