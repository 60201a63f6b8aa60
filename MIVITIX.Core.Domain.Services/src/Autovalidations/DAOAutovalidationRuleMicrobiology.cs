/*
 * Reads and updates microbiology autovalidation rules and finds orders whose microbiology tests
 * are waiting for autovalidation. Rule queries narrow the base DAO's entities to
 * TestType.Microbiology and pass them through the static Projection to build DTOs. Order queries
 * filter orders by date or id and by test status, then ProjectionResults turns each order into a
 * DTO carrying its microbiology tests and runs. UpdateMicrobiology copies four flags onto the
 * stored rule and then syncs three id collections. Each of those syncs loads the rule and commits
 * separately before the final update and commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
	/// <summary>
	/// Data access for AutovalidationRuleMicrobiology entities, built on the generic DAO, which
	/// supplies GetAll, GetActives, GetById and the shared _context unit of work.
	/// </summary>
	public class DAOAutovalidationRuleMicrobiology : DAO<AutovalidationRuleMicrobiology>, IDAOAutovalidationRuleMicrobiology
	{
		public DAOAutovalidationRuleMicrobiology(string connectionString, SqlConfiguration configuration)
			: base(connectionString, configuration)
		{
		}

		public DAOAutovalidationRuleMicrobiology(EfUnitOfWork context) : base(context)
		{

		}

		public IQueryable<AutovalidationRuleMicrobiologyDTO> GetAllAutovalidationRuleMicrobiology()
		{
			return Projection(GetAll().Where(x => x.Type == TestType.Microbiology));
		}

		public IQueryable<AutovalidationRuleMicrobiologyDTO> GetActivesAutovalidationRuleMicrobiology()
		{
			return Projection(GetActives().Where(x => x.Type == TestType.Microbiology));
		}

		/// <summary>
		/// Returns orders dated on or after checkAfterDate that have at least one microbiology test
		/// either in ValidationPending with at least one run, or in RequiresMicrobiologistReview.
		/// It covers both of the next two queries, and the filter applies to orders, so an order
		/// that qualifies both ways appears once.
		/// </summary>
		public IEnumerable<OrderAutovalidationMicrobiologyDTO> GetAllOrderWithPendingAutovalidation(DateTime checkAfterDate)
		{

			return ProjectionResults(_context.GetRepository<Order>()
				.GetAll()  .Where(o => o.OrderDate >= checkAfterDate)
					.Where(o => o.Tests.Any(t => t.Test.Type == TestType.Microbiology && ((t.Status == TestStatus.ValidationPending && t.Runs.Any()) || t.Status == TestStatus.RequiresMicrobiologistReview)))
				);
		}

		/// <summary>
		/// Keeps only the ValidationPending branch; a pending test with no runs yet does not
		/// qualify its order.
		/// </summary>
		public IEnumerable<OrderAutovalidationMicrobiologyDTO> GetOrderWithPendingAutovalidationUpdate(DateTime checkAfterDate)
		{
			return ProjectionResults(_context.GetRepository<Order>()
				.GetAll()
				.Where(o => o.OrderDate >= checkAfterDate)
					.Where(o => o.Tests.Any(t => t.Test.Type == TestType.Microbiology && t.Status == TestStatus.ValidationPending && t.Runs.Any()))
			);
		}

		/// <summary>
		/// Keeps only the RequiresMicrobiologistReview branch, which has no run requirement.
		/// </summary>
		public IEnumerable<OrderAutovalidationMicrobiologyDTO> GetOrderWithPendingAutovalidationReviewRelease(DateTime checkAfterDate)
		{
			return ProjectionResults(_context.GetRepository<Order>()
				.GetAll()
				.Where(o => o.OrderDate >= checkAfterDate)
					.Where(o => o.Tests.Any(t => t.Test.Type == TestType.Microbiology && t.Status == TestStatus.RequiresMicrobiologistReview))
			);
		}

		/// <summary>
		/// Uses the same test condition as the date-based query but picks one order by id. It
		/// returns null when the order does not exist or has no qualifying microbiology test.
		/// </summary>
		public OrderAutovalidationMicrobiologyDTO GetOrderWithPendingAutovalidation(int orderId)
		{
			return ProjectionResults(_context.GetRepository<Order>()
				.GetAll()
				.Where(x => x.Id == orderId)
					.Where(o => o.Tests.Any(t => t.Test.Type == TestType.Microbiology && ((t.Status == TestStatus.ValidationPending && t.Runs.Any()) || (t.Status == TestStatus.RequiresMicrobiologistReview))))
			).FirstOrDefault();
		}

		/// <summary>
		/// Maps rule entities into DTOs inside the query, so EF translates the mapping to SQL.
		/// Related entities become id lists. Clinical ranges appear twice, as ids and as full
		/// ClinicalRangeAlphaMicroDTO rows. StatusFormatted is "ACTIVE" or "INACTIVE" depending on
		/// Active.
		/// </summary>
		public static IQueryable<AutovalidationRuleMicrobiologyDTO> Projection(IQueryable<AutovalidationRuleMicrobiology> query)
		{
			return query.Select(x =>
			new AutovalidationRuleMicrobiologyDTO
			{
				Id = x.Id,
				Code = x.Code,
				Name = x.Name,
				Type = x.Type,
				ResultType = x.ResultType,
				AutovalidationAction = x.Action,
				Tests = x.Tests.Select(t => t.Id).ToList(),
				Clients = x.Clients.Select(t => t.Id).ToList(),
				Patients = x.Patients.Select(t => t.Id).ToList(),
				Physicians = x.Physicians.Select(t => t.Id).ToList(),
				IgnoreDeltaCheck = x.IgnoreDeltaCheck,
				PreliminaryResult = x.PreliminaryResult,
				FinalResult = x.FinalResult,
				HasSensitivity = x.HasSensitivity,
				Organisms = x.Organisms.Select(o => o.Id).ToList(),
				CultureQuantities = x.CultureQuantities.Select(c => c.Id).ToList(),
				ClinicalRanges = x.ClinicalRanges.Select(c => c.Id).ToList(),
				ClinicalRangesData = x.ClinicalRanges.Select(c => new ClinicalRangeAlphaMicroDTO
				{
					Id = c.Id,
					TestId = c.TestId,
					EffectiveDate = c.EffectiveDate,
					Result = c.Result,
					Flag = c.Flag,
					ReferenceRange = c.ReferenceRange,
					ReportComment = c.ReportComment,
					Active = c.Active
				}).ToList(),
				Comments = x.Comments,
				StatusFormatted = (x.Active ? "ACTIVE" : "INACTIVE"),
				Active = x.Active
			});
		}

		/// <summary>
		/// Each order carries microbiology tests matching a wider status set than the order
		/// filters: ResultsIn tests are included too. As a result, an order selected for one
		/// pending test also brings along its sibling tests whose results are in.
		/// </summary>
		public IQueryable<OrderAutovalidationMicrobiologyDTO> ProjectionResults(IQueryable<Order> query)
		{
			return query.Select(x =>
				new OrderAutovalidationMicrobiologyDTO
				{
					Id = x.Id,
					Client = x.PatientClientId,
					Patient = x.PatientId,
					Physicians = x.Physicians.Select(p => p.Id).ToList(),
					MicrobiologyTests = x.Tests.Where(t => t.Test.Type == TestType.Microbiology && ((t.Status == TestStatus.ValidationPending && t.Runs.Any()) || t.Status == TestStatus.RequiresMicrobiologistReview || t.Status == TestStatus.ResultsIn)).Select(t => new ResultAutovalidationMicrobiologyDTO
					{
						Id = t.Id,
						Order = t.OrderId,
						Test = t.TestId,
						OrderCollectionDate = x.CollectionDate != null ? x.CollectionDate.Value : x.OrderDate,
						Type = t.Test.Type,
						ResultType = t.Test.ResultType,
						Status = t.Status,
						Organisms = t.MicrobiologyFinalResult.Organisms.Select(o => o.OrganismId).ToList(),
						CultureQuantities = t.MicrobiologyFinalResult.Organisms.Where(o => o.CultureQuantityId.HasValue).Select(o => o.CultureQuantityId.Value).ToList(),
						SlowGrowth = (t.MicrobiologyFinalResult != null && t.MicrobiologyFinalResult.SlowGrowth),
						HasPreliminaryResultFindings = t.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Any(),
						MarkedForRerun = t.MarkedForRerun,
						MicrobiologyRuns = t.Runs.Select(r => new TestRunAutovalidationMicrobiologyDTO
						{
							Id = r.Id,
							ParentId = r.ParentId,
							RunNumber = r.RunNumber,
							Symbol = r.Symbol,
							Result = r.Result,
							IsTheOne = r.IsTheOne,
							Flag = r.Flag,
							ResultEnteredDate = r.ResultEnteredDate
						}).ToList()
					}).ToList()
				});
		}

		/// <summary>
		/// Only these four flags and three collections are written from the DTO. Code, name,
		/// action, tests, clients, patients, physicians and comments are left as stored.
		/// </summary>
		public void UpdateMicrobiology(AutovalidationRuleMicrobiologyDTO dto)
		{
			var item = GetById(dto.Id);
			item.IgnoreDeltaCheck = dto.IgnoreDeltaCheck;
			item.PreliminaryResult = dto.PreliminaryResult;
			item.FinalResult = dto.FinalResult;
			item.HasSensitivity = dto.HasSensitivity;

			// Each sync call reloads the rule by id and commits on its own, so the collections are
			// saved before the flag changes below.
			UpdateOrganisms(dto.Id, dto.Organisms);
			UpdateCultureQuantities(dto.Id, dto.CultureQuantities);
			UpdateClinicalRanges(dto.Id, dto.ClinicalRanges);

			_context.Update<AutovalidationRuleMicrobiology>(item);
			_context.Commit();
		}


		/// <summary>
		/// Makes the rule's clinical ranges match the given ids by computing the difference. For
		/// example, stored {1,2,3} and selected {2,4} give add {4} and remove {1,3}, and 2 is left
		/// alone. Except also drops duplicate ids from the selection. A null argument throws at
		/// ToList.
		/// </summary>
		public void UpdateClinicalRanges(int id, IEnumerable<int> clinicalRangeIds)
		{
			List<int> selectedItemIdsList = clinicalRangeIds.ToList();

			var item = GetById(id);

			var existingItemIdsInDatabase = item.ClinicalRanges.Select(x => x.Id).ToList();

			var itemsIdsToAdd = selectedItemIdsList.Except(existingItemIdsInDatabase).ToList();
			var itemsIdsToRemove = existingItemIdsInDatabase.Except(selectedItemIdsList).ToList();
			// The ranges to add are fetched in a single repository call for all missing ids.
			foreach (var clinicalRange in _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges.ClinicalRangeAlphaMicro>().GetById(itemsIdsToAdd).ToList())
			{
				item.ClinicalRanges.Add(clinicalRange);
			}
			foreach (var itemId in itemsIdsToRemove)
			{
				// The id came from this same collection, so Single locates the tracked entity to
				// detach.
				item.ClinicalRanges.Remove(item.ClinicalRanges.Single(x => x.Id == itemId));
			}

			_context.Update(item);
			_context.Commit();
		}

		/// <summary>
		/// Same add/remove difference sync as UpdateClinicalRanges, applied to the rule's
		/// organisms.
		/// </summary>
		public void UpdateOrganisms(int id, IEnumerable<int> organismIds)
		{
			List<int> selectedItemIdsList = organismIds.ToList();

			var item = GetById(id);

			var existingItemIdsInDatabase = item.Organisms.Select(x => x.Id).ToList();

			var itemsIdsToAdd = selectedItemIdsList.Except(existingItemIdsInDatabase).ToList();
			var itemsIdsToRemove = existingItemIdsInDatabase.Except(selectedItemIdsList).ToList();
			foreach (var organism in _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms.Organism>().GetById(itemsIdsToAdd).ToList())
			{
				item.Organisms.Add(organism);
			}
			foreach (var itemId in itemsIdsToRemove)
			{
				item.Organisms.Remove(item.Organisms.Single(x => x.Id == itemId));
			}

			_context.Update(item);
			_context.Commit();
		}

		/// <summary>
		/// Same add/remove difference sync as UpdateClinicalRanges, applied to the rule's culture
		/// quantities.
		/// </summary>
		public void UpdateCultureQuantities(int id, IEnumerable<int> cultureQuantityIds)
		{
			List<int> selectedItemIdsList = cultureQuantityIds.ToList();

			var item = GetById(id);

			var existingItemIdsInDatabase = item.CultureQuantities.Select(x => x.Id).ToList();

			var itemsIdsToAdd = selectedItemIdsList.Except(existingItemIdsInDatabase).ToList();
			var itemsIdsToRemove = existingItemIdsInDatabase.Except(selectedItemIdsList).ToList();

			foreach (var test in _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CultureQuantity>().GetById(itemsIdsToAdd).ToList())
			{
				item.CultureQuantities.Add(test);
			}
			foreach (var itemId in itemsIdsToRemove)
			{
				item.CultureQuantities.Remove(item.CultureQuantities.Single(x => x.Id == itemId));
			}

			_context.Update(item);
			_context.Commit();
		}
	}
}
