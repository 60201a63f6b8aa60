/*
 * Maps one requisition between its entity and the DTOs for its main tab and additional-options
 * tab. GetMainTabDTOSimple runs a single projected query, while the additional-options getter and
 * setter work on the whole entity loaded through GetById. SetAdditionalOptionsTab copies the DTO
 * onto the entity, hands the medications to UpdateMedications, and only then calls Update.
 * UpdateCollectionSites brings the entity's collection sites in line with a list of ids.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        public RequisitionMainTabDTO GetMainTabDTOSimple(Int32 id)
        {
            // Projects into an anonymous type, so the query fetches only these columns, and
            // related values such as the patient's city name and state code are resolved inside
            // the same query.
            var data = GetAll().Where(r => r.Id == id).Include(x => x.CancellationReasons)
                .Select(x => new
                {
                    x.Id,
                    x.Active,
                    x.CodeValue,
                    x.CollectionDate,
                    x.PatientFirstName,
                    x.PatientId,
                    PatientCode = x.Patient.Code,
                    PatientDob = x.Patient.BirthDate,
                    PatientCity = x.Patient.City.Name,
                    PatientStateCode = x.Patient.State.USPCode,
                    PatientZipCode = x.Patient.ZipCode.Code,
                    x.PatientLastName,
                    x.PrintedLabels,
                    CollectionSitesNames = x.CollectionSites.Select(p => p.Name),
                    CancellationReasons = x.CancellationReasons.Select(p => p.Id)
                })
                .FirstOrDefault();

            // Collection site names are joined with ", ", so sites "A" and "B" give "A, B", and a
            // requisition with no sites gives an empty string.
            return new RequisitionMainTabDTO
            {
                Id = data.Id,
                Active = data.Active,
                Code = data.CodeValue,
                CollectionDate = data.CollectionDate,
                PatientFirstName = data.PatientFirstName,
                PatientId = data.PatientId,
                PatientCode = data.PatientCode,
                PatientDob = data.PatientDob,
                PatientCity = data.PatientCity,
                PatientStateCode = data.PatientStateCode,
                PatientZipCode = data.PatientZipCode,
                PatientLastName = data.PatientLastName,
                PrintedLabels = data.PrintedLabels,
                CancellationReasons = data.CancellationReasons.ToList() ?? new List<int>(),
                CollectionSitesNames = data.CollectionSitesNames.Any() ? String.Join(", ", data.CollectionSitesNames): ""
            };

        }

        public RequisitionAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(Int32 id)
        {
            var entity = GetById(id);

            // Several names differ between the entity and the DTO (InjuryDate to AccidentDate,
            // CollectedById to EmployeeId, ExternalCollectedBy to NonLabEmployeeName), and
            // SetAdditionalOptionsTab reverses the same pairs. Medications are mapped item by
            // item, and a null collection stays null rather than becoming an empty list.
            return new RequisitionAdditionalOptionsTabDTO
            {
                AccidentDate = entity.InjuryDate,
                AllMedicationsTestsChecked = entity.ConfirmatoryTests,
                AttorneyId = entity.AttorneyId,
                EmployeeId = entity.CollectedById,
                EmployerId = entity.EmployerId,
                Medications = entity.Medications?.Select(x => new RequisitionMedicationDTO(x)).ToList(),
                NonLabEmployeeName = entity.ExternalCollectedBy,
                RelatedAuto = entity.RelatedToAuto,
                RelatedEmployment = entity.RelatedToEmployment,
                RequisitionTypeId = entity.RequisitionTypeId,
                AccidentStateId = entity.AccidentStateId,
            };
        }

        public void SetAdditionalOptionsTab(Int32 id, RequisitionAdditionalOptionsTabDTO dto)
        {
            var entity = GetById(id);

            // Every field is overwritten from the DTO as given, so null or default values in the
            // DTO replace what the entity held.
            entity.ConfirmatoryTests = dto.AllMedicationsTestsChecked;
            entity.EmployerId = dto.EmployerId;
            entity.AttorneyId = dto.AttorneyId;
            entity.RequisitionTypeId = dto.RequisitionTypeId;
            entity.RelatedToEmployment = dto.RelatedEmployment;
            entity.RelatedToAuto = dto.RelatedAuto;
            entity.InjuryDate = dto.AccidentDate;
            entity.ExternalCollectedBy = dto.NonLabEmployeeName;
            entity.CollectedById = dto.EmployeeId;
            entity.AccidentStateId = dto.AccidentStateId;

            // Runs before Update(entity), so whatever UpdateMedications changes on the entity is
            // already in place when the update is issued.
            UpdateMedications(entity, dto.Medications);

            Update(entity);
        }

        /// <summary>
        /// Keeps the sites whose id is in the list, removes the rest, and adds the listed ids not
        /// yet attached. For example, attached {1,2} and list {2,3} keep 2, remove 1 and load and
        /// add 3.
        /// </summary>
        private void UpdateCollectionSites(Requisition entity, IList<Int32> collectionSites)
        {
            var repositoryCollectionSites = _context.GetRepository<CollectionSite>();

            if (entity.CollectionSites == null)
            {
                entity.CollectionSites = new List<CollectionSite>();
            }

            // A null list is treated as empty, which removes every attached site.
            if(collectionSites == null)
            {
                collectionSites = new List<int>();
            }


            var existingItems = entity.CollectionSites.Where(x => collectionSites.Contains(x.Id)).ToList();

            // Enumerates a copy, because removing from the collection while iterating it directly
            // would invalidate the enumeration.
            foreach (var item in entity.CollectionSites.Except(existingItems).ToList())
            {
                entity.CollectionSites.Remove(item);
            }

            // Except returns distinct ids, so an id repeated in the input list is loaded and added
            // only once.
            var availableItems = collectionSites.Except(existingItems.Select(x => x.Id)).ToList();

            foreach (var item in repositoryCollectionSites.GetById(availableItems).ToList())
            {
                entity.CollectionSites.Add(item);
            }
        }

    }
}
