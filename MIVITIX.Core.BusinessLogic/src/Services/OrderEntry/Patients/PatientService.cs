/*
 * Gives callers one entry point for patient data: most members forward directly to the patient
 * data-access object, and a few add logic of their own. The constructor builds the patient, order
 * and zip code data-access objects from one connection string and configuration, and Dispose
 * releases all three. Age is computed in memory as years, months and days from a birth date. Two
 * address-refresh flows read patients or orders, take the city and state from the active zip code
 * row, send the address to an AddressChecker lookup and write back the returned street text and
 * four-digit extension. Patients are saved once after the whole batch, while orders are saved one
 * at a time.
 */
#region Using Directories

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Utils.AddressChecker;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.Patients;
using MIVITIX.Core.Domain.Services.ZipCodes;
using MIVITIX.Core.Shared.Enums;

#endregion Using Directories

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients
{
    public class PatientService : IDisposable
    {
        private readonly string _connectionString;
        private readonly IDAOPatient _dao;
        private readonly IDAOOrder _daoOrder;
        private readonly IDAOZipCode _daoZipCode;

        /// <summary>
        /// The three DAOs are created here with the same connection string and configuration, and
        /// this instance owns them until Dispose.
        /// </summary>
        public PatientService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOPatient(connectionString, configuration);
            _daoOrder = new DAOOrder(connectionString, configuration);
            _daoZipCode = new DAOZipCode(connectionString, configuration);
        }

        #region IDService Interface implementation

        public void Dispose()
        {
            _dao?.Dispose();
            _daoOrder?.Dispose();
            _daoZipCode?.Dispose();
        }

        public IQueryable<PatientDTO> GetActive()
        {
            return _dao.GetActivePatient();
        }

        public IQueryable<PatientDTO> GetAll()
        {
            return _dao.GetAllPatient();
        }

        public PatientDTO GetById(int id)
        {
            return _dao.GetByIdPatient(id);
        }

        public PatientStatusDTO GetPatientStatusBy(string lastName, string firstName, DateTime? birthdate)
        {
            return _dao.GetPatientStatusBy(lastName, firstName, birthdate);
        }

        public PatientDTO GetPatientBy(string lastName, string firstName, DateTime? birthdate)
        {
            return _dao.GetPatientBy(lastName, firstName, birthdate);
        }

        public PatientDTO GetPatientByOrder(int orderId)
        {
            return _dao.GetPatientByOrder(orderId);
        }

        /// <summary>
        /// Returns null when the patient has no birth date. Otherwise it follows the same steps as
        /// the static overload, with today taken from the local clock, so the result depends on the
        /// day it runs.
        /// </summary>
        public AgeDTO GetPatientAge(PatientDTO patient)
        {
            if (!patient.BirthDate.HasValue)
            {
                return null;
            }

            // Only the date part of the birth date is used. Today keeps its time of day, but only
            // its Year, Month and Day are read.
            var dob = patient.BirthDate.Value.Date;
            var today = DateTime.Now;
            // This is the month before today's, with January wrapping to December. It supplies the
            // days borrowed when today's day of month is earlier than the birth day.
            var lastMonth = today.Month == 1 ? 12 : today.Month - 1;

            int years;
            int months;
            int days;

            // This branch runs when the birthday has already been reached this year, meaning a
            // later month, or the same month on the same or a later day.
            if (today.Month > dob.Month || (today.Month == dob.Month && today.Day >= dob.Day))
            {
                years = today.Year - dob.Year;
                if (today.Day >= dob.Day)
                {
                    months = today.Month - dob.Month;
                    days = today.Day - dob.Day;
                }
                else
                {
                    months = today.Month - dob.Month - 1;
                    // Example: born 20 March, today 10 May 2024 gives years 24, months 5-3-1 = 1
                    // and days max(0, 30-20)+10 = 20, using April's 30 days. Here today is at
                    // least February, so lastMonth is in today's year. Math.Max keeps the borrowed
                    // part at zero when the birth day is past the end of last month, so someone
                    // born on the 31st, in a month following February, gets just today.Day.
                    days = Math.Max(0, DateTime.DaysInMonth(today.Year, lastMonth) - dob.Day) + today.Day;
                }
            }
            else
            {
                // When the birthday is still ahead this year there is one fewer full year. Months
                // count what was left of the birth year's months plus this year's.
                years = today.Year - dob.Year - 1;
                var lastYearMonths = 12 - dob.Month;
                if (today.Day >= dob.Day)
                {
                    months = lastYearMonths + today.Month;
                    days = today.Day - dob.Day;
                }
                else
                {
                    months = lastYearMonths + today.Month - 1;
                    // Example: born 25 August, today 10 May 2024 gives years 23, months (12-8)+5-1
                    // = 8 and days (30-25)+10 = 15. In January lastMonth is December of the
                    // previous year, so that year is passed to DaysInMonth. A date in the birth
                    // month but before the birth day always gives 11 months.
                    days = Math.Max(0, DateTime.DaysInMonth(today.Month == 1 ? today.Year - 1 : today.Year, lastMonth) - dob.Day) + today.Day;
                }
            }

            return new AgeDTO
            {
                Years = years,
                Months = months,
                Days = days
            };
        }

        /// <summary>
        /// Repeats the instance overload's steps without the null check, because a DateTime is
        /// always present. The two bodies are copies of each other, so any change to one needs the
        /// same change in the other to keep ages consistent.
        /// </summary>
        public static AgeDTO GetPatientAge(DateTime birthDate)
        {
            var dob = birthDate.Date;
            var today = DateTime.Now;
            var lastMonth = today.Month == 1 ? 12 : today.Month - 1;

            int years;
            int months;
            int days;

            if (today.Month > dob.Month || (today.Month == dob.Month && today.Day >= dob.Day))
            {
                years = today.Year - dob.Year;
                if (today.Day >= dob.Day)
                {
                    months = today.Month - dob.Month;
                    days = today.Day - dob.Day;
                }
                else
                {
                    months = today.Month - dob.Month - 1;
                    days = Math.Max(0, DateTime.DaysInMonth(today.Year, lastMonth) - dob.Day) + today.Day;
                }
            }
            else
            {
                years = today.Year - dob.Year - 1;
                var lastYearMonths = 12 - dob.Month;
                if (today.Day >= dob.Day)
                {
                    months = lastYearMonths + today.Month;
                    days = today.Day - dob.Day;
                }
                else
                {
                    months = lastYearMonths + today.Month - 1;
                    days = Math.Max(0, DateTime.DaysInMonth(today.Month == 1 ? today.Year - 1 : today.Year, lastMonth) - dob.Day) + today.Day;
                }
            }

            return new AgeDTO
            {
                Years = years,
                Months = months,
                Days = days
            };
        }

        public string GetMRIByClient(int id, int clientId)
        {
            return _dao.GetMRIByClient(id, clientId);
        }

        public IQueryable<Patient> GetAllEntities()
        {
            return _dao.GetAllPatientEntities();
        }

        #endregion IDService Interface implementation

        #region Methods

        public int Insert(PatientDTO t)
        {
            return _dao.InsertPatient(t);
        }

        public PatientDTO Update(PatientDTO t)
        {
            return _dao.UpdatePatient(t);
        }

        public bool UpdateFromIxtevo(PatientDTO patient)
        {
            return _dao.UpdatePatientFromIxtevo(patient);
        }

        /// <summary>
        /// This overload and the later one differ only in parameter order. Both forward to the same
        /// DAO method.
        /// </summary>
        public void AddInternalComment(IList<int> Patientids, string comments, int? userId, LocationType location)
        {
            _dao.AddInternalComment(comments, Patientids, location, userId);
        }

        public void UpdateMedications(int Id, IEnumerable<int> idsDiagnosis)
        {
            _dao.UpdateMedicationsById(Id, idsDiagnosis);
        }

        public bool IsBlocked(int patientId)
        {
            return _dao.IsBlocked(patientId);
        }

        public bool IsClientActiveByPatient(int patientId)
        {
            return _dao.IsClientActiveByPatient(patientId);
        }

        public bool IsClientBlockedByPatient(int patientId)
        {
            return _dao.IsClientBlockedByPatient(patientId);
        }

        public void UpdateComments(PatientDTO patient)
        {
            _dao.UpdatePatientComments(patient);
        }

        public int? HasPatientSocialSecurityNumber(string snn)
        {
            return _dao.HasPatientSocialSecurityNumber(snn);
        }

        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            _dao.AddDocuments(ids, documentIds);
        }

        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            _dao.UpdateDocuments(id, documentIds);
        }

        public IEnumerable<int> GetCases(int patientId)
        {
            // Builds a deferred query of one patient's case ids. It runs when the caller
            // enumerates the result and yields nothing if no patient has that id.
            return _dao.GetAll(true).Where(x => x.Id == patientId).SelectMany(x => x.Cases.Select(c => c.Id));
        }

        public void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds)
        {
            _dao.AddCases(ids, caseIds);
        }

        public void UpdateCases(int id, IEnumerable<int> caseIds)
        {
            _dao.UpdateCases(id, caseIds);
        }

        public void BlockPatients(IEnumerable<int> patientIds, PatientInternalCommentDTO internalComment)
        {
            // Blocking and commenting are two separate DAO calls, blocking first. If adding the
            // comment fails, this method does nothing to undo the block.
            _dao.BlockPatient(patientIds);
            _dao.AddInternalComment(patientIds, internalComment);
        }

        public void UpdatePatientAddressSameAsClientByClientId(int clientId)
        {
            _dao.UpdatePatientAddressSameAsClientByClientId(clientId);
        }

        public async Task UpdatePatientAddressByApi(IEnumerable<int> patientIds)
        {
            // ToList loads the matching patients before the loop, so the zip code queries inside
            // it do not overlap this one. Ids with no matching patient are simply skipped.
            var patients = _dao.GetAll(false).Where(p => patientIds.Contains(p.Id)).ToList();
            foreach (var patient in patients)
            {
                var tempAddress = patient.Address;
                var zipCodeId = patient.ZipCodeId;
                var parseZipCode = patient.ZipCodeExtra;
                var code = patient.ZipCode?.Code;
                // City and state come from the patient's active zip code row. Single throws when
                // no active row has that id, which ends the batch before SaveChanges. A patient
                // without a zip code id gets a null city and state.
                var city = zipCodeId == null
                    ? null
                    : _daoZipCode.GetAllEntities()
                        .Where(x => x.Active).Single(t => t.Id == zipCodeId).City;

                var cityname = city?.Name;
                var state = city?.State?.USPCode;
                // ZipCodeExtra is passed as the four-digit part and the zip code's Code as the
                // five-digit part. Lookups are awaited one after another.
                await RecalculatePatientAddress(patient, tempAddress, cityname, state, parseZipCode, code);
            }

            // One save persists every patient that RecalculatePatientAddress changed. An exception
            // from any lookup skips this save for the whole batch.
            _dao.SaveChanges();
        }

        /// <summary>
        /// Sends the stored address to AddressChecker and changes the entity in memory only,
        /// leaving the save to the caller. A null result or an AddressNotFound result leaves the
        /// patient untouched.
        /// </summary>
        private async Task RecalculatePatientAddress(Patient patient, string address, string city, string state,
            string zip4, string zip5)
        {
            var addressChecker = new AddressChecker();
            // Address2 is sent empty, so the whole stored street line goes in Address1.
            Address addressUpdated = await addressChecker.ZipCodeLookUpAndValidateAddress(
                new Address()
                {
                    Address1 = address,
                    Address2 = "",
                    City = city,
                    State = state,
                    Zip4 = zip4,
                    Zip5 = zip5
                });
            string addressLookUp = string.Empty;
            string lookup5Dig = string.Empty;
            string lookup4Dig = string.Empty;
            if (addressUpdated != null)
            {
                if (!(addressUpdated is AddressNotFound))
                {
                    if (!string.IsNullOrEmpty(addressUpdated.Address1) || !string.IsNullOrEmpty(addressUpdated.Address2))
                    {
                        // Joins the returned lines as Address2 then Address1, adding a space only
                        // when both are present. Address2 "A" and Address1 "B" give "A B", and
                        // Address1 "B" alone gives "B", since a null line concatenates as nothing.
                        addressLookUp = !string.IsNullOrEmpty(addressUpdated.Address2) &&
                                        !string.IsNullOrEmpty(addressUpdated.Address1)
                            ? addressUpdated.Address2 + " " + addressUpdated.Address1
                            : addressUpdated.Address2 + addressUpdated.Address1;
                    }

                    if (!string.IsNullOrEmpty(addressUpdated.Zip5))
                    {
                        lookup5Dig = addressUpdated.Zip5;
                    }

                    if (!string.IsNullOrEmpty(addressUpdated.Zip4))
                    {
                        lookup4Dig = addressUpdated.Zip4;
                    }

                    if (!string.IsNullOrEmpty(addressLookUp) || !string.IsNullOrEmpty(lookup5Dig) ||
                        !string.IsNullOrEmpty(lookup4Dig))
                    {
                        // Only the street text and the four-digit extension are written, each only
                        // when non-empty, so an empty lookup field never blanks a stored value.
                        if (!string.IsNullOrEmpty(addressLookUp))
                        {
                            patient.Address = addressLookUp;
                        }

                        if (!string.IsNullOrEmpty(lookup4Dig))
                        {
                            patient.ZipCodeExtra = lookup4Dig;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each order is looked up and saved in turn, and this method returns only after all of
        /// them are done.
        /// </summary>
        public void UpdateByApi(int[] orderids)
        {
            foreach (var orderid in orderids)
            {
                // Task.Run executes each update on the thread pool, so the awaits inside do not
                // need to resume on the caller's blocked synchronization context. GetResult
                // rethrows the first failure, which stops the loop, and orders processed before it
                // stay saved.
                Task.Run(() => UpdateOrderApi(orderid)).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Reads one order's patient address fields and resolves city and state the same way as the
        /// patient flow. It saves the order only when the lookup produced something.
        /// </summary>
        private async Task UpdateOrderApi(int orderId)
        {
            var order = _daoOrder.GetById(orderId);
            var parseZipCode = order.PatientZipCodeId;
            var address = order.PatientAddress;
            var extra = order.PatientZipCodeExtra;
            var code = order.PatientZipCode?.Code;
            // Single throws when the order's zip code id has no active row. A null id yields a
            // null city and state.
            var city = parseZipCode == null
                ? null
                : _daoZipCode.GetAllEntities()
                    .Where(x => x.Active).Single(t => t.Id == order.PatientZipCodeId).City;

            var cityname = city?.Name;
            var state = city?.State?.USPCode;

            var updated = await CheckZipCodesAndValidateAddress(order, address, cityname, state, extra, code);
            if (updated)
            {
                _daoOrder.SaveChanges();
            }
        }

        /// <summary>
        /// Order counterpart of RecalculatePatientAddress that also reports whether it applied a
        /// result. It returns false for a null or AddressNotFound lookup. It returns true when any
        /// of the street text, Zip5 or Zip4 came back non-empty, even if only Zip5 did and no order
        /// field changes.
        /// </summary>
        private async Task<bool> CheckZipCodesAndValidateAddress(Domain.Data.Entities.OrderEntry.Order order,
            string address, string city, string state,
            string zip4, string zip5)
        {
            var addressChecker = new AddressChecker();
            Address addressUpdated = await addressChecker.ZipCodeLookUpAndValidateAddress(
                new Address()
                {
                    Address1 = address,
                    Address2 = "",
                    City = city,
                    State = state,
                    Zip4 = zip4,
                    Zip5 = zip5
                });
            string addressLookUp = string.Empty;
            string lookup5Dig = string.Empty;
            string lookup4Dig = string.Empty;
            if (addressUpdated != null)
            {
                if (addressUpdated is AddressNotFound)
                {
                    return false;
                }

                var updated = false;

                if (!string.IsNullOrEmpty(addressUpdated.Address1) || !string.IsNullOrEmpty(addressUpdated.Address2))
                {
                    addressLookUp = !string.IsNullOrEmpty(addressUpdated.Address2) &&
                                    !string.IsNullOrEmpty(addressUpdated.Address1)
                        ? addressUpdated.Address2 + " " + addressUpdated.Address1
                        : addressUpdated.Address2 + addressUpdated.Address1;
                }

                if (!string.IsNullOrEmpty(addressUpdated.Zip5))
                {
                    lookup5Dig = addressUpdated.Zip5;
                }

                if (!string.IsNullOrEmpty(addressUpdated.Zip4))
                {
                    lookup4Dig = addressUpdated.Zip4;
                }

                if (!string.IsNullOrEmpty(addressLookUp) || !string.IsNullOrEmpty(lookup5Dig) ||
                    !string.IsNullOrEmpty(lookup4Dig))
                {
                    UpdateOrderAddress(order, addressLookUp, lookup5Dig, lookup4Dig);
                    updated = true;
                }

                return updated;
            }

            return false;
        }

        /// <summary>
        /// Writes the address and the extension only when non-empty, so existing order values are
        /// otherwise kept.
        /// </summary>
        private void UpdateOrderAddress(Domain.Data.Entities.OrderEntry.Order order, string address, string zipcode,
            string zipcodeeextra)
        {
            if (!string.IsNullOrEmpty(address))
            {
                order.PatientAddress = address;
            }

            if (!string.IsNullOrEmpty(zipcodeeextra))
            {
                order.PatientZipCodeExtra = zipcodeeextra;
            }
        }

        public void UpdateOrderPatientAddressSameAsClient(int[] orderids, int options)
        {
            _dao.UpdateOrderPatientAddressSameAsClient(orderids, options);
        }

        public void UpdateMultipleOrderAddress(int[] orderids, string address, int zipCodeId, string zipCodeExtra = null,
            int? cityId = null, int? stateId = null, int? countryId = null)
        {
            _dao.UpdateMultipleOrderAddress(orderids, address, zipCodeId, zipCodeExtra, cityId, stateId, countryId);
        }

        public void AddInternalComment(string text, IList<int> patientIds, LocationType origin,
            int? currentUserId)
        {
            _dao.AddInternalComment(text, patientIds, origin, currentUserId);
        }

        public int UpdateMultiplePatientAddress(int[] patientIds, string address, int zipCodeId,
            string zipCodeExtra = null, int? pcityId = null, int? pstateId = null, int? pcountryId = null,
            bool fillAddressClient = false)
        {
            return _dao.UpdateMultiplePatientAddress(patientIds, address, zipCodeId, zipCodeExtra, pcityId, pstateId,
                pcountryId, fillAddressClient);
        }

        public void UpdatePatientAddressSameAsClient(int[] orderIds)
        {
            _dao.UpdatePatientAddressSameAsClient(orderIds);
        }

        public IQueryable<PatientPickerDTO> GetPickerByIds(IEnumerable<int> ids)
        {
            return _dao?.GetPickerByIds(ids);
        }

        public IQueryable<PatientPickerDTO> GetPickerByCaseId(int caseId)
        {
            return _dao?.GetPickerByCaseId(caseId);
        }

        public StandingOrderPatientDTO GetStandingOrderPatientById(int patientId)
        {
            return _dao.GetStandingOrderPatientById(patientId);
        }

        public IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(int patientId)
        {
            return _dao.GetPatientResponsiblePartiesContact(patientId);
        }

        public IEnumerable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(IEnumerable<int> patientIds)
        {
            return _dao.GetPatientResponsiblePartiesContact(patientIds);
        }

        public IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(int patientId)
        {
            return _dao.GetPatientResponsiblePartiesAttorneys(patientId);
        }

        public IEnumerable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(IEnumerable<int> patientIds)
        {
            return _dao.GetPatientResponsiblePartiesAttorneys(patientIds);
        }

        /// <summary>
        /// Runs the contact and attorney queries separately and materializes both. Contacts come
        /// first in the result, then attorneys. The result is an empty list, not null, when the
        /// patient has neither.
        /// </summary>
        public List<ResponsiblePartyDTO> GetPatientResponsibleParties(int patientId)
        {
            List<ResponsiblePartyDTO> result = new List<ResponsiblePartyDTO>();
            var contacts = _dao.GetPatientResponsiblePartiesContact(patientId).ToList();
            var attorneys = _dao.GetPatientResponsiblePartiesAttorneys(patientId).ToList();

            if (contacts.Any())
            {
                result.AddRange(contacts);
            }

            if (attorneys.Any())
            {
                result.AddRange(attorneys);
            }

            return result;
        }

        public void UpdateResponsiblePartiesContacts(int patientId, List<ResponsiblePartyDTO> dtoList)
        {
            _dao.UpdateResponsiblePartiesContacts(patientId, dtoList);
        }

        public void UpdateResponsiblePartiesAttorneys(int patientId, List<ResponsiblePartyDTO> dtoList)
        {
            _dao.UpdateResponsiblePartiesAttorneys(patientId, dtoList);
        }

        /// <summary>
        /// Passes the same whole list unchanged to both updates, contacts first and then attorneys.
        /// </summary>
        public void UpdateResponsibleParties(int patientId, List<ResponsiblePartyDTO> dtoList)
        {
            _dao.UpdateResponsiblePartiesContacts(patientId, dtoList);
            _dao.UpdateResponsiblePartiesAttorneys(patientId, dtoList);
        }

        #endregion Methods
    }
}
