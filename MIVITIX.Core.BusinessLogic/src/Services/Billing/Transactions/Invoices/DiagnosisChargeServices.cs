using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    /// <summary>
    /// Provides services for managing insurance diagnosis charges, including insertion and update operations.
    /// </summary>
    public class DiagnosisChargeServices : IDiagnosisChargeServices, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the DiagnosisChargeServices class with the specified connection string and SQL
        /// configuration.
        /// </summary>
        /// <param name="connectionString">The database connection string used to initialize the unit of work context.</param>
        /// <param name="configuration">The SQL configuration settings to be applied when establishing the database context.</param>
        public DiagnosisChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // This constructor creates and owns its unit of work, which Dispose releases.
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the DiagnosisChargeServices class with the specified unit of work context.
        /// </summary>
        /// <param name="context">The unit of work context to be used for database operations.</param>
        public DiagnosisChargeServices(IUnitOfWork context)
        {
            // The supplied context is also disposed by Dispose, so callers should not reuse it
            // afterwards.
            _context = context;
        }

        /// <inheritdoc />
        public void UpdateInsuranceDiagnosisCharges(IEnumerable<ChargeInsuranceDTO> chargesDtos)
        {
            // Materialised once so the DTOs are enumerated a single time, though the lookups below
            // scan it per charge.
            var chargesDictionary = chargesDtos.ToList(); // Keep it in memory, no database call here, it's just a DTO list

            // Get all charge IDs
            var diagnosisRequestChargesIds = chargesDictionary.Select(t => t.Id).ToList();

            // Fetch existing charges in chunks to avoid oversized `IN` queries
            var existingCharges = new List<ChargeInsuranceDiagnosis>();
            // Ids are queried 1000 at a time, so 2500 charges become three queries of 1000, 1000
            // and 500 ids.
            foreach (var chunk in diagnosisRequestChargesIds.Split(1000))
            {
                // GetAll(false) is assumed to return tracked entities; the updates below rely on
                // tracking to be picked up by BulkCommit.
                var batchResults = _context.GetRepository<ChargeInsuranceDiagnosis>()
                    .GetAll(false)
                    .Where(x => chunk.Contains(x.Id)) // EF will translate this into an efficient SQL IN statement
                    .ToList();

                // Rows from every chunk are gathered so the insert/update split sees all stored
                // charges.
                existingCharges.AddRange(batchResults);
            }

            // Identify charges that need to be inserted
            var diagnosisToInsert = diagnosisRequestChargesIds
                .Except(existingCharges.Select(t => t.Id))
                .ToList();

            // Insert new charges
            foreach (var charge in chargesDictionary.Where(t => diagnosisToInsert.Contains(t.Id)))
            {
                // New rows reuse the charge Id as their key, so each charge has at most one
                // diagnosis row.
                var diagnosis = new ChargeInsuranceDiagnosis
                {
                    Id = charge.Id,
                    PermittedDiagnosis1Id = charge.Diagnosis1.Id == 0 ? null : charge.Diagnosis1.Id,
                    PermittedDiagnosis2Id = charge.Diagnosis2.Id == 0 ? null : charge.Diagnosis2.Id,
                    PermittedDiagnosis3Id = charge.Diagnosis3.Id == 0 ? null : charge.Diagnosis3.Id,
                    PermittedDiagnosis4Id = charge.Diagnosis4.Id == 0 ? null : charge.Diagnosis4.Id,
                };

                // Inserts are only queued here; nothing reaches the database until BulkCommit.
                _context.Insert(diagnosis);
            }

            // Update existing charges with the corresponding permitted diagnoses
            foreach (var diagnosis in existingCharges)
            {
                // First throws if a stored row has no DTO; every fetched row came from the DTO
                // ids, so a match exists. With duplicate DTO ids, only the first one's codes are
                // applied.
                var dtoCharge = chargesDictionary.First(t => t.Id == diagnosis.Id);
                // A diagnosis Id of 0 means no code was chosen and is stored as null rather than
                // as a reference to row 0. Each DiagnosisN must be non-null or this throws.
                diagnosis.PermittedDiagnosis1Id = dtoCharge.Diagnosis1.Id == 0 ? null : dtoCharge.Diagnosis1.Id;
                diagnosis.PermittedDiagnosis2Id = dtoCharge.Diagnosis2.Id == 0 ? null : dtoCharge.Diagnosis2.Id;
                diagnosis.PermittedDiagnosis3Id = dtoCharge.Diagnosis3.Id == 0 ? null : dtoCharge.Diagnosis3.Id;
                diagnosis.PermittedDiagnosis4Id = dtoCharge.Diagnosis4.Id == 0 ? null : dtoCharge.Diagnosis4.Id;
            }

            // Commit all changes in bulk
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Releases the resources used by the current context instance.
        /// </summary>
        /// <remarks>Call Dispose when the object is no longer needed to free unmanaged resources and
        /// clean up associated data. After calling Dispose, the object should not be used further.</remarks>
        public void Dispose() => _context?.Dispose();
    }
}
