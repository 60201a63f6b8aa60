/*
 * Patient service that keeps patient records in sync through an EF unit of work and three DAOs,
 * all built from one connection string. Add and Edit copy DTO fields onto patient entities and
 * commit through the unit of work, while GetAll and GetComments project entities to DTOs inside
 * the query. The address methods load patients or orders, take city and state from the matching
 * active zip code row, send the address to AddressChecker, and write the returned street and zip
 * extension back before saving through the DAO that loaded them. Most other members forward
 * straight to the patient DAO.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils.AddressChecker;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.ZipCodes;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients
{
	public class PatientServiceTesting : MIVITIX.Core.BusinessLogic.Interfaces.IBasicOperationService<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO>, IDisposable
	{
		private readonly string _connectionString;
		private readonly MIVITIX.Core.Domain.Services.Patients.IDAOPatient _dao;
		private readonly MIVITIX.Core.Domain.Services.Orders.IDAOOrder _daoOrder;
		private readonly MIVITIX.Core.Domain.Services.ZipCodes.IDAOZipCode _daoZipCode;

		private readonly IUnitOfWork _context;
		/// <summary>
		/// The three DAOs share both the connection string and the configuration, while the unit of
		/// work gets only the connection string; all four are owned here and released by Dispose.
		/// </summary>
		public PatientServiceTesting(string connectionString, SqlConfiguration configuration)
		{
			_connectionString = connectionString;
			_dao = new MIVITIX.Core.Domain.Services.Patients.DAOPatient(connectionString, configuration);
			_daoOrder = new MIVITIX.Core.Domain.Services.Orders.DAOOrder(connectionString, configuration);
			_daoZipCode = new MIVITIX.Core.Domain.Services.ZipCodes.DAOZipCode(connectionString, configuration);

			_context = new EfUnitOfWork(_connectionString);
		}

		public void Dispose()
		{
			_dao?.Dispose();
			_daoOrder?.Dispose();
			_daoZipCode?.Dispose();
			_context?.Dispose();

		}

		public bool Add(MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO instance)
		{
			if (!ValidatePatient(instance))
			{
				return false;
			}

			// The new entity is added to the patient repository so that Commit inserts it.
			var entity = new MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient();

			// UpdateFromPatientDTO also copies Id, so the DTO's Id is set on the new entity before
			// it is inserted.
			UpdateFromPatientDTO(instance, ref entity);

			_context.GetRepository<Domain.Data.Entities.OrderEntry.Patients.Patient>().Insert(entity);

			return _context.Commit(true);
		}

		public bool Edit(MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO instance)
		{
			if (!ValidatePatient(instance))
			{
				return false;
			}

			// The entity comes from the same unit of work that Commit saves, so the field changes
			// made below are what the commit writes.
			var entity = _context.GetRepository<Domain.Data.Entities.OrderEntry.Patients.Patient>().GetById(instance.Id);

			UpdateFromPatientDTO(instance, ref entity);

			return _context.Commit(true);
		}

		public bool Edit(global::System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO> instances)
		{
			// An empty input, or one where no DTO passes ValidatePatient, returns false without
			// touching the database.
			var validPatientDtos = instances.Where(this.ValidatePatient).ToList();

			if (!validPatientDtos.Any())
			{
				return false;
			}

			var ids = validPatientDtos.Select(x => x.Id).ToList();

			// All valid ids are loaded in one repository call rather than one query per DTO.
			var patientEntities = _context.GetRepository<Domain.Data.Entities.OrderEntry.Patients.Patient>().GetById(ids, false, 1000).ToList();

			foreach (var instance in validPatientDtos)
			{
				// A DTO whose Id matches no loaded entity is skipped without error; if two DTOs
				// share an Id, both are applied to the same entity and the later one's values win.
				var patientEditing = patientEntities.FirstOrDefault(x => x.Id == instance.Id);

				if (patientEditing != null)
				{
					UpdateFromPatientDTO(instance, ref patientEditing);
				}
			}

			// One commit covers every entity changed in the loop.
			return _context.Commit(true);
		}

		/// <summary>
		/// Every field is copied as is, so null or empty DTO values overwrite existing data;
		/// patient is never reassigned here, only its members change.
		/// </summary>
		private void UpdateFromPatientDTO(MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO dto, ref MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient patient)
		{
			patient.Id = dto.Id;
			patient.Code = dto.Code;
			patient.FirstName = dto.FirstName;
			patient.LastName = dto.LastName;
			patient.MiddleName = dto.MiddleName;
			patient.NickName = dto.NickName;
			patient.BirthDate = dto.BirthDate;
			patient.Gender = dto.Gender;
			patient.Race = dto.Race;
			patient.SSN = dto.SSN;
			patient.CivilStatus = dto.CivilStatus;
			patient.Phone = dto.Phone;
			patient.Mobile = dto.Mobile;
			patient.Fax = dto.Fax;
			patient.Email = dto.Email;
			patient.Bed = dto.Bed;
			patient.StateIdentification = dto.StateIdentification;
			patient.Address = dto.Address;
			patient.RequisitionsComment = dto.RequisitionsComment;
			patient.OrderEntryAlert = dto.OrderEntryAlert;
			patient.StatementsComment = dto.StatementsComment;
			patient.InvoicesComment = dto.InvoicesComment;
			patient.OtherComment = dto.OtherComment;
			patient.FillAddressClient = dto.FillAddressClient;
			patient.MedicalRecordId = dto.MedicalRecordId;
			patient.CountryId = dto.CountryId;
			patient.StateId = dto.StateId;
			patient.CityId = dto.CityId;
			patient.ZipCodeId = dto.ZipCodeId;
			patient.ZipCodeExtra = dto.ZipCodeExtra;
			// ClientId is the one field that keeps its current value when the DTO has none, e.g.
			// dto.ClientId null and patient.ClientId 7 leaves 7.
			patient.ClientId = dto.ClientId ?? patient.ClientId;
			patient.RoomId = dto.RoomId;
			patient.UnitId = dto.UnitId;
			patient.PrimaryPhysicianId = dto.PrimaryPhysicianId;
			patient.CitizenOfId = dto.CitizenOfId;
			patient.LanguageId = dto.LanguageId;
			patient.Blocked = dto.Blocked;
			patient.Ethnicity = dto.Ethnicity;
			patient.Active = dto.Active;
		}

		public IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO> GetAll()
		{
			// ProjectTo turns the mapping into part of the query, so only DTO columns are read and
			// the query runs when the caller enumerates it, after any filters it adds.
			return _context.GetRepository<Domain.Data.Entities.OrderEntry.Patients.Patient>().GetAll(true).ProjectTo<PatientDTO>(DataAccessMapper.Instance.ConfigurationProvider);
		}

		public bool Validate(MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, bool>> duplicateExpression)
		{
			var validator = new Validator<PatientDTO>();

			// Two rules are checked against stored patients: SSN must be unique, and the
			// combination of first name, last name and birth date must be unique.
			validator
				.AddUniqueConstraint(x => x.SSN, null, "", false, "", true)
				.AddCompositeUniqueConstraint(x =>
				{
					x.AddFieldConstraint(p => p.FirstName)
						.AddFieldConstraint(p => p.LastName)
						.AddFieldConstraint(p => p.BirthDate);
				}, false, "");

			return validator.Validate(_context.GetRepository<Domain.Data.Entities.OrderEntry.Patients.Patient>(), entity, out messages, out duplicateExpression);
		}

		public bool Validate<T>(global::System.Linq.Expressions.Expression<global::System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, T>> fieldSelector, T propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, bool>> duplicateExpression)
		{
			// The value to check comes from propertyValue through the x => propertyValue selector,
			// which is why an empty PatientDTO is enough as the entity below.
			var validator = new Validator<PatientDTO>()
				.AddUniqueConstraint(fieldSelector, x => propertyValue, "", false, "", false);


			var patientRepo = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>();

			return validator.Validate(patientRepo, new PatientDTO(), out messages, out duplicateExpression);
		}

		#region Private Methods

		/// <summary>
		/// Returns true for every DTO, so Add and both Edit overloads accept any input.
		/// </summary>
		private bool ValidatePatient(PatientDTO patient)
		{
			return true;
		}

		#endregion

		public MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.AgeDTO GetPatientAge(MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO patient)
		{
			// No birth date gives null rather than a zero age.
			if (!patient.BirthDate.HasValue)
			{
				return null;
			}

			var birthDate = patient.BirthDate.Value.Date;
			// Age is measured from the birth date's day against the local current time.
			var refToday = DateTime.Now;
			var previousMonth = refToday.Month == 1 ? 12 : refToday.Month - 1;
			int yearDiff, monthDiff, dayDiff;

			// This branch covers a birthday already reached this year: a later month, or the same
			// month on or after the birth day.
			if (refToday.Month > birthDate.Month || (refToday.Month == birthDate.Month && refToday.Day >= birthDate.Day))
			{
				yearDiff = refToday.Year - birthDate.Year;
				if (refToday.Day >= birthDate.Day)
				{
					monthDiff = refToday.Month - birthDate.Month;
					dayDiff = refToday.Day - birthDate.Day;
				}
				else
				{
					// A month is borrowed when today's day is before the birth day: days left in
					// the previous month after the birth day (floored at 0 when the birth day is
					// past that month's length) plus today's day.
					monthDiff = refToday.Month - birthDate.Month - 1;
					dayDiff = Math.Max(0, DateTime.DaysInMonth(refToday.Year, previousMonth) - birthDate.Day) + refToday.Day;
				}
			}
			else
			{
				// Birthday not yet reached this year, so one year less and the months run from the
				// birth month through the end of the year into the current month. Example: born
				// day 20 of month 5, today day 10 of month 3: birthCount = 7, months = 7 + 3 - 1 =
				// 9, days = days in month 2 minus 20, plus 10.
				yearDiff = (refToday.Year - birthDate.Year) - 1;
				var birthCount = 12 - birthDate.Month;
				if (refToday.Day >= birthDate.Day)
				{
					monthDiff = birthCount + refToday.Month;
					dayDiff = refToday.Day - birthDate.Day;
				}
				else
				{
					monthDiff = birthCount + refToday.Month - 1;
					dayDiff = Math.Max(0, DateTime.DaysInMonth(refToday.Year - 1, previousMonth) - birthDate.Day) + refToday.Day;
				}
			}

			return new DataTransferObjects.OrderEntry.Patients.AgeDTO() { Years = yearDiff, Months = monthDiff, Days = dayDiff };
		}

		public string GetMRIByClient(int id, int clientId)
		{
			return _dao.GetMRIByClient(id, clientId);
		}

		public PatientCommentDTO GetComments(int patientId)
		{
			return this._context.GetRepository<Patient>().GetAll(true)
			.Where(x => x.Id == patientId)
			.ProjectTo<PatientCommentDTO>(DataAccessMapper.Instance.ConfigurationProvider)
			.FirstOrDefault();
		}

		public IQueryable<Patient> GetAllEntities()
		{
			return this._dao.GetAllPatientEntities();
		}

		/// <summary>
		/// Same DAO call as the other AddInternalComment overload; only the parameter order
		/// differs.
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

		public void UpdatePatientAddressSameAsClientByClientId(int clientId)
		{
			_dao.UpdatePatientAddressSameAsClientByClientId(clientId);
		}

		public async Task UpdatePatientAddressByApi(IEnumerable<int> patientIds)
		{
			// Patients are read into memory first; the loop changes them and one save at the end
			// writes them.
			var ordersBefForUpdate = _dao.GetAll(false).Where(p => patientIds.Contains(p.Id)).ToList();
			foreach (var row_order in ordersBefForUpdate)
			{
				var address = row_order.Address;
				var zipcodeid = row_order.ZipCodeId;
				var zipcodeextra = row_order.ZipCodeExtra;

				var zip = row_order.ZipCode?.Code;

				City city = null;
				if (zipcodeid.HasValue)
				{
					// Single throws when the patient's zip code id has no active zip code row,
					// which stops the loop before anything is saved.
					city = _daoZipCode.GetAllEntities().Where(x => x.Active).Single(t => t.Id == zipcodeid).City;
				}

				var cityName = city?.Name;
				var state = city?.State?.USPCode;

				// The zip extension goes in as zip4 and the zip code as zip5; lookups are awaited
				// one patient at a time.
				await RecalculatePatientAddress(row_order, address, cityName, state, zipcodeextra, zip);
			}

			// Runs once after every lookup, so an exception in any iteration leaves the whole
			// batch unsaved.
			_dao.SaveChanges();
		}

		/// <summary>
		/// Metodo que se encarga de volver a calcular la direccion del paciente consultando la APi
		/// </summary>
		/// <param name="patient"></param>
		/// <param name="address"></param>
		/// <param name="city"></param>
		/// <param name="state"></param>
		/// <param name="zip4"></param>
		/// <param name="zip5"></param>
		/// <returns></returns>
		private async Task RecalculatePatientAddress(Domain.Data.Entities.OrderEntry.Patients.Patient patient, string address, string city, string state, string zip4, string zip5)
		{
			var addressChecker = new AddressChecker();

			var response = await addressChecker.ZipCodeLookUpAndValidateAddress(new Address
			{
				Address1 = address,
				Address2 = "",
				City = city,
				State = state,
				Zip4 = zip4,
				Zip5 = zip5
			});

			var address1 = string.Empty;
			var zipcode5 = string.Empty;
			var zipcode4 = string.Empty;

			// A null response or AddressNotFound leaves the patient as it was.
			if (response != null && !(response is AddressNotFound))
			{
				if (!string.IsNullOrEmpty(response.Address1) || !string.IsNullOrEmpty(response.Address2))
				{
					// Address2 and Address1 are joined with a space only when both are present;
					// with only one, that one is used alone.
					address1 = !string.IsNullOrEmpty(response.Address2) && !string.IsNullOrEmpty(response.Address1)
						? response.Address2 + " " + response.Address1
						: response.Address2 + response.Address1;
				}

				if (!string.IsNullOrEmpty(response.Zip5))
				{
					zipcode5 = response.Zip5;
				}

				if (!string.IsNullOrEmpty(response.Zip4))
				{
					zipcode4 = response.Zip4;
				}

				// Only Address and ZipCodeExtra are written to the patient, and an empty value
				// from the lookup keeps the stored one.
				if (!string.IsNullOrEmpty(address1) || !string.IsNullOrEmpty(zipcode5) || !string.IsNullOrEmpty(zipcode4))
				{
					if (!string.IsNullOrEmpty(address1))
					{
						patient.Address = address1;
					}
					if (!string.IsNullOrEmpty(zipcode4))
					{
						patient.ZipCodeExtra = zipcode4;
					}
				}
			}
		}

		/// <summary>
		/// Metodo que actualiza una orden con el api
		/// </summary>
		/// <param name="orderids"></param>
		public void UpdateByApi(int[] orderids)
		{
			// Each order is processed to completion before the next one starts, and a failure
			// inside one call is reported back here.
			foreach (var row_order in orderids)
			{
				// Task.Run starts UpdateOrderApi on a thread pool thread, so its awaits do not
				// resume on the calling thread's synchronization context while that thread is
				// blocked here.
				Task.Run(() => UpdateOrderApi(row_order)).GetAwaiter().GetResult();
			}
		}

		/// <summary>
		/// Metodo que sirve para llamar todos los demás metodos que se encargan de actualizar la orden
		/// </summary>
		/// <param name="orderId"></param>
		private async Task UpdateOrderApi(int orderId)
		{
			// Each order is saved on its own, so orders finished earlier stay saved if a later one
			// fails.
			var order = this._daoOrder.GetById(orderId);

			var zipcodeid = order.PatientZipCodeId;
			var address = order.PatientAddress;
			var zipcodeextra = order.PatientZipCodeExtra;

			var zip = order.PatientZipCode?.Code;

			City city = null;
			if (zipcodeid.HasValue)
			{
				// Single throws when the order's zip code id has no active zip code row.
				city = this._daoZipCode.GetAllEntities().Where(x => x.Active).Single(t => t.Id == order.PatientZipCodeId).City;
			}
			var cityName = city?.Name;
			var state = city?.State?.USPCode;
			// SaveChanges runs only when the lookup returned something usable for this order.
			if (await CheckZipCodesAndValidateAddress(order, address, cityName, state, zipcodeextra, zip))
			{
				this._daoOrder.SaveChanges();
			}
		}

		/// <summary>
		/// Metodo que me verifica la direccion consumiendo de la Api Address
		/// </summary>
		/// returns bool
		///<param name="order">Orden del paciente</param>
		///<param name="address">Direccion del paciente</param>
		///<param name="city">Ciudad del paciente</param>
		///<param name="state">Estado del paciente</param>
		///<param name="zip4">Zipcodeextra del paciente</param>
		///<param name="zip5">Zipcode del paciente</param>
		private async Task<bool> CheckZipCodesAndValidateAddress(Domain.Data.Entities.OrderEntry.Order order, string address, string city, string state, string zip4, string zip5)
		{
			var addressChecker = new AddressChecker();
			var response = await addressChecker.ZipCodeLookUpAndValidateAddress(new Address
			{
				Address1 = address,
				Address2 = "",
				City = city,
				State = state,
				Zip4 = zip4,
				Zip5 = zip5
			});

			var address1 = string.Empty;
			var zipcode5 = string.Empty;
			var zipcode4 = string.Empty;

			if (response != null)
			{
				// AddressNotFound gives false, so the caller skips saving.
				if (response is AddressNotFound) return false;

				if (!string.IsNullOrEmpty(response.Address1) || !string.IsNullOrEmpty(response.Address2))
				{
					address1 = !string.IsNullOrEmpty(response.Address2) && !string.IsNullOrEmpty(response.Address1) ? response.Address2 + " " + response.Address1 : response.Address2 + response.Address1;
				}

				if (!string.IsNullOrEmpty(response.Zip5))
				{
					zipcode5 = response.Zip5;
				}

				if (!string.IsNullOrEmpty(response.Zip4))
				{
					zipcode4 = response.Zip4;
				}

				// shouldUpdate also counts a returned Zip5, though UpdateOrderAddress writes only
				// the street and the zip extension.
				var shouldUpdate = !string.IsNullOrEmpty(address1) || !string.IsNullOrEmpty(zipcode5) || !string.IsNullOrEmpty(zipcode4);
				if (shouldUpdate)
				{
					UpdateOrderAddress(order, address1, zipcode5, zipcode4);
				}

				return shouldUpdate;
			}

			return false;
		}

		/// <summary>
		/// Metodo que actualiza la orden con los valores consumidos de la pai address
		/// </summary>
		///<param name="order">Orden del paciente</param>
		///<param name="address">Direccion del paciente</param>
		///<param name="zipcode">Zipcode del paciente</param>
		///<param name="zipcodeeextra">Zipcodeextra del paciente</param>
		private void UpdateOrderAddress(Domain.Data.Entities.OrderEntry.Order order, string address, string zipcode, string zipcodeeextra)
		{
			// Empty values keep the order's current street and zip extension.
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
		/// <summary>
		/// The optional ids default to null and are passed to the DAO unchanged.
		/// </summary>
		public void UpdateMultipleOrderAddress(int[] orderids, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null)
		{
			_dao.UpdateMultipleOrderAddress(orderids, address, zipCodeId, zipCodeExtra, cityId, stateId, countryId);
		}

		public void AddInternalComment(string text, IList<int> patientIds, LocationType origin, int? currentUserId)
		{
			_dao.AddInternalComment(text, patientIds, origin, currentUserId);
		}

		/// <summary>
		/// The DAO's int result is returned as it is.
		/// </summary>
		public int UpdateMultiplePatientAddress(int[] patientIds, string address, int zipCodeId, string zipCodeExtra = null, int? pcityId = null, int? pstateId = null, int? pcountryId = null, bool fillAddressClient = false)
		{
			return _dao.UpdateMultiplePatientAddress(patientIds, address, zipCodeId, zipCodeExtra, pcityId, pstateId, pcountryId, fillAddressClient);
		}

		public void UpdatePatientAddressSameAsClient(int[] orderIds)
		{
			_dao.UpdatePatientAddressSameAsClient(orderIds);
		}

		public StandingOrderPatientDTO GetStandingOrderPatientById(int patientId)
		{
			return _dao.GetStandingOrderPatientById(patientId);
		}
	}
}
