/*
 * Reads patient and requisition billing data as BillTypePayerInfoDTO lists and checks new or
 * edited patient billing entries for duplicates. Id lists are processed chunk by chunk from Split:
 * each chunk runs its own query through the unit of work's repositories, is projected with
 * AutoMapper's ProjectTo, and its results are appended in chunk order. ValidateBillingInformation
 * chains two private checks. The first is a same-patient duplicate test that ends validation. The
 * second, run unless the insured is marked as a different patient, searches for other patients
 * that already hold the same insurance as self. The unit of work is created in the constructor and
 * released by Dispose.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations
{
    /// <summary>
    /// This class makes use of the Repository Pattern.
    /// </summary>
    public class PatientBillingInformationServices : IPatientBillingInformationServices
    {
        /// <summary>
        /// Owned by this instance: it is created from the connection string and disposed in
        /// Dispose, so the service must be disposed after use.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PatientBillingInformationServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
            }
        }

        /// <summary>
        /// Keeps only the requisition billing rows at Position 0 for the requisitions in each
        /// chunk.
        /// </summary>
        public IList<BillTypePayerInfoDTO> GetBasicRequisitionBillingInfoById(IEnumerable<int> reqIds)
        {
            IList<BillTypePayerInfoDTO> patientBillingInformationDtos = new List<BillTypePayerInfoDTO>();

            foreach (IEnumerable<int> chunks in reqIds.Split())
            {
                IQueryable<BillTypePayerInfoDTO> dtos = _context.GetRepository<M2MRequisitionBillingInformation>()
                                                       .GetAll()
                                                       .Where(t => chunks.Contains(t.RequisitionId) && t.Position == 0)
                                                       .ProjectTo<BillTypePayerInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider);

                // Concat followed by ToList runs the chunk's query and copies the accumulated list
                // on each pass.
                patientBillingInformationDtos = patientBillingInformationDtos.Concat(dtos).ToList();
            }

            return patientBillingInformationDtos;
        }

        public IList<BillTypePayerInfoDTO> GetRequisitionInsuranceInfoByPatient(IEnumerable<int> reqIds)
        {
            List<BillTypePayerInfoDTO> patientBillingInformationDtos = new List<BillTypePayerInfoDTO>();
            foreach (IEnumerable<int> chunks in reqIds.Split().Select(t => t))
            {
                // Grouping by PatientId reduces the chunk's requisitions to distinct patient ids.
                // The result is left unexecuted and used inside the following Contains filter.
                IQueryable<int> patientIds = _context.GetRepository<Domain.Data.Entities.OrderEntry.Requisitions.Requisition>()
                                                       .GetById(chunks)
                                                       .GroupBy(t => t.PatientId)
                                                       .Select(t => t.Key);

                // Takes every billing row of those patients through GetAll, ordered by
                // BillingOrder within the chunk only. A patient reached from two chunks appears
                // twice.
                patientBillingInformationDtos.AddRange(_context.GetRepository<PatientBillingInformation>().GetAll()
                                       .Where(t => patientIds.Contains(t.PatientId))
                                       .OrderBy(t => t.BillingOrder)
                                       .ProjectTo<BillTypePayerInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList());
            }

            return patientBillingInformationDtos;
        }

        public IList<BillTypePayerInfoDTO> GetOrderInsuranceInfoByPatient(IEnumerable<int> orderIds)
        {
            List<BillTypePayerInfoDTO> patientBillingInformationDtos = new List<BillTypePayerInfoDTO>();
            foreach (IEnumerable<int> chunks in orderIds.Split().Select(t => t))
            {
                // Works like the requisition lookup, but resolves the patients from orders.
                IQueryable<int> patientIds = _context.GetRepository<Domain.Data.Entities.OrderEntry.Order>()
                                                        .GetById(chunks)
                                                        .GroupBy(t => t.PatientId)
                                                        .Select(t => t.Key);

                // Unlike the requisition variant, this reads GetActives rather than GetAll.
                patientBillingInformationDtos.AddRange(_context.GetRepository<PatientBillingInformation>().GetActives()
                                         .Where(t => patientIds.Contains(t.PatientId))
                                         .OrderBy(t => t.BillingOrder)
                                         .ProjectTo<BillTypePayerInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList());
            }

            return patientBillingInformationDtos;
        }

        /// <summary>
        /// A Duplicated result wins and returns at once. Otherwise, when the insured is not a
        /// different patient, any matches on other patients set Result to
        /// QuestionForNotDiferentPatient with their ids. With no match, Result keeps its default
        /// value and PatientIds stays null.
        /// </summary>
        public ResultValidationBillingInfo ValidateBillingInformation(int id, int patientId, int billtypeId, int? payerId, string insuranceId, string lastName, string firstName, DateTime? birthDate, bool diferentPatient)
        {
            ResultValidationBillingInfo result = new ResultValidationBillingInfo();

            if (ValidateBillingInformationSamePatient(id, patientId, billtypeId, payerId, insuranceId, lastName, firstName, birthDate, diferentPatient))
            {
                result.Result = ResultValidationPatientBillingInfo.Duplicated;
                return result;
            }

            if (diferentPatient == false)
            {
                List<int> listPatientIds = ValidateBillingInformationFromOtherPatients(id, patientId, billtypeId, payerId, insuranceId);

                if (listPatientIds.Any())
                {
                    result.Result = ResultValidationPatientBillingInfo.QuestionForNotDiferentPatient;
                    result.PatientIds = listPatientIds;
                }
            }

            return result;
        }

        public bool ValidateBillingInformationExists(int patientId, int billtypeId, int? payerId, string insuranceId)
        {
            var allActives = _context.GetRepository<BillingInvoiceInsurance>().GetActives();
            // Checks active BillingInvoiceInsurance rows, not patient billing rows, for one that
            // is linked to an order of the patient and has the same bill type, payer and insurance
            // id.
            return allActives.Any(t => t.Orders.Any(x => x.PatientId == patientId)
                                        && t.BillTypeId == billtypeId
                                        && t.PayerId == payerId
                                        && t.InsuranceId == insuranceId);
        }

        /// <summary>
        /// Id 0 stands for a new entry and matches every row. Any other Id excludes that row, so
        /// re-saving record 7 unchanged does not find record 7 as its own duplicate.
        /// </summary>
        private bool ValidateBillingInformationSamePatient(int Id, int patientId, int billtypeId, int? payerId, string insuranceId, string LastName, string FirstName, DateTime? birthDate, bool diferentPatient)
        {
            if (diferentPatient == false)
            {
                return _context.GetRepository<PatientBillingInformation>()
                                      .GetActives().Any(t => (Id == 0 || Id != t.Id)
                                          && t.PatientId == patientId
                                          && t.BillTypeId == billtypeId
                                          && t.PayerId == payerId
                                          && t.InsuranceId == insuranceId);
            }
            else
            {
                // When the insured is a different person, a duplicate also needs the same insured
                // last name, first name and birth date.
                return _context.GetRepository<PatientBillingInformation>()
                                      .GetActives().Any(t => (Id == 0 || Id != t.Id)
                                          && t.PatientId == patientId
                                          && t.BillTypeId == billtypeId
                                          && t.PayerId == payerId
                                          && t.InsuranceId == insuranceId
                                          && t.InsuredLastName == LastName
                                          && t.InsuredFirstName == FirstName
                                          && t.InsuredBirthDate == birthDate);
            }
        }

        /// <summary>
        /// Returns the ids of other patients whose active entry has the same bill type, payer and
        /// insurance id and records the insured as self. A patient with several such entries is
        /// listed once per entry.
        /// </summary>
        private List<int> ValidateBillingInformationFromOtherPatients(int Id, int patientId, int billtypeId, int? payerId, string insuranceId)
        {
            // The Self relationship is compared in the stored string form that EnumHelper returns.
            string self = EnumHelper.ValueToString(InsuranceRelationshipType.Self);

            return _context.GetRepository<PatientBillingInformation>()
                                  .GetActives().Where(t => (Id == 0 || Id != t.Id) // New or different Id
                                      && t.PatientId != patientId // Different PatientId
                                      && t.BillTypeId == billtypeId // New BillTypeId
                                      && t.PayerId == payerId // New PayerId
                                      && t.InsuranceId == insuranceId // New InsuranceID
                                      && t.InsuredDifferentThanPatient == false // Not Different Patient
                                      && t.InsuredRelationship == self) // Self
                                  .Select(t => t.PatientId).ToList();
        }
    }
}
