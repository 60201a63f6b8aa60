/*
 * Provides data access for sensitivity billing charges: reading them as DTOs, finding one charge
 * by its order, test, organism and sensitivity, inserting new charges, and deleting one charge or
 * an order's pending charges. Most reads go through Projection, which keeps the result an
 * IQueryable so callers can still filter it. A price-rule DAO built over the same unit of work
 * supplies client CPT prices for charge descriptions. Long order-id lists are queried in chunks of
 * 1000.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
	public class DAOSensitivityCharge : DAO<SensitivityCharge>, IDAOSensitivityCharge
	{
		/// <summary>
		/// Built over the same unit of work as this DAO, so price-rule reads share its context.
		/// </summary>
		private readonly IDAOPriceRule _daoPriceRule;

		public DAOSensitivityCharge(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
		{
			// Uses the _context the base constructor just created from the connection string,
			// rather than opening a second one.
			_daoPriceRule = new DAOPriceRule(_context);
		}

		public DAOSensitivityCharge(EfUnitOfWork context) : base(context)
		{
			_daoPriceRule = new DAOPriceRule(context);
		}

		public IQueryable<SensitivityChargeDTO> GetAllSensitivityCharges()
		{
			return Projection(GetAll());
		}

		public IQueryable<SensitivityChargeDTO> GetActiveSensitivityCharges()
		{
			return Projection(GetActives());
		}

		/// <summary>
		/// Nested diagnosis and modifier DTOs are null when the charge has no such record. Internal
		/// comments carry only their Id and ChargeId.
		/// </summary>
		private static IQueryable<SensitivityChargeDTO> Projection(IQueryable<SensitivityCharge> query)
		{
			return query.Select(x => new SensitivityChargeDTO
			{
				Id = x.Id,
				Active = x.Active,
				SensitivityId = x.SensitivityId,
				OrganismId = x.OrganismId,
				TestId = x.TestId,
				OrderId = x.OrderId,
				OrderingPhysicianId = x.OrderingPhysicianId,
				RenderingProviderId = x.RenderingProviderId,
				Status = x.Status,
				CptCodeId = x.CptCode.Id,
				PriceRuleId = x.PriceRule.Id,
				Price = x.Price,
				Units = x.Units,
				BillMode = x.BillMode,
				DiagnosisForInsuranceCharge = x.DiagnosisForInsuranceCharge != null
					? new ChargeInsuranceDiagnosisDTO
					{ 
						PermittedDiagnosisRuleId = x.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId,
						PermittedDiagnosis1Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id,
						PermittedDiagnosis2Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id,
						PermittedDiagnosis3Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id,
						PermittedDiagnosis4Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id
					}
					: null,
				ModifierForInsuranceCharge = x.ModifierForInsuranceCharge != null
					? new ChargeInsuranceModifierDTO
					{ 
						Modifier1Id = x.ModifierForInsuranceCharge.Modifier1Id,
						Modifier2Id = x.ModifierForInsuranceCharge.Modifier2Id,
						Modifier3Id = x.ModifierForInsuranceCharge.Modifier3Id,
						Modifier4Id = x.ModifierForInsuranceCharge.Modifier4Id
					}
					: null,
				InternalComments = x.InternalComments.Select(i => new ChargeInternalCommentDTO { Id = i.Id, ChargeId = i.ChargeId }).ToList()
			});
		}

		/// <summary>
		/// A charge with no CPT code matches whatever chargeCptCodeId is passed. A charge with CPT
		/// code 5 matches only when 5 is passed. Returns the first match, or null when there is
		/// none.
		/// </summary>
		public SensitivityChargeDTO GetSensitivityChargeBy(int chargeOrderId, int chargeTestId, int chargeOrganismId, int chargeSensitivityId, int? chargeCptCodeId)
		{
			return Projection(GetAll()
				.Where(x => x.OrderId == chargeOrderId
				&& x.OrganismId == chargeOrganismId
				&& x.TestId == chargeTestId
				&& x.SensitivityId == chargeSensitivityId
				&& (x.CptCode == null || x.CptCode.Id == chargeCptCodeId)))
				.FirstOrDefault();
		}

		/// <summary>
		/// Loads the entity by the DTO's Id and commits at once, so the delete is not batched with
		/// other pending work.
		/// </summary>
		public void Delete(SensitivityChargeDTO entity)
		{
			var b = _context.GetRepository<SensitivityCharge>().GetById(entity.Id);

			_context.Delete(b);
			_context.Commit();
		}

		/// <summary>
		/// Only charges still in Pending status are removed. Each charge's diagnosis and modifier
		/// records are deleted along with it, and a single commit at the end applies every deletion
		/// together.
		/// </summary>
		public void DeletePendingCharges(int orderId)
		{
			foreach (var c in _context.GetRepository<SensitivityCharge>().GetAll().Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Pending))
			{
				if (c.DiagnosisForInsuranceCharge != null)
				{
					_context.Delete(c.DiagnosisForInsuranceCharge);
				}

				if (c.ModifierForInsuranceCharge != null)
				{
					_context.Delete(c.ModifierForInsuranceCharge);
				}

				_context.Delete(c);
			}

			_context.Commit();
		}

		public IEnumerable<SensitivityChargeDTO> GetChargesByOrderId(int orderId)
		{
			return Projection(GetAll(true).Where(x => x.OrderId == orderId));
		}

		public IEnumerable<SensitivityChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
		{
			return Projection(GetAll(true).Where(x => orderIds.Contains(x.OrderId)));
		}

		public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
		{
			// Chunking bounds the size of each Contains list. For example, 2500 ids give three
			// queries of 1000, 1000 and 500. ToList runs all of them before prices are matched.
			var charges = orderIds.Split(1000)
								   .SelectMany(chunkIds => GetAll(true).Where(x => chunkIds.Contains(x.OrderId))).ToList();

			// Price rules are fetched once for every sensitivity in the result and this client,
			// not once per charge.
			var priceRules = _daoPriceRule.GetPriceRuleByClientAndCharges(charges.Select(x => x.SensitivityId), BillingCharge.Sensitivity, clientId).ToList();

			return charges.Select(x =>
			{
				// When no rule exists for the sensitivity, cptCodes stays null.
				var priceRule = priceRules.FirstOrDefault(y => y.SensitivityId == x.SensitivityId);
				var cptCodes = priceRule?.CptCodes.ToList();

				// With a CPT code, the price comes from the matching CPT entry in the rule, and is
				// null if there is no rule or no match. Without a CPT code, the charge's stored
				// Price is used. CptCodes falls back to an empty list.
				return new ChargeDescriptionDTO
				{
					Id = x.Id,
					ChargeId = x.Sensitivity.Id,
					Description = x.Sensitivity.Name,
					Status = x.Status,
					Type = BillingCharge.Sensitivity,
					CptCodeId = x.CptCode?.Id,
					Price = x.CptCode != null
								? cptCodes?.FirstOrDefault(t => t.Id == x.CptCode.Id)?.Price
								: x.Price,
					CptCodes = cptCodes ?? new List<CptCodeDataDTO>()
				};
			});
		}

		public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<Int32?> ids)
		{
			// ToList materializes the rows before mapping, so the null-conditional and navigation
			// reads run in memory. The CPT option comes from the sensitivity's own CPT code with
			// Units fixed at 1, not from a price rule.
			var charges = GetAll(true)
								.Where(x => ids.Contains(x.Id))
								.ToList()
								.Select(x => new ChargeDescriptionDTO
								{
									Id = x.Id,
									ChargeId = x.Sensitivity.Id,
									OrderId = x.OrderId,
									Description = x.Sensitivity.Name,
									Status = x.Status,
									Type = BillingCharge.Sensitivity,
									CptCodeId = x.CptCode?.Id,
									CptCodes = x.Sensitivity.CptCodeId.HasValue 
										? new List<CptCodeDataDTO>() { new CptCodeDataDTO() { Id = x.Sensitivity.CptCode.Id, Code = x.Sensitivity.CptCode.Code, Price = x.Sensitivity.CptCode.Price, Units = 1 } }
										: new List<CptCodeDataDTO>()
								});

			return charges;
		}

		public IEnumerable<SensitivityChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate)
		{
			// minDate is exclusive and maxDate inclusive. A null maxDate removes the upper bound.
			// For example, min Jan 1 with max null returns every active charge created after Jan
			// 1.
			return Projection(GetActives().Where(x => x.CreatedDate > minDate && (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
		}
		
		/// <summary>
		/// CptCode and PriceRule are loaded by id so the new row references existing entities. A
		/// null id leaves the reference null. Internal comments stay null when the DTO has none.
		/// The method returns whatever the base Insert returns.
		/// </summary>
		public int InsertCharge(SensitivityChargeDTO charge)
		{
			var entity = new SensitivityCharge
			{
				SensitivityId = charge.SensitivityId,
				OrganismId = charge.OrganismId,
				TestId = charge.TestId,
				OrderId = charge.OrderId,
				OrderingPhysicianId = charge.OrderingPhysicianId,
				RenderingProviderId = charge.RenderingProviderId,
				Status = charge.Status,
				ParentChargeId = charge.ParentChargeId,
				CptCode = charge.CptCodeId.HasValue ? _context.GetRepository<Core.Domain.Data.Entities.Billing.CptCodes.BillingCptCode>().GetById(charge.CptCodeId) : null,
				PriceRule = charge.PriceRuleId.HasValue ? _context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId) : null,
				Price = charge.Price,
				Units = charge.Units,
				Deductible = charge.Deductible,
				CoIns = charge.CoIns,
				CoPay = charge.CoPay,
				PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
				BillMode = charge.BillMode,
				InternalComments = charge.InternalComments != null
				? charge.InternalComments.Select(x => new ChargeInternalComment
				{
					EmployeeId = x.EmployeeId,
					Origin = x.Origin,
					Text = x.Text
				}).ToList()
				: null
			};

			return Insert(entity);
		}

		public IEnumerable<ChargeDTO> GetSensitivitiesChargesToDftRejectionReport(IEnumerable<int> orderIds, HL7ExportType exportMode)
		{
			// ResolveAll selects Done charges, and every other export mode selects Pending ones.
			BillingChargeStatus billingChargeStatus = exportMode == HL7ExportType.ResolveAll
				? BillingChargeStatus.Done
				: BillingChargeStatus.Pending;

			// Only active charges are queried, in chunks of 1000 ids. The result is deferred, so
			// each enumeration runs the chunk queries again.
			return orderIds.Split(1000)
			               .SelectMany(chunkIds => _context.GetRepository<SensitivityCharge>()
			                                               .GetActives().Where(x => chunkIds.Contains(x.OrderId) && x.Status == billingChargeStatus)
			                                               .Select(ch => new SensitivityChargeDTO
			                                               {
				                                               Id = ch.Id,
															   Name = ch.ChargeName,
															   CptCodeId = ch.CptCode.Id,
				                                               OrderId = ch.OrderId
			                                               }));
		}
	}
}
