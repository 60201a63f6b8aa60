/*
 * Builds the toxicology report rows from a set of orders. The constructor gathers confidential
 * tests for each distinct patient client and builds the toxicology regions from them. It then adds
 * one row with region results for each order the regions cover, followed by a plainer row, with
 * the cancellation reason, for each remaining order. ToList hands back the combined list.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class ToxicologyResultManager : ResultManagerBase
	{
		/// <summary>
		/// Holds the rows for orders covered by regions first, then the rows for all other orders.
		/// </summary>
		private readonly List<LaboratoryResultViewModel> _items = new();
		public ToxicologyResultManager(IList<Order> items, IUnitOfWork context, ReportParams reportParams)
		{
			var patientIds = items
				.Select(x => x.PatientClientId)
				.Distinct();

			// Materialized once because it feeds the regions and is filtered again for every
			// order's HaveConfidentialTests flag.
			var confidentialsByClient = GetTestConfidentialsByClient(patientIds).ToList();

			var toxicologyRegions = new ToxicologyRegions(confidentialsByClient);
			// Build must run before OrderIds and the Get methods are read below, since they depend
			// on it.
			toxicologyRegions.Build(items, context, reportParams);

			var employeeManager = new OrderInfoEmployeeManager(items, context);
			var commentManager = new OrderInfoCommentManager(items);
			//reports with regions
			_items.AddRange(items
				.Where(x => toxicologyRegions.OrderIds.Contains(x.Id))
				.Select(x => new LaboratoryResultViewModel()
				{
					Client = ClientInfoManager.Get(x),
					Patient = PatientInfoManager.Get(x),
					Order = OrderInfoManager.Get(x),
					ReportType = ReportType.AllResult,
					LabDirector = employeeManager.Get(x.Id).LabDirector,
					LaboratoryTechnologistName = employeeManager.Get(x.Id).LaboratoryTechnologistName,
					ToxicologyNormalResult = toxicologyRegions.GetNormal(x.Id),
					SpecimenValidity = toxicologyRegions.GetSpecimenValidity(x.Id),
					ImmunoassayScreen = toxicologyRegions.GetImmunoassayScreen(x.Id),
					ExpectedPositiveResult = toxicologyRegions.GetExpectedPositive(x.Id),
					UnexpectedPositiveResult = toxicologyRegions.GetUnexpectedPositive(x.Id),
					UnexpectedNegativeResult = toxicologyRegions.GetUnexpectedNegative(x.Id),
					PreviousPositiveResult = toxicologyRegions.GetPreviousResult(x.Id),
					AdditionalCopies = commentManager.Get(x.Id).AdditionalCopies,
					ReportComent = commentManager.Get(x.Id).ReportComent,
					HaveConfidentialTests = confidentialsByClient
							.Where(c => c.ClientId == x.PatientClientId)
							.SelectMany(c => c.Tests)
							.Any(),
					InfoComment = Aoe.ReportStrings.CommentConfidentialTests,
				}));

			// Taken after the region rows are added, so the next query keeps only orders without a
			// region row and no order gets both kinds.
			var ids = _items.Select(x => x.Order.Id).ToArray();

			//cancelled and reports without regions
			var noResults = items.Where(x => !ids.Contains(x.Id));

			_items.AddRange(noResults
				.Select(x => new LaboratoryResultViewModel()
				{
					Client = ClientInfoManager.Get(x),
					Patient = PatientInfoManager.Get(x),
					Order = OrderInfoManager.Get(x),
					LabDirector = employeeManager.Get(x.Id).LabDirector,
					LaboratoryTechnologistName = employeeManager.Get(x.Id).LaboratoryTechnologistName,
					AdditionalCopies = commentManager.Get(x.Id).AdditionalCopies,
					ReportComent = commentManager.Get(x.Id).ReportComent,
					CancellationReason = commentManager.Get(x.Id).CancellationReason,
				}));
		}
		/// <summary>
		/// Returns the internal list itself, so changes made by the caller alter this manager's
		/// rows.
		/// </summary>
		public IList ToList()
		{
			return _items;
		}
	}
}
