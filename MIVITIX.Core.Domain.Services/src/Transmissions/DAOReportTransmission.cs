/*
 * Builds the data a report transmission needs: the report type, an output format derived from
 * where the report is sent, and either requisition ids or the order tests to print. The
 * transmission's item collection decides the path: requisition items yield ids, and every other
 * kind goes through a type switch to one filtering overload. The overloads narrow the tests by
 * pending status, explicit selection, test category and the patient client's confidential tests.
 * Test ancestry comes from GetTestTreeIds, which several filters use so that a selected or
 * confidential parent also covers its child tests.
 */
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Transmissions
{
	public class DAOReportTransmission : DAO<Transmission>, IDAOReportTransmission
	{
		#region Constructor

		/// <summary>
		/// Builds its own data context from a connection string and SQL settings.
		/// </summary>
		public DAOReportTransmission(string connectionString, SqlConfiguration configuration) :
			base(connectionString, configuration)
		{
		}

		/// <summary>
		/// Shares an existing unit of work, so reads take part in the caller's context.
		/// </summary>
		public DAOReportTransmission(EfUnitOfWork context) : base(context)
		{
		}

		#endregion  Constructor

		/// <summary>
		/// The transmission must be a ReportTransmission, or the cast below throws
		/// InvalidCastException. Both results are copied with ToList, so the lazy filters run here
		/// while the entities are still reachable.
		/// </summary>
		public ReportTransmissionDTO GetReportDataForTransmission(int transmissionID)
		{
			var item = GetById(transmissionID);

			// A linked destination takes precedence over the target's own type and value. Its
			// email is used for email addresses and its fax number for any other type.
			var destination = item.Target.Destination;
			DestinationType destinationType = destination?.Type ?? item.Target.DestinationType;
			var destinationValue = destination == null ? item.Target.DestinationValue : destinationType == DestinationType.EmailAddress ? destination.Email : destination.Fax;
			string destinationTypeString = destination?.Type.ToString() ?? item.Target.DestinationType.ToString();

			ReportFormat format;
			// The parse matches the destination type's name against ReportFormat names, so each
			// destination type needs a format with the same name.
			if (!Enum.TryParse(destinationTypeString, out format))
			{
				throw new Exception($"Invalid report format {destination?.Type}.");
			}

			// The suffix check is case-sensitive and runs after parsing, so it overrides any
			// parsed format.
			if (destinationValue.EndsWith("rcfax.com"))
			{
				// We want to override the destiny type as Fax because is the format that RCFax supports.
				format = ReportFormat.Fax;
			}

			var reportTrasmission = (ReportTransmission)item;
			var reportTypeString = reportTrasmission.ReportType.ToString();

			var attention = reportTrasmission.Items.Attention;
			var attentionComment = reportTrasmission.Items.AttentionComment;

			// Requisition items fill only Ids, and all other item kinds fill only Results.
			if (reportTrasmission.Items is RequisitionTransmissionItems requisitionTransmissionItems)
			{
				return new ReportTransmissionDTO
				{
					Ids = GetRequisitions(requisitionTransmissionItems).ToList(),
					ReportType = reportTrasmission.ReportType,
					CustomReportId = reportTrasmission.CustomReportId,
					ReportFormat = format,
					AttentionTo = attention,
					AttentionToComment = attentionComment
				};
			}

			return new ReportTransmissionDTO
			{
				Results = GetOrderTests(reportTrasmission.Items).ToList(),
				ReportType = reportTrasmission.ReportType,
				CustomReportId = reportTrasmission.CustomReportId,
				ReportFormat = format,
				AttentionTo = attention,
				AttentionToComment = attentionComment
			};
		}

		private IEnumerable<int> GetRequisitions(RequisitionTransmissionItems items)
		{
			return items.Requisitions.Select(x => x.Id);
		}

		/// <summary>
		/// The first matching case wins, so a type must be listed before any type it derives from.
		/// An item kind with no case yields an empty sequence.
		/// </summary>
		private IEnumerable<M2MOrderTest> GetOrderTests(TransmissionItems items)
		{
			var selectedTests = Enumerable.Empty<M2MOrderTest>();
			switch (items)
			{
				case LaboratoryOrderTransmissionItems laboratoryOrderTransmissionItems:
					selectedTests = GetTestsFromTransmissionItems(laboratoryOrderTransmissionItems);
					break;

				case LaboratoryResultTransmissionItems laboratoryResultTransmissionItems:
					selectedTests = GetTestsFromTransmissionItems(laboratoryResultTransmissionItems);
					break;

				case OrderTestTransmissionItems orderTestTransmissionItems:
					selectedTests = GetTestsFromTransmissionItems(orderTestTransmissionItems);
					break;

				case OrderWithResultTransmissionItems orderWithResultTransmissionItems:
					selectedTests = GetTestsFromTransmissionItems(orderWithResultTransmissionItems);
					break;

				case OrderTransmissionItems orderTransmissionItems:
					selectedTests = GetTestsFromTransmissionItems(orderTransmissionItems);
					break;

				case AdditionalCopyTransmissionItems additionalCopyTransmissionItems:
					selectedTests = GetTestsFromTransmissionItems(additionalCopyTransmissionItems);
					break;
			}

			return selectedTests;
		}

		private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(AdditionalCopyTransmissionItems additionalCopyTransmissionItems)
		{
			// Only order-based additional copies carry tests. For anything else this returns an
			// empty list.
			if (additionalCopyTransmissionItems?.Copy is not OrderAdditionalCopy orderAdditionalCopy)
			{
				return Enumerable.Empty<M2MOrderTest>();
			}

			// The selected ids are matched against the order's own tests, so only tests present on
			// that order are returned.
			var selectedTestIds = orderAdditionalCopy.Tests.Where(t => t.IsSelected).Select(t => t.TestId);
			return orderAdditionalCopy.Order.Tests.Where(x => selectedTestIds.Contains(x.TestId)).ToList();
		}

		private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderTransmissionItems items)
		{
			var orderTests = items.Orders.SelectMany(x => x.Tests);

			if (items.Tests != null && items.Tests.Count > 0 && !items.UseTestsSelectedJustForFilteringOrders)
			{
				// The first filter keeps tests whose own id or an ancestor id was selected. The
				// next filter then keeps only tests whose own id was selected.
				orderTests = orderTests.Where(t => items.Tests.Any(m => GetTestTreeIds(t).Any(i => m.Id == i)));

				orderTests = orderTests.Where(t => items.Tests.Any(m => m.Id == t.TestId));
			}

			// With no orders, the result is an empty list, whatever the filters above built.
			if (items.Orders == null || items.Orders.Count == 0)
			{
				return new List<M2MOrderTest>();
			}

			// Confidential tests come only from the first order's patient client, so every order
			// is treated as belonging to that client.
			var confidentialTests = items.Orders.FirstOrDefault()?.PatientClient?.ConfidentialTests;
			if (confidentialTests != null && confidentialTests.Any())
			{
				orderTests = ExcludeConfidentialTests(orderTests, items.Tests, confidentialTests);
			}

			return orderTests;
		}

		private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderWithResultTransmissionItems items)
		{
			var orderTests = items.Orders.SelectMany(x => x.Tests);
			// With no tests, the method returns early and skips the remaining filters.
			if (!orderTests.Any())
			{
				return Enumerable.Empty<M2MOrderTest>();
			}

			if (items.Tests != null && items.Tests.Count > 0 && !items.UseTestsSelectedJustForFilteringOrders)
			{
				orderTests = orderTests.Where(t => items.Tests.Any(m => GetTestTreeIds(t).Any(i => m.Id == i)));

				orderTests = orderTests.Where(t => items.Tests.Any(m => m.Id == t.TestId));
			}

			// A test is kept if pending results are requested or it is validated, released or
			// preliminarily released. Drug-and-substance and antibiotic-result tests are always
			// dropped here.
			orderTests = orderTests.Where(t => (items.IsIncludePendingResults.HasValue && items.IsIncludePendingResults.Value || t.Order.Status == OrderStatus.Validated || t.Released || t.PreliminaryReleased)
			&& t.Test.Type != TestType.DrugAndSubstance && t.Test.Type != TestType.TestResultAntibiotic);

			var confidentialTests = items.Orders.FirstOrDefault()?.PatientClient?.ConfidentialTests;
			if (confidentialTests != null && confidentialTests.Any())
			{
				orderTests = ExcludeConfidentialTests(orderTests, items.Tests, confidentialTests);
			}

			return orderTests;
		}

		private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderTestTransmissionItems items)
		{
			// When IncludePendingResults is null or true, every test is returned unfiltered.
			var tests = items.Tests.AsQueryable();

			if (items.IncludePendingResults.HasValue)
			{
				if (!items.IncludePendingResults.Value)
				{
					tests = tests.Where(t => t.Order.Status == OrderStatus.Validated || t.Released || t.PreliminaryReleased);
				}
			}

			return tests;
		}

		private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(LaboratoryOrderTransmissionItems items)
		{
			var orderTests = items.Orders.SelectMany(x => x.Tests);

			if (items.IncludePendingResults.HasValue)
			{
				if (!items.IncludePendingResults.Value)
				{
					orderTests = orderTests.Where(t => t.Order.Status == OrderStatus.Validated || t.Released || t.PreliminaryReleased);
				}
			}

			// The category filter applies only when at least one flag is explicitly false. Inside
			// it, a category survives only if its flag is explicitly true. For example, with
			// IncludeStandardTests false and the others null, organism tests are dropped too.
			// Ref-lab groups and panel-set orders are always kept.
			if (items.IncludeStandardTests.HasValue && !items.IncludeStandardTests.Value ||
				items.IncludeMicrobiologyTests.HasValue && !items.IncludeMicrobiologyTests.Value ||
				items.IncludeToxicologyTests.HasValue && !items.IncludeToxicologyTests.Value ||
				items.IncludePathologyTests.HasValue && !items.IncludePathologyTests.Value)
			{
				orderTests = orderTests.Where(t =>
					((t.Test.Type == TestType.Profile || t.Test.Type == TestType.Test) && items.IncludeStandardTests.HasValue && items.IncludeStandardTests.Value) ||
					(t.Test.Type == TestType.Organism && items.IncludeMicrobiologyTests.HasValue && items.IncludeMicrobiologyTests.Value) ||
					(t.Test.Type == TestType.DrugAndSubstance && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
					(t.Test.Type == TestType.TestResultAntibiotic && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
					(t.Test.Type == TestType.MethodologyResult && items.IncludePathologyTests.HasValue && items.IncludePathologyTests.Value) ||
					t.Test.Type == TestType.RefLabGroup || t.Test.Type == TestType.PanelSetOrder);
			}

			return orderTests;
		}

		private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(LaboratoryResultTransmissionItems items)
		{
			var orderTests = items.Orders.SelectMany(x => x.Tests);

			if (items.IncludePendingResults.HasValue)
			{
				if (!items.IncludePendingResults.Value)
				{
					orderTests = orderTests.Where(t => t.Order.Status == OrderStatus.Validated || t.Released || t.PreliminaryReleased);
				}
			}

			// Unlike the order overloads, this filter matches only a test's own id, not its
			// ancestors.
			if (items.Tests != null && items.Tests.Any() && !items.UseTestsSelectedJustForFilteringOrders)
			{
				orderTests = orderTests.Where(x => items.Tests.Select(t => t.Id).Contains<int>(x.TestId));
			}

			if (items.IncludeStandardTests.HasValue && !items.IncludeStandardTests.Value ||
				items.IncludeMicrobiologyTests.HasValue && !items.IncludeMicrobiologyTests.Value ||
				items.IncludeToxicologyTests.HasValue && !items.IncludeToxicologyTests.Value ||
				items.IncludePathologyTests.HasValue && !items.IncludePathologyTests.Value)
			{
				// This uses the same category rule as the laboratory order overload: a null flag
				// excludes its category once any flag is false.
				orderTests = orderTests.Where(t =>
					((t.Test.Type == TestType.Profile || t.Test.Type == TestType.Test) && items.IncludeStandardTests.HasValue && items.IncludeStandardTests.Value) ||
					(t.Test.Type == TestType.Organism && items.IncludeMicrobiologyTests.HasValue && items.IncludeMicrobiologyTests.Value) ||
					(t.Test.Type == TestType.DrugAndSubstance && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
					(t.Test.Type == TestType.TestResultAntibiotic && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
					(t.Test.Type == TestType.MethodologyResult && items.IncludePathologyTests.HasValue && items.IncludePathologyTests.Value) ||
					t.Test.Type == TestType.RefLabGroup || t.Test.Type == TestType.PanelSetOrder);
			}

			var confidentialTests = items.Orders.FirstOrDefault()?.PatientClient?.ConfidentialTests;
			if (confidentialTests != null && confidentialTests.Any())
			{
				orderTests = ExcludeConfidentialTests(orderTests, items.Tests, confidentialTests);
			}

			return orderTests;
		}

		/// <summary>
		/// A test is kept if it or an ancestor was explicitly selected, or if none of its tree ids
		/// is confidential. For example, test 12 with parent 5 and confidential test 5 is dropped
		/// unless 12 or 5 was selected. A null selection counts as empty.
		/// </summary>
		private IEnumerable<M2MOrderTest> ExcludeConfidentialTests(IEnumerable<M2MOrderTest> tests, IEnumerable<Test> itemTests, IEnumerable<Test> confidentialTests)
		{
			itemTests ??= Enumerable.Empty<Test>();
			tests = tests.Where(t => itemTests.Any(m => GetTestTreeIds(t).Any(i => m.Id == i)) || confidentialTests.All(m => GetTestTreeIds(t).All(i => m.Id != i)));

			return tests;
		}

		/// <summary>
		/// Yields the test's own id, then the parent id at each level. For example, test 30 with
		/// parent 20, where the order holds test 20 with parent 10, yields 30, 20, 10. A null
		/// argument yields nothing.
		/// </summary>
		public IEnumerable<int> GetTestTreeIds(M2MOrderTest m2MOrderTest)
		{
			if (m2MOrderTest == null)
			{
				yield break;
			}

			yield return m2MOrderTest.TestId;

			var instance = m2MOrderTest;

			while (instance != null && instance.ParentTestId != null)
			{
				yield return instance.ParentTestId.Value;

				// The walk continues through the parent's entry in the same order. If the parent
				// is not in that order, the parent id has already been yielded and the loop ends.
				instance = instance.Order.Tests.FirstOrDefault(t => t.TestId == instance.ParentTest.Id);
			}
		}
	}
}
