/*
 * Reads medications through the inherited DAO methods and turns them into MedicationDTO objects,
 * either with the shared Projection expression or by building them in memory. It also edits a
 * medication's comments and its three link collections. Each write method loads the entity with
 * GetById, changes it in place, then calls Update and BulkCommit on the shared _context.
 */
namespace MIVITIX.Core.Domain.Services.Medications
{
    using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Services.Tests;
    using MIVITIX.Core.DataTransferObjects.Common.Medications;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class DAOMedication : DAO<Medication>, IDAOMedication
    {
        public DAOMedication(EfUnitOfWork context) : base(context)
        {
        }

        public DAOMedication(string connectionString, Data.EntityFramework.Services.SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<MedicationDTO> GetActiveMedications()
        {
            IQueryable<Medication> entities = GetActives();

            List<MedicationDTO> result = new List<MedicationDTO>();

            // Only the scalar columns and the two id lists are selected. The query runs at ToList,
            // and the DTOs, including the joined patient string, are built in memory afterwards.
            var rows = from x in entities
                       select new { x.Id, x.Active, x.Code, x.Name, ConfirmatoryTestsIds = x.ConfirmatoryTests.Select(t => t.Id), PatientsIds = x.Patients.Select(p => p.Id) };

            foreach (var row in rows.ToList())
            {
                MedicationDTO md = new MedicationDTO()
                {
                    Id = row.Id,
                    Active = row.Active,
                    Code = row.Code,
                    Name = row.Name,
                    ConfirmatoryTestsIds = row.ConfirmatoryTestsIds,
                    PatientsIdsString = string.Join(";", row.PatientsIds)
                };
                result.Add(md);
            }

            // The result wraps an in-memory list, so any further query operators run in memory
            // rather than against the database.
            return result.AsQueryable();
        }


        public MedicationDTO GetByCode(string medicationCode)
        {
            // Returns null when no medication has this code; if several share it, the first
            // returned is used.
            return Projection().Invoke(GetAll(true).Where(x => x.Code == medicationCode)).FirstOrDefault();
        }

        public IQueryable<Medication> GetAllMedicationEntities()
        {
            var gg = GetAll(false);
            return gg;
        }

        public IQueryable<MedicationDTO> GetAllMedications()
        {
            var gg = GetAll(false);
            // Unlike GetActiveMedications, the projection leaves PatientsIdsString unset.
            return  Projection().Invoke(gg);
        }

        

        public MedicationDTO GetByIdMedication(int id)
        {
            return new MedicationDTO(GetById(id));
        }

        public IEnumerable<int> GetAnticipatedPositives(int id)
        {
            return GetById(id).Tests.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetAssociatedMedications(int id)
        {
            return GetById(id).ChildrenMedications.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetConfirmatoryTests(int id)
        {
            return GetById(id).ConfirmatoryTests.Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Only the two comment fields are filled; Id, Code and the other fields keep their
        /// defaults.
        /// </summary>
        public MedicationDTO GetComments(int id)
        {
            var entity = GetById(id);

            MedicationDTO res = new MedicationDTO()
            {
                ReportComments = entity.ReportComment,
                Comments = entity.Comment
            };

            return res;
        }

        public void SetComments(MedicationDTO dto)
        {
            var entity = GetById(dto.Id);

            entity.Comment = dto.Comments;
            entity.ReportComment = dto.ReportComments;

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        public void UpdateRelations(int id, IEnumerable<int> testIds, IEnumerable<int> confirmatoryTestIds, IEnumerable<int> medicationIds)
        {
            Medication entity = GetById(id);

            // All three helpers only change the loaded entity's collections, so the single commit
            // below saves them together.
            UpdateAnticipatedPositives(entity, testIds);

            UpdateConfirmatoryTests(entity, confirmatoryTestIds);

            UpdateAssociatedMedication(entity, medicationIds);

            _context.Update(entity);
            _context.BulkCommit(true);
        }

        private void UpdateAnticipatedPositives(Medication entity, IEnumerable<int> testIds)
        {
            DAOTest _testDAO = new DAOTest(_context);

            // The collection is synced to testIds: links whose id is listed are kept, the rest are
            // removed, and missing ids are loaded and added. For current tests {1,2} and testIds
            // {2,3}, test 1 is removed, 2 stays and 3 is loaded.
            List<Test> tests = entity.Tests.Where(x => testIds.Contains(x.Id)).ToList();

            // ToList copies the items to remove, so the collection is not changed while it is
            // being enumerated.
            foreach (Test test in entity.Tests.Except(tests).ToList())
            {
                entity.Tests.Remove(test);
            }

            // Except returns distinct ids, so a repeated id is loaded once; only the tests that
            // GetById returns are added.
            var ids = testIds.Except(tests.Select(x => x.Id)).ToList();

            foreach (Test test in _testDAO.GetById(ids, false, 1000).ToList())
            {
                entity.Tests.Add(test);
            }
        }

        private void UpdateConfirmatoryTests(Medication entity, IEnumerable<int> testIds)
        {
            DAOTest _testDAO = new DAOTest(_context);

            // Same sync as UpdateAnticipatedPositives, applied to ConfirmatoryTests.
            List<Test> tests = entity.ConfirmatoryTests.Where(x => testIds.Contains(x.Id)).ToList();

            foreach (Test test in entity.ConfirmatoryTests.Except(tests).ToList())
            {
                entity.ConfirmatoryTests.Remove(test);
            }

            var ids = testIds.Except(tests.Select(x => x.Id)).ToList();

            foreach (Test test in _testDAO.GetById(ids, false, 1000).ToList())
            {
                entity.ConfirmatoryTests.Add(test);
            }
        }

        private void UpdateAssociatedMedication(Medication entity, IEnumerable<int> testIds)
        {
            // testIds holds medication ids here; the sync matches the test helpers but loads
            // children through this DAO's own GetById.
            List<Medication> meds = entity.ChildrenMedications.Where(x => testIds.Contains(x.Id)).ToList();

            foreach (Medication test in entity.ChildrenMedications.Except(meds).ToList())
            {
                entity.ChildrenMedications.Remove(test);
            }

            var ids = testIds.Except(meds.Select(x => x.Id)).ToList();

            foreach (Medication med in GetById(ids, false, 1000).ToList())
            {
                entity.ChildrenMedications.Add(med);
            }
        }

        public static Func<IQueryable<Medication>, IQueryable<MedicationDTO>> Projection()
        {
            // Returns a Select that is applied to the given query, so the provider translates it.
            // Only Id, Code, Name, ConfirmatoryTestsIds and Active are set.
            return t => t.Select(l => new MedicationDTO()
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                ConfirmatoryTestsIds = l.ConfirmatoryTests.Select(x => x.Id),
                Active = l.Active
            });
        }  
    }
}
