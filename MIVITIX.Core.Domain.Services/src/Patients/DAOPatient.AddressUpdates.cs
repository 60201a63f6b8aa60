/*
 * Copies a client's address onto patients and onto the patient address fields of orders. The
 * order-based entry points read the given active orders, group them by their patient client and
 * that client's address, and hand each group to UpdateMultipleOrderAddress and/or
 * UpdateMultiplePatientAddressByOrder. The patient-based entry point reads each patient's client
 * address and calls UpdateMultiplePatientAddress once per patient. Both write methods derive city,
 * state and country from the zip code record unless explicit ids are passed, and keep the stored
 * address or zip extra when the new value is blank.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using System.Linq;
using Z.BulkOperations;

namespace MIVITIX.Core.Domain.Services.Patients
{
    public partial class DAOPatient :
        DAO<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>,
        IDAOPatient
    {
        public void UpdateOrderPatientAddressSameAsClient(int[] orderids, int options)
        {

            // Grouping on the client id plus its address fields gives one update call per client
            // address rather than per order; e.g. five orders belonging to two clients produce two
            // groups.
            var listgroupedpatientclient = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetActives()
                .Where(t => orderids.Contains(t.Id))
                .GroupBy(t => new
                {
                    t.PatientClientId,
                    t.PatientClient.ZipCodeId,
                    t.PatientClient.ZipCodeExtra,
                    t.PatientClient.Address
                })

                .Select(t => new
                {
                    t.Key.PatientClientId,
                    t.Key.ZipCodeId,
                    t.Key.ZipCodeExtra,
                    t.Key.Address,
                    orderids = t.Select(o => o.Id)
                }).ToList();

            foreach (var grp in listgroupedpatientclient)
            {
                UpdateMultipleOrderAddress(grp.orderids.ToArray(), grp.Address, grp.ZipCodeId, grp.ZipCodeExtra);
            }

            // Any positive options value also pushes the address to the patients through their
            // orders; zero or a negative value updates the orders only.
            if (options > 0)
                foreach (var grp in listgroupedpatientclient)
                {
                    UpdateMultiplePatientAddressByOrder(grp.orderids.ToArray(), grp.Address, grp.ZipCodeId, grp.ZipCodeExtra);
                }
        }

        public void UpdatePatientAddressSameAsClient(int[] patientIds)
        {
            // Ids that match no active patient are skipped without error.
            var listpatientclient = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetActives()
                .Where(t => patientIds.Contains(t.Id))
                .Select(t => new
                {
                    t.Id,
                    t.ClientId,
                    t.Client.ZipCodeId,
                    t.Client.ZipCodeExtra,
                    t.Client.Address
                }).ToList();

            foreach (var grp in listpatientclient)
            {
                // Each patient is updated on its own with a one-element array, so the zip code
                // lookup runs once per patient, and FillAddressClient is set to true on that
                // patient.
                UpdateMultiplePatientAddress(new int[] { grp.Id },
                                             grp.Address,
                                             grp.ZipCodeId,
                                             grp.ZipCodeExtra,
                                             fillAddressClient: true);
            }
        }

        public void UpdatePatientAddressSameAsClientByOrder(int[] orderIds)
        {
            // Uses the same grouping as UpdateOrderPatientAddressSameAsClient, but only the
            // patient side is updated and the orders keep their current address.
            var listgroupedpatientclient = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetActives()
                 .Where(t => orderIds.Contains(t.Id))
                .GroupBy(t => new
                {
                    t.PatientClientId,
                    t.PatientClient.ZipCodeId,
                    t.PatientClient.ZipCodeExtra,
                    t.PatientClient.Address
                })
                 .Select(t => new
                 {
                     t.Key.PatientClientId,
                     t.Key.ZipCodeId,
                     t.Key.ZipCodeExtra,
                     t.Key.Address,
                     orderids = t.Select(o => o.Id)
                 }).ToList();

            foreach (var grp in listgroupedpatientclient)
            {
                UpdateMultiplePatientAddressByOrder(grp.orderids.ToArray(),
                                                    grp.Address,
                                                    grp.ZipCodeId,
                                                    grp.ZipCodeExtra);
            }
        }

        public int UpdateMultiplePatientAddress(
            int[] patientIds,
            string address,
            int zipCodeId,
            string zipCodeExtra = null,
            int? pcityId = null,
            int? pstateId = null,
            int? pcountryId = null,
            bool fillAddressClient = false)
        {
            // Single throws when the zip code id has no active match or more than one, so a bad
            // zip stops the method before any patient row changes.
            var city = _context.GetRepository<ZipCode>().GetActives().Single(t => t.Id == zipCodeId).City;
            var cityId = city.Id;
            var stateId = city.StateId;
            var country = city.State.CountryId;
            var trimmedZipCodeExtra = zipCodeExtra?.Trim();

            // A set-based update over every id in patientIds that returns what _context.Update
            // returns. address is trimmed without a null check, so it must not be null; a blank
            // address keeps t.Address, while ZipCodeId is always overwritten.
            return _context.Update<Patient>(t => patientIds.Contains(t.Id), t => new Patient()
            {
                FillAddressClient = fillAddressClient,
                Address = !string.IsNullOrEmpty(address.Trim()) ? address.Trim() : t.Address,
                CityId = pcityId ?? cityId,
                StateId = pstateId ?? stateId,
                ZipCodeId = zipCodeId,
                ZipCodeExtra = !string.IsNullOrEmpty(trimmedZipCodeExtra) ? trimmedZipCodeExtra : t.ZipCodeExtra,
                CountryId = pcountryId ?? country,

            });
        }

        public void UpdateMultipleOrderAddress(int[] orderids, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null)
        {
            var orders = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetById(orderids, false, 1000);

            var city = _context.GetRepository<ZipCode>().GetActives().Single(t => t.Id == zipCodeId).City;
            var cityid = city.Id;
            var stateid = city.StateId;
            var country = city.State.CountryId;

            foreach (var item in orders)
            {
                // A whitespace-only value such as "  " trims to empty and keeps the order's
                // existing address; the zip extra below follows the same rule.
                item.PatientAddress = !string.IsNullOrEmpty(address?.Trim()) ? address.Trim() : item.PatientAddress;
                item.PatientCityId = cityId ?? cityid;
                item.PatientStateId = stateId ?? stateid;
                item.PatientZipCodeId = zipCodeId;
                item.PatientZipCodeExtra = !string.IsNullOrEmpty(zipCodeExtra?.Trim()) ? zipCodeExtra.Trim() : item.PatientZipCodeExtra;
                item.PatientCountryId = countryId ?? country;
                // This only records the change on the context; nothing is written until the commit
                // after the loop.
                _context.Update(item);
            }

            // Writes every order updated in the loop in one bulk operation, so without it none of
            // the changes would be saved.
            _context.BulkCommit(true);
        }
    }
}
