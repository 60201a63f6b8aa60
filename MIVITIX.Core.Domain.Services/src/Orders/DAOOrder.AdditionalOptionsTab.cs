/*
 * Reads and writes the order fields shown on the main tab and the additional-options tab.
 * GetMainTabDTOSimple runs one projected query joining patient data, and
 * GetAdditionalOptionsTabDTO copies fields from the loaded order into a DTO.
 * SetAdditionalOptionsTab writes the same fields back, reconciles medications and then saves
 * through _context. UpdateCollectionSites brings an order's collection sites in line with a list
 * of site ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using System.Data.Entity;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        public OrderMainTabDTO GetMainTabDTOSimple(int id)
        {
            // Filters by id, then projects into an anonymous type, so the query reads only the
            // listed order, patient and related values instead of whole entities. FirstOrDefault
            // takes the first match.
            var x = GetAll()
                .Where(r => r.Id == id)
                .Include(r => r.CancellationReasons)
                .Select(r => new
                {
                    r.Id,
                    r.Active,
                    r.CodeValue,
                    r.CollectionDate,
                    r.PatientFirstName,
                    r.PatientId,
                    PatientCode = r.Patient.Code,
                    PatientDob = r.Patient.BirthDate,
                    PatientCity = r.Patient.City.Name,
                    PatientStateCode = r.Patient.State.USPCode,
                    PatientZipCode = r.Patient.ZipCode.Code,
                    r.PatientLastName,
                    r.PrintedLabels,
                    CollectionSitesNames = r.CollectionSites.Select(p => p.Name),
                    CancellationReasons = r.CancellationReasons.Select(p => p.Id)
                })
                .FirstOrDefault();

            // Collection site names are joined with ", ". Sites "A" and "B" give "A, B", and no
            // sites give an empty string.
            return new OrderMainTabDTO
            {
                Id = x.Id,
                Active = x.Active,
                Code = x.CodeValue,
                CollectionDate = x.CollectionDate,
                PatientFirstName = x.PatientFirstName,
                PatientId = x.PatientId,
                PatientCode = x.PatientCode,
                PatientDob = x.PatientDob,
                PatientCity = x.PatientCity,
                PatientStateCode = x.PatientStateCode,
                PatientZipCode = x.PatientZipCode,
                PatientLastName = x.PatientLastName,
                PrintedLabels = x.PrintedLabels,
                CancellationReasons = x.CancellationReasons.ToList() ?? new List<int>(),
                CollectionSitesNames = x.CollectionSitesNames.Any()
                    ? string.Join(", ", x.CollectionSitesNames)
                    : string.Empty
            };
        }

        public OrderAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id)
        {
            var entity = GetById(id);
            // Entity and DTO names differ, for example InjuryDate becomes AccidentDate and
            // CollectedById becomes EmployeeId. This mapping must stay in step with
            // SetAdditionalOptionsTab. A null Medications collection yields a null list, not an
            // empty one.
            return new OrderAdditionalOptionsTabDTO
            {
                AccidentDate = entity.InjuryDate,
                AllMedicationsTestsChecked = entity.ConfirmatoryTests,
                AttorneyId = entity.AttorneyId,
                EmployeeId = entity.CollectedById,
                EmployerId = entity.EmployerId,
                Medications = entity.Medications?.Select(x => new OrderMedicationDTO(x)).ToList(),
                NonLabEmployeeName = entity.ExternalCollectedBy,
                RelatedAuto = entity.RelatedToAuto,
                RelatedEmployment = entity.RelatedToEmployment,
                RequisitionTypeId = entity.RequisitionTypeId,
                ClaimCase = entity.ClaimCase,
                AccidentStateId = entity.AccidentStateId,
            };
        }

        public void SetAdditionalOptionsTab(int id, OrderAdditionalOptionsTabDTO dto)
        {
            var entity = GetById(id);
            // Mirrors the field mapping of GetAdditionalOptionsTabDTO in reverse.
            entity.ConfirmatoryTests = dto.AllMedicationsTestsChecked;
            entity.EmployerId = dto.EmployerId;
            entity.AttorneyId = dto.AttorneyId;
            entity.RequisitionTypeId = dto.RequisitionTypeId;
            entity.RelatedToEmployment = dto.RelatedEmployment;
            entity.RelatedToAuto = dto.RelatedAuto;
            entity.InjuryDate = dto.AccidentDate;
            entity.ExternalCollectedBy = dto.NonLabEmployeeName;
            entity.CollectedById = dto.EmployeeId;
            entity.ClaimCase = dto.ClaimCase;
            entity.AccidentStateId = dto.AccidentStateId;
            // Medication changes are applied before Update and BulkCommit so that the same commit
            // saves them.
            UpdateMedications(entity, dto.Medications);

            _context.Update(entity);
            // Nothing set above is committed until this call.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Makes the order's collection sites match the requested ids: it removes sites not
        /// requested and adds the requested sites that are missing.
        /// </summary>
        private void UpdateCollectionSites(Order entity, IList<int> collectionSites)
        {
            var collectionSitesRepository = _context.GetRepository<CollectionSite>();
            // Null guards let the set logic run unchanged. A null id list is treated as empty, so
            // every linked site is removed.
            if (entity.CollectionSites == null) { entity.CollectionSites = new List<CollectionSite>(); }
            if (collectionSites == null) { collectionSites = new List<int>(); }
            // Sites already linked and still requested are kept as they are.
            var actual = entity.CollectionSites.Where(x => collectionSites.Contains(x.Id)).ToList();
            // ToList takes a snapshot first, so removing items does not change the collection
            // while Except is enumerating it.
            foreach (var item in entity.CollectionSites.Except(actual).ToList()) { entity.CollectionSites.Remove(item); }
            // With linked {1,2,3} and requested {2,4}, actual is {2}, sites 1 and 3 were removed
            // above, and this gives {4}. Except also drops repeated ids.
            var sitesToAdd = collectionSites.Except(actual.Select(x => x.Id)).ToList();
            // Only the missing ids are loaded from the repository and attached.
            foreach (var item in collectionSitesRepository.GetById(sitesToAdd, false, 1000).ToList()) { entity.CollectionSites.Add(item); }
        }
    }
}
