/*
 * Saves up to four insurance modifiers per charge by upserting ChargeInsuranceModifier rows keyed
 * on the charge id. Both public methods load the rows that already exist for the given ids, insert
 * rows for ids that have none, overwrite the modifier slots of the rest from the matching DTO, and
 * then persist everything with one BulkCommit. The unit of work is either built from a connection
 * string or supplied by the caller, and Dispose releases it in both cases.
 */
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
    public class ModifierChargeServices : IModifierChargeServices, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;

        public ModifierChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // This constructor owns a new unit of work built from the connection string.
            _context = new EfUnitOfWork(_connectionString);
        }

        public ModifierChargeServices(IUnitOfWork context)
        {
            // A unit of work passed in here is still disposed when this service is disposed.
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Metodo encargado de actualizar los cargos segun los modificadores
        /// </summary>
        /// <param name="chargesDtos"></param>
        public void UpdateModifierCharges(IEnumerable<ChargeClientPatientDTO> chargesDtos)
        {
            var chargesIds = chargesDtos.ToList();
            var chargesDtoList = chargesIds.Select(t => t.Id).ToList();
            // The ids are split into chunks and each chunk is queried separately, so every lookup
            // filters on only part of the list before the results are joined into one list.
            var chargeModifierList = chargesDtoList.Split(1000).SelectMany(chunk =>
                _context.GetRepository<ChargeInsuranceModifier>().GetAll(false).Where(x => chunk.Contains(x.Id))).ToList();

            // Ids with no existing row need an insert; for ids 5, 7 and 9 with rows only for 5 and
            // 9, this leaves 7.
            var modifierToInsert = chargesDtoList.Except(chargeModifierList.Select(t=> t.Id)).ToList();

            foreach (var dto in chargesIds.Where(t => modifierToInsert.Contains(t.Id)))
            {
                // A missing modifier on the DTO becomes a null id, so a slot left empty in the DTO
                // is stored empty.
                var insert = new ChargeInsuranceModifier()
                {
                    Id = dto.Id,
                    Modifier1Id = dto.Modifier1?.Id,
                    Modifier2Id = dto.Modifier2?.Id,
                    Modifier3Id = dto.Modifier3?.Id,
                    Modifier4Id = dto.Modifier4?.Id
                };
                _context.Insert(insert);
            }

            foreach (var modifier in chargeModifierList)
            {
                // First always finds a DTO here because each loaded row came from a query on these
                // same ids; when ids repeat, the first matching DTO wins.
                var update = chargesIds.First(t => t.Id == modifier.Id);
                modifier.Modifier1Id = update.Modifier1?.Id;
                modifier.Modifier2Id = update.Modifier2?.Id;
                modifier.Modifier3Id = update.Modifier3?.Id;
                modifier.Modifier4Id = update.Modifier4?.Id;
            }

            // Inserts and edits are persisted together in this single call; with empty input
            // nothing is added or changed, but the commit still runs.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Metodo encargado de actualizar los cargos segun los modificadores
        /// </summary>
        /// <param name="chargesDtos"></param>
        public void UpdateInsuranceModifierCharges(IEnumerable<ChargeInsuranceDTO> chargesDtos)
        {
            // Follows the same steps as UpdateModifierCharges, applied to insurance charge DTOs
            // and the same ChargeInsuranceModifier rows.
            var chargesIds = chargesDtos.ToList();
            var chargesDtoList = chargesIds.Select(t => t.Id).ToList();
            var chargeModifierList = chargesDtoList.Split(1000).SelectMany(chunk =>
                _context.GetRepository<ChargeInsuranceModifier>().GetAll(false).Where(x => chunk.Contains(x.Id))).ToList();

            var modifierToInsert = chargesDtoList.Except(chargeModifierList.Select(t=> t.Id)).ToList();

            foreach (var dto in chargesIds.Where(t => modifierToInsert.Contains(t.Id)))
            {
                var insert = new ChargeInsuranceModifier()
                {
                    Id = dto.Id,
                    Modifier1Id = dto.Modifier1?.Id,
                    Modifier2Id = dto.Modifier2?.Id,
                    Modifier3Id = dto.Modifier3?.Id,
                    Modifier4Id = dto.Modifier4?.Id
                };
                _context.Insert(insert);
            }

            foreach (var modifier in chargeModifierList)
            {
                var update = chargesIds.First(t => t.Id == modifier.Id);
                modifier.Modifier1Id = update.Modifier1?.Id;
                modifier.Modifier2Id = update.Modifier2?.Id;
                modifier.Modifier3Id = update.Modifier3?.Id;
                modifier.Modifier4Id = update.Modifier4?.Id;
            }

            _context.BulkCommit(true);
        }
    }
}
