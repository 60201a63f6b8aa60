/*
 * Reads and maintains billing charges of seven kinds: billing rule, test, organism, procedure,
 * sensitivity, additional fee and travel fee. Most reads fan out to a per-kind data object and
 * join the pieces with Union. Every per-kind object is built on the same unit of work as this
 * class, so their queries can be combined and their changes are saved by the same commits. Writes
 * change charge status, replace or remove the attached insurance modifier and diagnosis records,
 * and delete charges, and for some kinds they also drop HL7 FT1 billable items when an exported
 * charge goes back to pending. A second group of methods flags orders for recalculation through
 * chunked bulk updates of their job status, and charge generation itself runs in a stored
 * procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
	/// <summary>
	/// GetById and GetAll from the base DAO work on the whole Charge set, which holds every charge
	/// subtype, so status changes and deletes here apply to all kinds at once.
	/// </summary>
	public class DAOCharge : DAO<Charge>, IDAOCharge
	{
		private const string SpCalculateCharges = "EXECUTE [dbo].[BillingOrder_CalculateCharges]  @orderIds";
		/// <summary>
		/// The seven per-kind DAOs below are created in both constructors on the same context as
		/// this class, so the queries they return can be combined by Union.
		/// </summary>
		private readonly IDAOBillingRuleCharge _daoBillingRuleCharge;
		private readonly IDAOTestCharge _daoTestCharge;
		private readonly IDAOAdditionalFeeCharge _daoAdditionalFeeCharge;
		private readonly IDAOTravelFeeCharge _daoTravelFeeCharge;
		private readonly IDAOOrganismCharge _daoOrganismCharge;
		private readonly IDAOProcedureCharge _daoProcedureCharge;
		private readonly IDAOSensitivityCharge _daoSensitivityCharge;
		/// <summary>
		/// Lets the base class build the context from the connection string, then hands that same
		/// _context to each per-kind DAO.
		/// </summary>
		public DAOCharge(string connectionString, SqlConfiguration configuration)
			: base(connectionString, configuration)
		{
			_daoBillingRuleCharge = new DAOBillingRuleCharge(_context);
			_daoTestCharge = new DAOTestCharge(_context);
			_daoAdditionalFeeCharge = new DAOAdditionalFeeCharge(_context);
			_daoTravelFeeCharge = new DAOTravelFeeCharge(_context);
			_daoOrganismCharge = new DAOOrganismCharge(_context);
			_daoProcedureCharge = new DAOProcedureCharge(_context);
			_daoSensitivityCharge = new DAOSensitivityCharge(_context);
		}
		/// <summary>
		/// Shares an existing unit of work, so anything done through this DAO is saved by the
		/// caller's commit on that context.
		/// </summary>
		public DAOCharge(EfUnitOfWork context) : base(context)
		{
			_daoBillingRuleCharge = new DAOBillingRuleCharge(context);
			_daoTestCharge = new DAOTestCharge(context);
			_daoAdditionalFeeCharge = new DAOAdditionalFeeCharge(context);
			_daoTravelFeeCharge = new DAOTravelFeeCharge(context);
			_daoOrganismCharge = new DAOOrganismCharge(context);
			_daoProcedureCharge = new DAOProcedureCharge(context);
			_daoSensitivityCharge = new DAOSensitivityCharge(context);
		}
		/// <summary>
		/// Casts the billing-rule query to the common ChargeDTO type so the other kinds can be
		/// joined to it. Because every operand stays an IQueryable on one context, the whole union
		/// can be composed into a single query. Union also removes duplicate rows.
		/// </summary>
		public IQueryable<ChargeDTO> GetAllCharges()
		{
			return
				_daoBillingRuleCharge.GetAllBillingRuleCharges().Cast<ChargeDTO>().Union(_daoTestCharge.GetAllTestCharges())
					.Union(_daoOrganismCharge.GetAllOrganismCharges())
					.Union(_daoProcedureCharge.GetAllProcedureCharges())
					.Union(_daoSensitivityCharge.GetAllSensitivityCharges())
					.Union(_daoAdditionalFeeCharge.GetAllAdditionalFeeCharges())
					.Union(_daoTravelFeeCharge.GetAllTravelFeeCharges());
		}

		/// <summary>
		/// ToList on the first query turns the rest of the chain into in-memory Enumerable.Union.
		/// Each other kind is then queried on its own when the result is enumerated, and duplicates
		/// are dropped by the DTOs' equality. Only active charges whose Id is in ids are returned.
		/// </summary>
		public IEnumerable<ChargeDTO> GetChargeById(IEnumerable<int> ids)
		{
			return _daoBillingRuleCharge.GetActiveBillingRuleCharges().Where(x => ids.Contains(x.Id)).ToList().Cast<ChargeDTO>()
						.Union(_daoTestCharge.GetActiveTestCharges().Where(x => ids.Contains(x.Id)))
						.Union(_daoOrganismCharge.GetActiveOrganismCharges().Where(x => ids.Contains(x.Id)))
						.Union(_daoProcedureCharge.GetActiveProcedureCharges().Where(x => ids.Contains(x.Id)))
						.Union(_daoSensitivityCharge.GetActiveSensitivityCharges().Where(x => ids.Contains(x.Id)))
						.Union(_daoAdditionalFeeCharge.GetActiveAdditionalFeeCharges().Where(x => ids.Contains(x.Id)))
						.Union(_daoTravelFeeCharge.GetActiveTravelFeeCharges().Where(x => ids.Contains(x.Id)));
		}

		/// <summary>
		/// Same shape as GetAllCharges, but each kind contributes only its active charges.
		/// </summary>
		public IQueryable<ChargeDTO> GetActiveCharges()
		{
			return _daoBillingRuleCharge.GetActiveBillingRuleCharges().Cast<ChargeDTO>().Union(_daoTestCharge.GetActiveTestCharges())
				.Union(_daoOrganismCharge.GetActiveOrganismCharges())
				.Union(_daoProcedureCharge.GetActiveProcedureCharges())
				.Union(_daoSensitivityCharge.GetActiveSensitivityCharges())
				.Union(_daoAdditionalFeeCharge.GetActiveAdditionalFeeCharges())
				.Union(_daoTravelFeeCharge.GetActiveTravelFeeCharges());
		}

		public IEnumerable<ChargeDTO> GetChargesByOrderId(int orderId)
		{
			return _daoBillingRuleCharge.GetChargeByOrderId(orderId).Cast<ChargeDTO>()
				.Union(_daoTestCharge.GetChargesByOrderId(orderId))
				.Union(_daoOrganismCharge.GetChargesByOrderId(orderId))
				.Union(_daoProcedureCharge.GetChargesByOrderId(orderId))
				.Union(_daoSensitivityCharge.GetChargesByOrderId(orderId))
				.Union(_daoAdditionalFeeCharge.GetChargesByOrderId(orderId))
				.Union(_daoTravelFeeCharge.GetChargesByOrderId(orderId));
		}

		/// <summary>
		/// Materializes the ids once, so the source is enumerated a single time and every per-kind
		/// query gets the same list.
		/// </summary>
		public IEnumerable<ChargeDTO> GetChargesByOrderIds(IEnumerable<int> param)
		{
			var orderIds = param.ToList();
			return _daoBillingRuleCharge.GetChargeByOrderIdsProjection(orderIds).Cast<ChargeDTO>()
												.Union(_daoTestCharge.GetChargesByOrderIds(orderIds))
												.Union(_daoOrganismCharge.GetChargesByOrderIds(orderIds))
												.Union(_daoProcedureCharge.GetChargesByOrderIds(orderIds))
												.Union(_daoSensitivityCharge.GetChargesByOrderIds(orderIds))
												.Union(_daoAdditionalFeeCharge.GetChargesByOrderIds(orderIds))
												.Union(_daoTravelFeeCharge.GetChargesByOrderIds(orderIds));
		}

		/// <summary>
		/// Selects every charge of the order from the base Charge repository, whatever its kind,
		/// and projects them in one query.
		/// </summary>
		public IEnumerable<ChargeOrderDTO> GetChargeOrderByOrderId(int orderId)
		{
			var query = _context.GetRepository<Charge>().GetAll(true).Where(x => x.OrderId == orderId);

			return ProjectionChargeOrder(query);
		}

		/// <summary>
		/// The type tests are checked in this order, and any charge that matches none of them is
		/// treated as a billing-rule charge and cast to BillingRuleCharge. Description takes its
		/// name from the matching linked item (ShortName for organisms). Diagnosis and modifier
		/// codes fall back to an empty string when the charge has no linked diagnosis or modifier
		/// record.
		/// </summary>
		private static IQueryable<ChargeOrderDTO> ProjectionChargeOrder(IQueryable<Charge> query)
		{
			return query.Select(x => new ChargeOrderDTO
			{
				Id = x.Id,
				Active = x.Active,
				Type =
						x is TestCharge ? BillingCharge.Tests :
						x is AdditionalFeeCharge ? BillingCharge.AdditionalFee :
						x is TravelFeeCharge ? BillingCharge.TravelFee :
						x is OrganismCharge ? BillingCharge.Organism :
						x is ProcedureCharge ? BillingCharge.Procedure :
						x is SensitivityCharge ? BillingCharge.Sensitivity : BillingCharge.BillingRule,
				Description =
						x is TestCharge ? (x as TestCharge).Test.Name :
						x is AdditionalFeeCharge ? (x as AdditionalFeeCharge).AdditionalFee.Name :
						x is TravelFeeCharge ? (x as TravelFeeCharge).TravelFee.Name :
						x is OrganismCharge ? (x as OrganismCharge).Organism.ShortName :
						x is ProcedureCharge ? (x as ProcedureCharge).Procedure.Name :
						x is SensitivityCharge ? (x as SensitivityCharge).Sensitivity.Name :
						(x as BillingRuleCharge).BillingRule.Name,
				OrderingPhysicianFirstName = x.OrderingPhysician.FirstName,
				OrderingPhysicianLastName = x.OrderingPhysician.LastName,
				Status = x.Status,
				BillMode = x.BillMode,
				CptCode = x.CptCode.Code,
				Price = x.Price,
				NumberOfUnits = x.Units,
				Diagnosis1 = x.DiagnosisForInsuranceCharge != null ? x.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code : string.Empty,
				Diagnosis2 = x.DiagnosisForInsuranceCharge != null ? x.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code : string.Empty,
				Diagnosis3 = x.DiagnosisForInsuranceCharge != null ? x.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code : string.Empty,
				Diagnosis4 = x.DiagnosisForInsuranceCharge != null ? x.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code : string.Empty,
				Modifier1 = x.ModifierForInsuranceCharge != null ? x.ModifierForInsuranceCharge.Modifier1.Code : string.Empty,
				Modifier2 = x.ModifierForInsuranceCharge != null ? x.ModifierForInsuranceCharge.Modifier2.Code : string.Empty,
				Modifier3 = x.ModifierForInsuranceCharge != null ? x.ModifierForInsuranceCharge.Modifier3.Code : string.Empty,
				Modifier4 = x.ModifierForInsuranceCharge != null ? x.ModifierForInsuranceCharge.Modifier4.Code : string.Empty,
			});
		}
		/// <summary>
		/// Client-scoped variant returning descriptions. The billing-rule part is queried without
		/// clientId, while the other six kinds receive it.
		/// </summary>
		public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
		{
			return _daoBillingRuleCharge.GetChargeByOrderIds(orderIds)
						.Union(_daoTestCharge.GetChargesByOrderIds(orderIds, clientId))
						.Union(_daoOrganismCharge.GetChargesByOrderIds(orderIds, clientId))
						.Union(_daoProcedureCharge.GetChargesByOrderIds(orderIds, clientId))
						.Union(_daoSensitivityCharge.GetChargesByOrderIds(orderIds, clientId))
						.Union(_daoAdditionalFeeCharge.GetChargesByOrderIds(orderIds, clientId))
						.Union(_daoTravelFeeCharge.GetChargesByOrderIds(orderIds, clientId));
		}
		/// <summary>
		/// Looks up descriptions for the given ids in every kind and joins them. Each per-kind DAO
		/// decides how null ids are handled.
		/// </summary>
		public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
		{
			return
				_daoBillingRuleCharge.GetChargeDescriptionDtoByIds(ids)
				.Union(_daoTestCharge.GetChargeDescriptionDtoByIds(ids))
				.Union(_daoOrganismCharge.GetChargeDescriptionDtoByIds(ids))
				.Union(_daoProcedureCharge.GetChargeDescriptionDtoByIds(ids))
				.Union(_daoSensitivityCharge.GetChargeDescriptionDtoByIds(ids))
				.Union(_daoAdditionalFeeCharge.GetChargeDescriptionDtoByIds(ids))
				.Union(_daoTravelFeeCharge.GetChargeDescriptionDtoByIds(ids));
		}
		/// <summary>
		/// Loads each charge by the DTO's Id and brings its modifier record in line with the DTO.
		/// If the DTO has one, the record is created when missing and its four modifier ids are
		/// copied over. If only the entity has one, that record is deleted. If neither has one, the
		/// charge is skipped. All of these changes are saved by the single commit after the loop.
		/// </summary>
		public void UpdateModifiers(IEnumerable<ChargeDTO> charges)
		{
			foreach (var blc in charges)
			{
				var entity = GetById(blc.Id);

				if (blc.ModifierForInsuranceCharge != null)
				{
					entity.ModifierForInsuranceCharge = entity.ModifierForInsuranceCharge ?? new ChargeInsuranceModifier();
				}
				else if (entity.ModifierForInsuranceCharge != null)
				{
					// Deletes the stored record rather than clearing the reference, then skips the
					// copy step because there is nothing left to fill.
					_context.Delete(entity.ModifierForInsuranceCharge);
					continue;
				}
				else if (blc.ModifierForInsuranceCharge == null)
					continue;

				entity.ModifierForInsuranceCharge.Modifier1Id = blc.ModifierForInsuranceCharge.Modifier1Id;
				entity.ModifierForInsuranceCharge.Modifier2Id = blc.ModifierForInsuranceCharge.Modifier2Id;
				entity.ModifierForInsuranceCharge.Modifier3Id = blc.ModifierForInsuranceCharge.Modifier3Id;
				entity.ModifierForInsuranceCharge.Modifier4Id = blc.ModifierForInsuranceCharge.Modifier4Id;

				_context.Update(entity);
			}

			_context.Commit();
		}
		/// <summary>
		/// Single-entity version that does not load, update or commit anything. Here a modifier
		/// record that the DTO no longer has is detached by setting the reference to null, while
		/// the batch overload deletes the record through the context.
		/// </summary>
		public void UpdateModifiers(Charge entity, ChargeDTO charge)
		{
			if (charge.ModifierForInsuranceCharge != null)
			{
				entity.ModifierForInsuranceCharge = entity.ModifierForInsuranceCharge ?? new ChargeInsuranceModifier();
			}
			else if (entity.ModifierForInsuranceCharge != null)
			{
				entity.ModifierForInsuranceCharge = null;
				return;
			}
			else if (charge.ModifierForInsuranceCharge == null)
				return;


			entity.ModifierForInsuranceCharge.Modifier1Id = charge.ModifierForInsuranceCharge.Modifier1Id;
			entity.ModifierForInsuranceCharge.Modifier2Id = charge.ModifierForInsuranceCharge.Modifier2Id;
			entity.ModifierForInsuranceCharge.Modifier3Id = charge.ModifierForInsuranceCharge.Modifier3Id;
			entity.ModifierForInsuranceCharge.Modifier4Id = charge.ModifierForInsuranceCharge.Modifier4Id;

		}
		/// <summary>
		/// Works like the batch UpdateModifiers, but for the diagnosis record: four permitted
		/// diagnosis ids plus the permitted diagnosis rule id are copied, and everything is saved
		/// by one commit after the loop.
		/// </summary>
		public void UpdatePermittedDiagnosis(IEnumerable<ChargeDTO> charges)
		{
			foreach (var blc in charges)
			{
				var entity = GetById(blc.Id);

				if (blc.DiagnosisForInsuranceCharge != null)
				{
					entity.DiagnosisForInsuranceCharge = entity.DiagnosisForInsuranceCharge ?? new ChargeInsuranceDiagnosis();
				}
				else if (entity.DiagnosisForInsuranceCharge != null)
				{
					_context.Delete(entity.DiagnosisForInsuranceCharge);
					continue;
				}
				else if (blc.DiagnosisForInsuranceCharge == null)
					continue;

				entity.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id = blc.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id;
				entity.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id = blc.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id;
				entity.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id = blc.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id;
				entity.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id = blc.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id;
				entity.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId = blc.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId;

				_context.Update(entity);
			}

			_context.Commit();
		}
		/// <summary>
		/// Single-entity version with no commit. Unlike the single-entity UpdateModifiers, a
		/// diagnosis record that the DTO no longer has is deleted through the context, not just
		/// detached.
		/// </summary>
		public void UpdatePermittedDiagnosis(Charge entity, ChargeDTO charge)
		{
			if (charge.DiagnosisForInsuranceCharge != null)
			{
				entity.DiagnosisForInsuranceCharge = entity.DiagnosisForInsuranceCharge ?? new ChargeInsuranceDiagnosis();
			}
			else if (entity.DiagnosisForInsuranceCharge != null)
			{
				_context.Delete(entity.DiagnosisForInsuranceCharge);
				return;
			}
			else if (charge.DiagnosisForInsuranceCharge == null)
				return;

			entity.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id;
			entity.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id;
			entity.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id;
			entity.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id;
			entity.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId = charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId;
		}
		/// <summary>
		/// Deletes every pending charge of the order in two commits. The first removes the linked
		/// diagnosis and modifier records, and the second removes the charges themselves, so each
		/// charge is deleted only after its linked records. Any exception makes the method return
		/// false, but changes from a commit that already succeeded stay in place.
		/// </summary>
		public bool DeletePendingChargesByOrder(int orderId)
		{
			try
			{
				// ToList fixes the set up front, so both loops walk the same charges.
				var itemsToRemove = GetAll(false).Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Pending)
					.ToList();
				foreach (var item in itemsToRemove)
				{
					if (item.DiagnosisForInsuranceCharge != null)
					{
						_context.Delete(item.DiagnosisForInsuranceCharge);
					}
					if (item.ModifierForInsuranceCharge != null)
					{
						_context.Delete(item.ModifierForInsuranceCharge);
					}
				}

				_context.Commit();
				foreach (var item in itemsToRemove)
				{
					_context.Delete(item);
				}
				_context.Commit();
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Same two-step delete as DeletePendingChargesByOrder, applied to charges with status
		/// Abolished, which is the status WaiveOrderCharges gives to waived charges.
		/// </summary>
		public bool DeleteWaivedChargesByOrder(int orderId)
		{
			try
			{
				var itemsToRemove = GetAll(false).Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Abolished)
					.ToList();
				foreach (var item in itemsToRemove)
				{
					if (item.DiagnosisForInsuranceCharge != null)
					{
						_context.Delete(item.DiagnosisForInsuranceCharge);
					}
					if (item.ModifierForInsuranceCharge != null)
					{
						_context.Delete(item.ModifierForInsuranceCharge);
					}
				}

				_context.Commit();
				foreach (var item in itemsToRemove)
				{
					_context.Delete(item);
				}
				_context.Commit();
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// maxDate is optional and passed on as is, so each per-kind DAO decides what a null upper
		/// bound means.
		/// </summary>
		public IEnumerable<ChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate = null)
		{
			return _daoBillingRuleCharge.GetAllChargesInDateRange(minDate, maxDate).Cast<ChargeDTO>()
						.Union(_daoTestCharge.GetAllChargesInDateRange(minDate, maxDate))
						.Union(_daoOrganismCharge.GetAllChargesInDateRange(minDate, maxDate))
						.Union(_daoProcedureCharge.GetAllChargesInDateRange(minDate, maxDate))
						.Union(_daoSensitivityCharge.GetAllChargesInDateRange(minDate, maxDate))
						.Union(_daoAdditionalFeeCharge.GetAllChargesInDateRange(minDate, maxDate))
						.Union(_daoTravelFeeCharge.GetAllChargesInDateRange(minDate, maxDate));
		}

		/// <summary>
		/// Removes only pending charges whose ParentChargeId is one of the given charge ids. Child
		/// charges in any other status, and the parent charges themselves, are left alone.
		/// </summary>
		public void DeleteChargesForPatientResponsability(IEnumerable<int> chargeIds)
		{
			var charges = _context.GetRepository<Charge>().GetAll(false).Where(x => x.ParentChargeId != null && chargeIds.Contains(x.ParentChargeId.Value) && x.Status == BillingChargeStatus.Pending).ToList();

			_context.BulkDeleteMultiple(charges);
		}
		/// <summary>
		/// Routes each DTO to the DAO for its runtime type and writes the new key back into Id. A
		/// DTO of any other type is not inserted and keeps its Id. The modifier and diagnosis
		/// updates must run after this loop because they load each charge by that Id, and each of
		/// them commits.
		/// </summary>
		public void InsertCharges(List<ChargeDTO> toInsert)
		{
			foreach (var dtos in toInsert)
			{
				switch (dtos)
				{
					case AdditionalFeeChargeDTO t:
					{
						dtos.Id = _daoAdditionalFeeCharge.InsertCharge(t);
						break;
					}
					case BillingRuleChargeDTO t:
					{
						dtos.Id = _daoBillingRuleCharge.InsertCharge(t);
						break;
					}
					case OrganismChargeDTO t:
					{
						dtos.Id = _daoOrganismCharge.InsertCharge(t);
						break;
					}
					case ProcedureChargeDTO t:
					{
						dtos.Id = _daoProcedureCharge.InsertCharge(t);
						break;
					}
					case SensitivityChargeDTO t:
					{
						dtos.Id = _daoSensitivityCharge.InsertCharge(t);
						break;
					}
					case TestChargeDTO t:
					{
						dtos.Id = _daoTestCharge.InsertCharge(t);
						break;
					}
					case TravelFeeChargeDTO t:
					{
						dtos.Id = _daoTravelFeeCharge.InsertCharge(t);
						break;
					}
				}
			}

			UpdateModifiers(toInsert);
			UpdatePermittedDiagnosis(toInsert);
		}
		/// <summary>
		/// Turns every pending charge of the given orders into Abolished, the waived status, and
		/// saves them with one bulk commit. Charges in other statuses are left unchanged.
		/// </summary>
		public void WaiveOrderCharges(IEnumerable<int> orderIds)
		{
			foreach (var charge in _context.GetRepository<Charge>().GetAll(false)
				.Where(x => orderIds.Contains(x.OrderId) && x.Status == BillingChargeStatus.Pending))
			{
				charge.Status = BillingChargeStatus.Abolished;
				_context.Update(charge);
			}

			_context.BulkCommit();
		}

		/// <summary>
		/// Reverse of WaiveOrderCharges: Abolished charges of the given orders become pending
		/// again, so a waive followed by a restore returns the same set of charges to pending.
		/// </summary>
		public void RestoreWaivedOrderCharges(IEnumerable<int> orderIds)
		{
			foreach (var charge in _context.GetRepository<Charge>().GetAll(false)
						.Where(x => orderIds.Contains(x.OrderId) && x.Status == BillingChargeStatus.Abolished))
			{
				charge.Status = BillingChargeStatus.Pending;
				_context.Update(charge);
			}

			_context.BulkCommit();
		}

		/// <summary>
		/// Exported charges of the given orders go back to pending and are saved with one bulk
		/// commit. After that, the matching HL7 FT1 billable items are removed for each of those
		/// charges, using the list materialized above.
		/// </summary>
		public void CancelExportedCharges(List<int> orderIds)
		{
			var charges = _context.GetRepository<Charge>().GetAll(false)
				.Where(x => orderIds.Contains(x.OrderId) && x.Status == BillingChargeStatus.Exported).ToList();

			foreach (var charge in charges)
			{
				charge.Status = BillingChargeStatus.Pending;

				_context.Update(charge);
			}

			_context.BulkCommit();
			foreach (var charge in charges) RemoveExportedBillableItem(charge);
		}
		/// <summary>
		/// Applies each DTO's status to the stored charge with the same Id. Charges with no
		/// matching DTO are skipped, and abolished charges are never changed here. The DTO list is
		/// searched linearly for each charge and is enumerated several times, so callers should
		/// pass a materialized collection.
		/// </summary>
		public void UpdateStatus(IEnumerable<ChargeDTO> dtos)
		{
			var chargeIds = dtos.Select(x => x.Id).ToList();
			using (var enumerator = _context.GetRepository<Charge>().GetById(chargeIds).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var charge = enumerator.Current;
					ChargeDTO matchingDto = dtos.FirstOrDefault(x => x.Id == charge.Id);

					if (matchingDto == null)
					{
						continue;
					}

					if (charge.Status == BillingChargeStatus.Abolished)
					{
						continue;
					}

					// An exported charge moving back to pending also loses its exported billable
					// item. For example, Exported to Pending removes the item, while Exported to
					// Exported or Pending to Exported does not.
					if (charge.Status == BillingChargeStatus.Exported && matchingDto.Status == BillingChargeStatus.Pending)
					{
						RemoveExportedBillableItem(charge);
					}

					charge.Status = matchingDto.Status;

					_context.Update(charge);
				}
			}

			_context.BulkCommit();
		}
		/// <summary>
		/// Ids are taken in chunks through Split(1000), each chunk is queried separately, and all
		/// charges are gathered into one list before any change. Unlike the DTO overload, abolished
		/// charges are not skipped here, so every listed charge ends in the given status.
		/// </summary>
		public void UpdateStatus(IEnumerable<int> ids, BillingChargeStatus status)
		{
			foreach (Charge charge in ids.Split(1000)
						.SelectMany(chunkIds => _context.GetRepository<Charge>().GetAll(false).Where(t => chunkIds.Contains(t.Id)))
						.ToList())
			{
				if (charge.Status == BillingChargeStatus.Exported && status == BillingChargeStatus.Pending)
				{
					RemoveExportedBillableItem(charge);
				}
				charge.Status = status;
			}
			_context.BulkCommit();
		}
		/// <summary>
		/// Sets the same ordering physician on every listed charge, and one bulk commit saves them
		/// all.
		/// </summary>
		public void UpdateOrderingPhysician(IEnumerable<int> chargeIds, int physicianId)
		{
			foreach (var charge in _context.GetRepository<Charge>().GetById(chargeIds))
			{
				charge.OrderingPhysicianId = physicianId;
			}
			_context.BulkCommit();
		}

		/// <summary>
		/// Order ids with at least one pending charge, each listed once because of Distinct.
		/// </summary>
		public IQueryable<int> GetOrderWithPendingBilling()
		{
			return GetAll(true).Where(x => x.Status == BillingChargeStatus.Pending).Select(x => x.OrderId).Distinct();
		}
		/// <summary>
		/// Base set of orders that may be flagged: billing not finished, billing system output not
		/// generated, and not already marked ToRecalculate, so orders that are already flagged are
		/// not written again.
		/// </summary>
		private IQueryable<Order> GetOrderToRecalculate()
		{
			return _context.GetRepository<Order>().GetAll(false)
				.Where(x => x.BillingStatus == BillingStatus.NotFinished && x.BillingSystemStatus == BillingSystemStatus.NotGenerated && x.OrderStatusJob != OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Materializes the matching order ids first, then runs one set-based update per chunk from
		/// Split(1000) that sets only OrderStatusJob. No change tracking or commit call is involved
		/// here.
		/// </summary>
		private void UpdateOrderJobStatus(IQueryable<Order> orders, OrderRequisitionStatus status)
		{
			using (var enumerator = orders.Select(x => x.Id).ToList().Split(1000).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var chunkIds = enumerator.Current;
					_context.Update<Order>(x => chunkIds.Contains(x.Id), order => new Order { OrderStatusJob = status });
				}
			}
		}
		public void MarkOrderRecalculateByCptCode(int cptCodeId)
		{
			var orders = GetOrderToRecalculate();

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Builds an Or filter over billing types from the rule's flags, starting from the seed
		/// x.Id == 0, and joins each enabled type through Compose with Expression.Or. For example,
		/// BillToInsurance and BillToClient set give seed OR Insurance OR Client. With no flag set,
		/// only the seed filter remains.
		/// </summary>
		public void MarkOrderRecalculateByPriceRule(int priceRuleId)
		{
			var orders = GetOrderToRecalculate();
			var priceRule = _context.GetRepository<BillingPriceRule>().GetById(priceRuleId);

			Expression<Func<Order, bool>> exp = x => x.Id == 0;
			Expression<Func<Order, bool>> insurance = x => x.BillingInfoType == BillingType.Insurance;
			Expression<Func<Order, bool>> client = x => x.BillingInfoType == BillingType.Client;
			Expression<Func<Order, bool>> patient = x => x.BillingInfoType == BillingType.Patient;

			if (priceRule.BillToInsurance)
			{
				exp = insurance.Compose(exp, Expression.Or);
			}

			if (priceRule.BillToClient)
			{
				exp = client.Compose(exp, Expression.Or);
			}

			if (priceRule.BillToPatient)
			{
				exp = patient.Compose(exp, Expression.Or);
			}

			UpdateOrderJobStatus(orders.Where(exp), OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Same flag-driven billing-type filter as the price rule version, read from the modifier
		/// rule.
		/// </summary>
		public void MarkOrderRecalculateByModifierRule(int modifierRuleId)
		{
			var orders = GetOrderToRecalculate();

			var modifierRule = _context.GetRepository<BillingModifierRule>().GetById(modifierRuleId);
			Expression<Func<Order, bool>> exp = x => x.Id == 0;
			Expression<Func<Order, bool>> insurance = x => x.BillingInfoType == BillingType.Insurance;
			Expression<Func<Order, bool>> client = x => x.BillingInfoType == BillingType.Client;
			Expression<Func<Order, bool>> patient = x => x.BillingInfoType == BillingType.Patient;

			if (modifierRule.BillToInsurance)
			{
				exp = insurance.Compose(exp, Expression.Or);
			}

			if (modifierRule.BillToClient)
			{
				exp = client.Compose(exp, Expression.Or);
			}

			if (modifierRule.BillToPatient)
			{
				exp = patient.Compose(exp, Expression.Or);
			}

			UpdateOrderJobStatus(orders.Where(exp), OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Only orders billed to insurance are flagged.
		/// </summary>
		public void MarkOrderRecalculateByPermittedDiagnosisRule(int permittedDiagnosisRuleId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.BillingInfoType == BillingType.Insurance);

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}

		/// <summary>
		/// Same flag-driven billing-type filter, read from the panel billing rule.
		/// </summary>
		public void MarkOrderRecalculateByPanelBillingRule(int panelBillingRuleId)
		{
			var orders = GetOrderToRecalculate();
			var panelBillingRule = _context.GetRepository<PanelBillingRule>().GetById(panelBillingRuleId);

			Expression<Func<Order, bool>> exp = x => x.Id == 0;
			Expression<Func<Order, bool>> insurance = x => x.BillingInfoType == BillingType.Insurance;
			Expression<Func<Order, bool>> client = x => x.BillingInfoType == BillingType.Client;
			Expression<Func<Order, bool>> patient = x => x.BillingInfoType == BillingType.Patient;

			if (panelBillingRule.BillToInsurance)
			{
				exp = insurance.Compose(exp, Expression.Or);
			}

			if (panelBillingRule.BillToClient)
			{
				exp = client.Compose(exp, Expression.Or);
			}

			if (panelBillingRule.BillToPatient)
			{
				exp = patient.Compose(exp, Expression.Or);
			}

			UpdateOrderJobStatus(orders.Where(exp), OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// The loaded rule's BillTo value becomes the filter, so only orders billed to that single
		/// type are flagged.
		/// </summary>
		public void MarkOrderRecalculateByBillingRule(int billingRuleId)
		{
			var orders = GetOrderToRecalculate();
			var billingType = _context.GetRepository<BBillingRule>().GetById(billingRuleId);

			orders = orders.Where(x => x.BillingInfoType == billingType.BillTo);

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Flags only the candidate orders that contain the given test.
		/// </summary>
		public void MarkOrderRecalculateByTest(int testId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.Tests.Any(t => t.TestId == testId));

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Flags every candidate order that has at least one microbiology test.
		/// </summary>
		public void MarkOrderRecalculateByProcedure(int procedureId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.Tests.Any(t => t.Test.Type == TestType.Microbiology));

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		public void MarkOrderRecalculateByOrganism(int organismId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.Tests.Any(t => t.Test.Type == TestType.Microbiology));

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		public void MarkOrderRecalculateBySensitivity(int sensitivityId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.Tests.Any(t => t.Test.Type == TestType.Microbiology));

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		public void MarkOrderRecalculateByAntibioticGroup(object sensitivityId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.Tests.Any(t => t.Test.Type == TestType.Microbiology));

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Starts from the order-to-additional-fee link rows, applies the same three order
		/// conditions as GetOrderToRecalculate through the linked order, and projects to that
		/// order.
		/// </summary>
		public void MarkOrderRecalculateByAdditionalFee(int additionalFeeId)
		{
			var orders = _context.GetRepository<M2MBillingAditionalFeeOrder>().GetAll(true).Where(x => x.AditionalFeeId == additionalFeeId && x.Order.BillingStatus == BillingStatus.NotFinished && x.Order.BillingSystemStatus == BillingSystemStatus.NotGenerated && x.Order.OrderStatusJob != OrderRequisitionStatus.ToRecalculate).Select(x => x.Order);

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Same as the additional fee version, using the travel-fee link rows.
		/// </summary>
		public void MarkOrderRecalculateByTravelFee(int travelFeeId)
		{
			var orders = _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(true).Where(x => x.TravelFeeId == travelFeeId && x.Order.BillingStatus == BillingStatus.NotFinished && x.Order.BillingSystemStatus == BillingSystemStatus.NotGenerated && x.Order.OrderStatusJob != OrderRequisitionStatus.ToRecalculate).Select(x => x.Order);

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		public void MarkOrderRecalculateByPatient(int patientId)
		{
			var orders = GetOrderToRecalculate();

			orders = orders.Where(x => x.PatientId == patientId);

			UpdateOrderJobStatus(orders, OrderRequisitionStatus.ToRecalculate);
		}
		/// <summary>
		/// Returns one order id for each matching billing-rule charge, so an order with several
		/// such charges appears more than once.
		/// </summary>
		public IQueryable<int> FilterOrderByBillingRule(HashSet<int> orderIds, int billingRuleId)
		{
			var query = _daoBillingRuleCharge.GetAll(true).Where(x => orderIds.Contains(x.OrderId) && x.BillingRuleId == billingRuleId);

			return query.Select(x => x.OrderId);
		}
		/// <summary>
		/// Deletes the HL7 FT1 billable items of the same order that point to the charge's item.
		/// Only additional fee, organism, procedure and test charges have a case, so nothing is
		/// removed for any other kind.
		/// </summary>
		private void RemoveExportedBillableItem(Charge charge)
		{
			switch (charge)
			{
				case AdditionalFeeCharge t:
					_context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId && x.AdditionalFeeId == (t.AdditionalFeeId));
					break;
				case OrganismCharge t:
					_context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId && x.OrganismId == (t.OrganismId));
					break;
				case ProcedureCharge t:
					_context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId && x.ProcedureId == (t.ProcedureId));
					break;
				case TestCharge t:
					_context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId && x.TestId == (t.TestId));
					break;
			}
		}
		/// <summary>
		/// Splits the ids into chunks with Split(1000), runs and materializes one projection query
		/// per chunk, and flattens the results. NPIs come from the linked ordering physician and
		/// rendering provider, and POS comes from the charge's CPT code.
		/// </summary>
		public List<ChargeEdiDTO> GetChargeEdiDtoByByChargeIds(IEnumerable<int> chargeIds)
		{
			return chargeIds.Split(1000).SelectMany(chunkIds =>
			{

				var repo = GetAll(false);
				var query = repo.Where(x => chunkIds.Contains(x.Id));

				return query.Select(c => new ChargeEdiDTO
				{
					ChargeId = c.Id,
					OrderingPhysicianId = c.OrderingPhysicianId,
					RenderingProviderId = c.RenderingProviderId,
					OrderingPhysicianNPI = c.OrderingPhysician.NPI,
					RenderingProviderNPI = c.RenderingProvider.NPI,
					CptCodesPos = c.CptCode.Pos,
				}).ToList();
			}).ToList();
		}

		/// <summary>
		/// Passes the order ids as a structured parameter of the database type dbo.IntegerList,
		/// which has one int column named n and gets one row per id, including duplicates.
		/// </summary>
		public void CreateChargesBySp(List<int> orderIds)
		{
			var dOrderIds = new DataTable();
			var procParam = new SqlParameter("@orderIds", SqlDbType.Structured)
			{
				TypeName = "dbo.IntegerList"
			};
			dOrderIds.Columns.Add("n", typeof(int));
			orderIds.ForEach(o => dOrderIds.Rows.Add(o));
			procParam.Value = dOrderIds;
			// Database.SqlQuery does not run until it is enumerated, so FirstOrDefault is what
			// actually executes the procedure. Its result is discarded.
			_context.Database.SqlQuery<object>(SpCalculateCharges, procParam).FirstOrDefault();
		}
		/// <summary>
		/// Materializes the order ids once and joins the rejection-report charges of six kinds.
		/// Billing-rule charges are not part of this union, and only the test query also receives
		/// billingExportMode.
		/// </summary>
		public IEnumerable<ChargeDTO> GetChargesToDftRejectionReport(IEnumerable<int> orderIdsParam, HL7ExportType exportMode, HL7BillingTestExportMode billingExportMode)
		{
			var orderIds = orderIdsParam.ToList();
			return _daoTravelFeeCharge.GetTravelFeeChargesToDftRejectionReport(orderIds, exportMode)
						.Union(_daoTestCharge.GetTestChargesToDftRejectionReport(orderIds, exportMode, billingExportMode))
						.Union(_daoOrganismCharge.GetOrganismChargesToDftRejectionReport(orderIds, exportMode))
						.Union(_daoProcedureCharge.GetProcedureChargesToDftRejectionReport(orderIds, exportMode))
						.Union(_daoSensitivityCharge.GetSensitivitiesChargesToDftRejectionReport(orderIds, exportMode))
						.Union(_daoAdditionalFeeCharge.GetAdditionalFeeChargesToDftRejectionReport(orderIds, exportMode));
		}
	}
}
