/*
 * Reads and rewrites the medications linked to a test through an EF unit of work, and projects
 * entities to MedicationBaseInfoDTO with the shared DataAccessMapper configuration. A test has two
 * separate medication sets, ConfirmatoryMedications and Medications, and each has its own read and
 * update pair that work the same way. The update methods load the test and compare its current
 * links with the requested ids. They then remove and add links on the loaded entity and commit
 * once.
 */
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Common;

public class MedicationServices : IMedicationServices
{
    /// <summary>
    /// The single unit of work shared by every query and update in this class; Dispose releases it.
    /// </summary>
    private readonly IUnitOfWork _context;

    public MedicationServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }

    public IQueryable<MedicationBaseInfoDTO> GetActiveMedicationsBaseInfo()
    {
        return _context.GetRepository<Medication>()
            .GetActives()
            .ProjectTo<MedicationBaseInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }
    /// <summary>
    /// Filters by test id before flattening, so an unknown id yields an empty list. ToList runs the
    /// query before returning, unlike the IQueryable methods here.
    /// </summary>
    public IEnumerable<MedicationBaseInfoDTO> GetConfirmatoryMedications(int testId)
    {
        return _context.GetRepository<Test>().GetAll(false).Where(t => t.Id == testId).SelectMany(t => t.ConfirmatoryMedications)
            .ProjectTo<MedicationBaseInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
    }
    public IEnumerable<MedicationBaseInfoDTO> GetPositivedTestMedications(int testId)
    {
        return _context.GetRepository<Test>().GetAll(false)
            .Where(t => t.Id == testId).SelectMany(t => t.Medications)
            .ProjectTo<MedicationBaseInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
    }
    /// <summary>
    /// Makes the test's confirmatory links match medicationIds. Example: linked {1,2,3}, requested
    /// {2,3,4}: medicationToRemove becomes {4} and is added below, while medicationToAdd becomes
    /// {1} and is removed. Duplicate requested ids collapse because Except returns distinct values.
    /// </summary>
    public void UpdateConfirmatoryMedication(int testId, IEnumerable<int> medicationIds)
    {
        List<int>? updateMedicationTestIds = medicationIds.ToList();
        Test? testToUpdate = _context.GetRepository<Test>().GetById(testId);
        // An unknown test id leaves everything unchanged and commits nothing.
        if (testToUpdate == null)
            return;
        List<int>? testMedicationIds = testToUpdate.ConfirmatoryMedications.Select(x => x.Id).ToList();
        List<int>? medicationToRemove = updateMedicationTestIds.Except(testMedicationIds).ToList();
        List<int>? medicationToAdd = testMedicationIds.Except(updateMedicationTestIds).ToList();

        foreach (int id in medicationToAdd)
        {
            Medication? medication = testToUpdate.ConfirmatoryMedications.SingleOrDefault(x => x.Id == id);
            if (medication != null)
            {
                testToUpdate.ConfirmatoryMedications.Remove(medication);
            }
        }

        // Requested ids that are not yet linked are loaded from the Medication repository, with
        // each group produced by Split(1000) going to GetById, and are then attached to the test.
        foreach (Medication? medication in medicationToRemove.Split(1000)
                     .SelectMany(chunkIds => _context.GetRepository<Medication>().GetById(chunkIds, false, 1000)))
        {
            testToUpdate.ConfirmatoryMedications.Add(medication);
        }

        // One commit covers both the removals and the additions made above.
        _context.BulkCommit(true);
    }

    /// <summary>
    /// Same steps as UpdateConfirmatoryMedication, applied to the test's Medications set; an empty
    /// medicationIds removes every existing link.
    /// </summary>
    public void UpdatePositiveTestMedication(int testId, IEnumerable<int> medicationIds)
    {
        List<int>? updateMedicationTestIds = medicationIds.ToList();
        Test? testToUpdate = _context.GetRepository<Test>().GetById(testId);
        if (testToUpdate == null)
            return;
        List<int>? testMedicationIds = testToUpdate.Medications.Select(x => x.Id).ToList();
        List<int>? medicationToRemove = updateMedicationTestIds.Except(testMedicationIds).ToList();
        List<int>? medicationToAdd = testMedicationIds.Except(updateMedicationTestIds).ToList();

        foreach (int id in medicationToAdd)
        {
            Medication? medication = testToUpdate.Medications.SingleOrDefault(x => x.Id == id);
            if (medication != null)
            {
                testToUpdate.Medications.Remove(medication);
            }
        }

        foreach (Medication? medication in medicationToRemove.Split(1000)
                     .SelectMany(chunkIds => _context.GetRepository<Medication>().GetById(chunkIds, false, 1000)))
        {
            testToUpdate.Medications.Add(medication);
        }

        _context.BulkCommit(true);
    }

    public void Dispose()
    {
        _context?.Dispose();
    }

    public IQueryable<MedicationBaseInfoDTO> GetAll()
    {
        return _context.GetRepository<Medication>()
            .GetAll(true)
            .ProjectTo<MedicationBaseInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }
}
