/*
 * Applies bulk changes to patient records. It rewrites addresses from a zip code or from the
 * owning client, reads payer alerts, blocks patients, adds internal comments, and links documents
 * and cases. Set-based changes go through _context.Update, which takes a row predicate and an
 * expression naming the columns to set. Methods that insert or change loaded entities finish with
 * _context.BulkCommit. The address methods and the single-argument BlockPatient do not call
 * BulkCommit themselves.
 */
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Projections.Common;
using MIVITIX.Core.Projections.Common.Comments;
using MIVITIX.Core.Projections.OrderEntry.Clients;
using MIVITIX.Core.Projections.OrderEntry.Orders;
using MIVITIX.Core.Projections.OrderEntry.Patients;
using MIVITIX.Core.Projections.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Patients
{
    public partial class DAOPatient
    {
        /// <summary>
        /// Gives every distinct patient behind the given orders one address and returns the result
        /// of _context.Update. City, state and country fall back to the values reached through the
        /// zip code's city when the caller omits them. A blank address or zip extra keeps the
        /// patient's current value, so address "  " leaves Address unchanged.
        /// </summary>
        private int UpdateMultiplePatientAddressByOrder(int[] orderids, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null)
        {
            var patientIds = _context.GetRepository<Order>().GetActives()
                                .Where(t => orderids.Contains(t.Id))
                                .Select(t => t.PatientId).Distinct().ToArray();

            // Single throws unless exactly one active zip code has this id. The value kept is the
            // zip code's City, so mcityId is the city's id and the state and country are read
            // through that city.
            var zipCode = _context.GetRepository<ZipCode>().GetActives().Single(t => t.Id == zipCodeId).City;
            var mcityId = zipCode.Id;
            var mstateId = zipCode.StateId;
            var mcountry = zipCode.State.CountryId;

            // Setting FillAddressClient to true puts these patients in the set that
            // UpdatePatientAddressSameAsClientByClientId later overwrites with the client's
            // address.
            return _context.Update<Patient>(t => patientIds.Contains(t.Id), t => new Patient
            {
                FillAddressClient = true,
                Address = !String.IsNullOrEmpty(address.Trim()) ? address.Trim() : t.Address,
                CityId = cityId ?? mcityId,
                StateId = stateId ?? mstateId,
                ZipCodeId = zipCodeId,
                ZipCodeExtra = !String.IsNullOrEmpty((zipCodeExtra ?? "").Trim()) ? (zipCodeExtra ?? "").Trim(): t.ZipCodeExtra,
                CountryId = countryId ?? mcountry
            });
        }

        /// <summary>
        /// Copies the client's address, zip code, city, state and country onto each active patient
        /// of that client whose FillAddressClient flag is set. Patients with the flag cleared keep
        /// their own address.
        /// </summary>
        public void UpdatePatientAddressSameAsClientByClientId(int clientId)
        {
            var clientInfo = _context.GetRepository<Client>().GetActives().Where(x => x.Id == clientId).Select(x => new { x.Address, x.ZipCodeExtra, x.ZipCodeId, x.ZipCode.CityId, x.ZipCode.City.StateId, x.ZipCode.City.State.CountryId })
                .FirstOrDefault();
            // A missing or inactive client leaves every patient untouched.
            if (clientInfo == null)
                return;
            var patientsIdToUpdate = _context.GetRepository<Patient>().GetActives().Where(x => x.ClientId == clientId && x.FillAddressClient).Select(x => x.Id).ToList();
            // One Update call is issued per chunk returned by Split(1000), so the Contains list in
            // each predicate holds one chunk of ids.
            foreach (var chunk in patientsIdToUpdate.Split(1000))
            {
                _context.Update<Patient>(x => chunk.Contains(x.Id), patient => new Patient
                {
                    Address = clientInfo.Address,
                    ZipCodeExtra = clientInfo.ZipCodeExtra,
                    ZipCodeId = clientInfo.ZipCodeId,
                    CityId = clientInfo.CityId,
                    StateId = clientInfo.StateId,
                    CountryId = clientInfo.CountryId
                });
            }
        }

        /// <summary>
        /// Collects the payer alert text of each active insurance entry of the patient, in
        /// BillingOrder sequence. Entries whose payer alert is null or empty are dropped. Two
        /// entries with the same payer yield the alert twice.
        /// </summary>
        public List<string> GetPayerAlertsByPatient(int patientId)
        {
            return _context.GetRepository<Patient>().GetAll(false)
                .Where(t => t.Id == patientId)
                .SelectMany(t => t.InsuranceInformation)
                .Where(t => t.Active && t.Payer.OrderEntryAlert != null && t.Payer.OrderEntryAlert != "")
                .OrderBy(t => t.BillingOrder)
                .Select(t => t.Payer.OrderEntryAlert).ToList();
        }

        /// <summary>
        /// Sets only the Blocked column. No comment is recorded and nothing is committed here.
        /// </summary>
        public void BlockPatient(IEnumerable<int> patientIds)
        {
            _context.Update<Patient>(x => patientIds.Contains(x.Id),
                    patient => new Patient
                    {
                        Blocked = true
                    });
        }

        /// <summary>
        /// Records one internal comment per id with the given text, user and date, then blocks
        /// those patients. Both steps are saved by the single BulkCommit at the end. A duplicated
        /// id gets two comments.
        /// </summary>
        public void BlockPatient(IEnumerable<int> patientIds, string comment, int? userId, DateTime date)
        {
            foreach (var id in patientIds)
            {
                var patientToInsert = _context.New<PatientInternalComment>();
                patientToInsert.PatientId = id;
                patientToInsert.Date = date;
                patientToInsert.Text = comment;
                patientToInsert.EmployeeId = userId;

                 _context.Insert(patientToInsert);
            }

            _context.Update<Patient>(x => patientIds.Contains(x.Id),
                patient => new Patient
                {
                    Blocked = true
                });
            _context.BulkCommit();
        }

        /// <summary>
        /// Inserts a copy of the same comment for each patient id, marked Active, and commits once
        /// after all inserts.
        /// </summary>
        public void AddInternalComment(IEnumerable<int> patientIds, PatientInternalCommentDTO internalComment)
        {
            foreach (var id in patientIds)
            {
                PatientInternalComment comment = new PatientInternalComment
                {
                    PatientId = id,
                    Date = internalComment.Date,
                    EmployeeId = internalComment.EmployeeId,
                    Origin = internalComment.Origin,
                    OtherUser = internalComment.OtherUser,
                    Text = internalComment.Text,
                    Active = true
                };

                _context.Insert(comment);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Links each listed document to each listed patient, skipping documents the patient
        /// already has by id. Calling it twice therefore adds no duplicate links.
        /// </summary>
        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            var patients = GetById(ids, false, 1000).ToList();
            var documents = _context.GetRepository<Document>().GetById(documentIds, false, 1000).ToList();

            foreach (var patient in patients)
            {
                var documentsToAdd = documents.Where(x => !patient.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
                foreach (var document in documentsToAdd)
                {
                    patient.Documents.Add(document);
                }
                _context.Update(patient);
            }
            _context.BulkCommit();
        }
        /// <summary>
        /// Makes the patient's document set equal documentIds: missing documents are added and
        /// linked documents not in the list are removed. An empty list removes every link.
        /// </summary>
        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            var documentList = documentIds.ToList();
            var patient = GetById(id);
            var documentsToAdd = _context.GetRepository<Document>().GetById(documentList, false, 1000).ToList().Where(x => !patient.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
            // The removal list is copied with ToList before the loop below removes from
            // patient.Documents, so the collection is not changed while it is being enumerated.
            var documentsToRemove = patient.Documents.Where(x => !documentList.Contains(x.Id)).ToList();


            foreach (var document in documentsToAdd)
            {
                patient.Documents.Add(document);
            }
            foreach (var document in documentsToRemove)
            {
                patient.Documents.Remove(document);
            }

            _context.Update(patient);
            _context.BulkCommit();
        }
        /// <summary>
        /// Works like AddDocuments for cases, adding each listed case a patient is not yet linked
        /// to and committing once. It passes true rather than false as the second argument to
        /// GetById.
        /// </summary>
        public void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds)
        {
            var patients = GetById(ids, true, 1000).ToList();
            var cs = _context.GetRepository<Case>().GetById(caseIds, true, 1000).ToList();

            foreach (var patient in patients)
            {
                var csToAdd = cs.Where(x => !patient.Cases.Select(y => y.Id).Contains(x.Id)).ToList();
                foreach (var c in csToAdd)
                {
                    patient.Cases.Add(c);
                }
                _context.Update(patient);
            }
            _context.BulkCommit();
        }
    }
}
