/*
 * Maps patient data between Patient entities, PatientSnapshot records, standing orders and orders.
 * ToRecord and CopyRecord build snapshots, and MatchesPatient checks whether a standing order
 * still carries the same patient details as a snapshot. DiffPatients compares two Patient objects
 * and returns the changed fields, keyed by PatientInfo, as (old, new) string pairs.
 * ApplyPatientChanges takes a dictionary of that shape and writes the new strings onto an Order,
 * parsing ids back to integers. The class keeps no state, so its methods can be called in any
 * order.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing {
    internal class PatientMapper {
        #region DefaultCtor

        public PatientMapper() {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds a new snapshot by passing every field of the given record to the full
        /// constructor, including the diagnosis and billing id collections as they are. A null
        /// record throws NullReferenceException.
        /// </summary>
        public PatientSnapshot CopyRecord(PatientSnapshot record) { return new PatientSnapshot(record.PatientId, record.FirstName, record.LastName, record.MiddleName, record.PatientGender, record.MedicalRecordId, record.CivilStatus, record.Bed, record.Address, record.ClientId, record.RoomId, record.PrimaryPhysicianId, record.ZipCodeId, record.ZipCodeExtra, record.CityId, record.StateId, record.CountryId, record.DiagnosesIds, record.BillingInfosIds); }

        /// <summary>
        /// All conversion work is done by the PatientSnapshot constructor that takes a Patient.
        /// </summary>
        public PatientSnapshot ToRecord(Patient patient) { return new PatientSnapshot(patient); }

        /// <summary>
        /// Compares each patient field of the standing order with the snapshot and returns false at
        /// the first mismatch. Blank or whitespace snapshot text is turned into null first, so an
        /// order value of null matches a snapshot value of "" or "  ", but an order value of ""
        /// does not. Text comparison is ordinal and case-sensitive, so "Smith" and "smith" differ.
        /// </summary>
        public bool MatchesPatient(StandingOrder standingOrder, PatientSnapshot patient) { var firstNameDiffers = standingOrder.PatientFirstName != (string.IsNullOrWhiteSpace(patient.FirstName) ? null : patient.FirstName);
                if (firstNameDiffers) { return false; }
                
                var lastNameDiffers = standingOrder.PatientLastName !=
                                (string.IsNullOrWhiteSpace(patient.LastName) ? null : patient.LastName);
                if (lastNameDiffers) { return false; }

                var middleNameDiffers = standingOrder.PatientMiddleName !=
                                (string.IsNullOrWhiteSpace(patient.MiddleName) ? null : patient.MiddleName);
                if (middleNameDiffers) { return false; }

                // Gender is compared as text here and goes through the same blank-to-null step as
                // the names.
                var genderDiffers = standingOrder.PatientGender != (string.IsNullOrWhiteSpace(patient.PatientGender) ? null : patient.PatientGender);
                if (genderDiffers) { return false; }

                var addressDiffers = standingOrder.PatientAddress != (string.IsNullOrWhiteSpace(patient.Address) ? null : patient.Address);
                if (addressDiffers) { return false; }

                var bedDiffers = standingOrder.PatientBed != (string.IsNullOrWhiteSpace(patient.Bed) ? null : patient.Bed);
                if (bedDiffers) { return false; }

                var civilStatusDiffers = standingOrder.PatientCivilStatus != (string.IsNullOrWhiteSpace(patient.CivilStatus) ? null : patient.CivilStatus);
                if (civilStatusDiffers) { return false; }

                var medicalRecordIdDiffers = standingOrder.PatientMedicalRecordId != (string.IsNullOrWhiteSpace(patient.MedicalRecordId) ? null : patient.MedicalRecordId);
                if (medicalRecordIdDiffers) { return false; }

                // Id fields are compared as they are, without the blank-to-null step used for text
                // fields.
                var clientIdDiffers = standingOrder.PatientClientId != patient.ClientId;
                if (clientIdDiffers) { return false; }

                var primaryPhysicianIdDiffers = standingOrder.PatientPrimaryPhysicianId != patient.PrimaryPhysicianId;
                if (primaryPhysicianIdDiffers) { return false; }

                var roomIdDiffers = standingOrder.PatientRoomId != patient.RoomId;
                if (roomIdDiffers) { return false; }

                var zipCodeIdDiffers = standingOrder.PatientZipCodeId != patient.ZipCodeId;
                if (zipCodeIdDiffers) { return false; }

                // ZipCodeExtra is text, so unlike the neighbouring ids it is normalised before
                // comparison.
                var zipCodeExtraDiffers = standingOrder.PatientZipCodeExtra != (string.IsNullOrWhiteSpace(patient.ZipCodeExtra) ? null : patient.ZipCodeExtra);
                if (zipCodeExtraDiffers) { return false; }

                var cityIdDiffers =
                    standingOrder.PatientCityId != patient.CityId;
                if (cityIdDiffers) { return false; }

                var stateIdDiffers = standingOrder.PatientStateId != patient.StateId;
                if (stateIdDiffers) { return false; }

                var countryIdDiffers = standingOrder.PatientCountryId != patient.CountryId;
                if (countryIdDiffers) { return false; }

                // Reached only when all sixteen checks have passed.
                return true;
        }

        /// <summary>
        /// Writes each entry's value onto the matching Order property and returns the same order
        /// instance it was given, now changed. Keys without a case, such as the UniqueId entry that
        /// DiffPatients adds, are skipped silently.
        /// </summary>
        public Order ApplyPatientChanges(Order order, Dictionary<PatientInfo, Tuple<string, string>> changes) {
                foreach (var change in changes) {
                    // Only Item2, the new value, is applied; Item1, the old value, is not
                    // consulted.
                    var newValue = change.Value.Item2;
                    switch (change.Key) {
                        case PatientInfo.Firstname:
                            order.PatientFirstName = newValue;
                            break;
                        case PatientInfo.Middlename:
                            order.PatientMiddleName = newValue;
                            break;
                        case PatientInfo.Lastname:
                            order.PatientLastName = newValue;
                            break;
                        case PatientInfo.Gender:
                            order.PatientGender = newValue;
                            break;
                        case PatientInfo.MedicalRecordId:
                            order.PatientMedicalRecordId = newValue;
                            break;
                        case PatientInfo.CivilStatus:
                            order.PatientCivilStatus = newValue;
                            break;
                        case PatientInfo.Bed:
                            order.PatientBed = newValue;
                            break;
                        case PatientInfo.Address:
                            order.PatientAddress = newValue;
                            break;
                        case PatientInfo.ClientId:
                            // ClientId has no blank check, so an empty or non-numeric value throws
                            // FormatException and a null value throws ArgumentNullException.
                            order.PatientClientId = int.Parse(newValue);
                            break;
                        case PatientInfo.RoomId:
                            // Blank text becomes null, which mirrors how DiffPatients writes a
                            // missing id as string.Empty. For example, "12" gives 12 and "" gives
                            // null.
                            order.PatientRoomId = !string.IsNullOrWhiteSpace(newValue) ? int.Parse(newValue) : null;
                            break;
                        case PatientInfo.PrimaryPhysicianId:
                            order.PatientPrimaryPhysicianId = !string.IsNullOrWhiteSpace(newValue) ? int.Parse(newValue) : null;
                            break;
                        case PatientInfo.ZipCodeId:
                            order.PatientZipCodeId = !string.IsNullOrWhiteSpace(newValue) ? int.Parse(newValue) : null;
                            break;
                        case PatientInfo.CityId:
                            order.PatientCityId = !string.IsNullOrWhiteSpace(newValue) ? int.Parse(newValue) : null;
                            break;
                        case PatientInfo.StateId:
                            order.PatientStateId = !string.IsNullOrWhiteSpace(newValue) ? int.Parse(newValue) : null;
                            break;
                        case PatientInfo.CountryId:
                            order.PatientCountryId = !string.IsNullOrWhiteSpace(newValue) ? int.Parse(newValue) : null;
                            break;

                    }
                }

                return order;
        }

        /// <summary>
        /// Builds one entry per field that differs between the two patients, holding (old, new) as
        /// strings. Two patients that agree on every compared field give an empty dictionary.
        /// </summary>
        public Dictionary<PatientInfo, Tuple<string, string>> DiffPatients(Patient original, Patient updated) { var changes = new Dictionary<PatientInfo, Tuple<string, string>>();
                // No blank-to-null step is applied here, so null versus "" counts as a change, and
                // the comparison is case-sensitive.
                if (original.FirstName != updated.FirstName) {
                    changes.Add(PatientInfo.Firstname,new Tuple<string, string>(original.FirstName, updated.FirstName));}
                if (original.MiddleName != updated.MiddleName) {
                    changes.Add(PatientInfo.Middlename,
                        new Tuple<string, string>(original.MiddleName,
                            updated.MiddleName));
                }

                if (original.LastName != updated.LastName) {
                    changes.Add(PatientInfo.Lastname,
                        new Tuple<string, string>(original.LastName,
                            updated.LastName));
                }

                if (original.Gender != updated.Gender) {
                    changes.Add(PatientInfo.Gender,
                        new Tuple<string, string>(original.Gender,
                            updated.Gender));
                }

                if (original.MedicalRecordId !=
                    updated.MedicalRecordId) {
                    changes.Add(PatientInfo.MedicalRecordId,
                        new Tuple<string, string>(original.MedicalRecordId,
                            updated.MedicalRecordId));
                }

                if (original.CivilStatus !=
                    updated.CivilStatus) {
                    changes.Add(PatientInfo.CivilStatus,
                        new Tuple<string, string>(original.CivilStatus,
                            updated.CivilStatus));
                }

                if (original.Bed !=
                    updated.Bed) {
                    changes.Add(PatientInfo.Bed,
                        new Tuple<string, string>(original.Bed,
                            updated.Bed));
                }

                if (original.Address != updated.Address) {
                    changes.Add(PatientInfo.Address,
                        new Tuple<string, string>(original.Address,
                            updated.Address));
                }

                // ClientId is formatted directly, without the HasValue check used for the ids
                // below.
                if (original.ClientId != updated.ClientId) {
                    changes.Add(PatientInfo.ClientId,
                        new Tuple<string, string>(original.ClientId.ToString(),
                            updated.ClientId.ToString()));
                }

                // A missing id is written as string.Empty. For example, RoomId going from null to
                // 5 gives ("", "5"), which ApplyPatientChanges turns back into 5; the reverse
                // change turns back into null.
                if (original.RoomId != updated.RoomId) {
                    changes.Add(PatientInfo.RoomId,
                        new Tuple<string, string>(original.RoomId.HasValue ? original.RoomId.ToString() : string.Empty, 
                            updated.RoomId.HasValue ? updated.RoomId.ToString() : string.Empty));
                }

                if (original.PrimaryPhysicianId !=
                    updated.PrimaryPhysicianId) {
                    changes.Add(PatientInfo.PrimaryPhysicianId,
                        new Tuple<string, string>(
                            original.PrimaryPhysicianId.HasValue ?original.PrimaryPhysicianId.ToString() : string.Empty,
                            updated.PrimaryPhysicianId.HasValue ?updated.PrimaryPhysicianId.ToString() : string.Empty));
                }

                if (original.ZipCodeId != updated.ZipCodeId) {
                    changes.Add(PatientInfo.ZipCodeId,
                        new Tuple<string, string>(
                            original.ZipCodeId.HasValue ?
                            original.ZipCodeId.ToString() : string.Empty,
                            updated.ZipCodeId.HasValue ?
                                updated.ZipCodeId.ToString() : string.Empty));
                }

                if (original.CityId !=
                    updated.CityId) {
                    changes.Add(PatientInfo.CityId,
                        new Tuple<string, string>(
                            original.CityId.HasValue
                                ? original.CityId.ToString()
                                : string.Empty,
                            updated.CityId.HasValue
                                ? updated.CityId.ToString()
                                : string.Empty));
                }

                if (original.StateId !=
                    updated.StateId) {
                    changes.Add(PatientInfo.StateId,
                        new Tuple<string, string>(
                            original.StateId.HasValue
                                ? original.StateId.ToString()
                                : string.Empty,
                            updated.StateId.HasValue
                                ? updated.StateId.ToString()
                                : string.Empty));
                }

                if (original.CountryId !=
                    updated.CountryId) {
                    changes.Add(PatientInfo.CountryId,
                        new Tuple<string, string>(
                            original.CountryId.HasValue
                                ? original.CountryId.ToString()
                                : string.Empty,
                            updated.CountryId.HasValue
                                ? updated.CountryId.ToString()
                                : string.Empty));
                }

                // The id pair is added only when at least one field changed. That way an empty
                // result means no changes, and a non-empty one also records which patient records
                // were compared.
                if (changes.Any()) {
                    changes.Add(PatientInfo.UniqueId,
                        new Tuple<string, string>(original.Id.ToString(),
                            updated.Id.ToString()));
                }

                // The result is either empty or holds at least one field entry plus UniqueId,
                // never UniqueId alone.
                return changes;
        }

        #endregion Methods
    }
}
