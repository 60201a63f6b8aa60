/*
 * Builds one result row from an order-test link in its constructor, reading the test, its group,
 * the parent test and the order, so those navigation properties must be loaded first. Missing or
 * "N/A" unit and range become empty.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
    public class StandardResultViewModel: BaseResultViewModel
    {
		#region Constants

		/// <summary>
		/// Compared exactly and case-sensitively against the unit and the reference range.
		/// </summary>
		private const string NaCptCode = "N/A";

		#endregion

		public int OrderId { get; set; }
		public bool IsPanel { get; set; }
		public string GroupTestName { get; set; }
		public int GroupTestOrder { get; set; }
		public string ParentTestName { get; set; }
		public int TestSort { get; set; }
		public string Result { get; set; }
		public string Flag { get; set; }
		public bool Released { get; set; }
		public bool Canceled { get; set; }
		public string MeasuringUnit { get; set; }
		public string ReferenceRange { get; set; }

		public StandardResultViewModel(M2MOrderTest ot)
		{
			Id = ot.Id;
			OrderId = ot.OrderId;
		    IsPanel = ot.Test.Type == TestType.Profile || ot.Test.Type == TestType.Panel;
		    GroupTestName = ot.Test.TestGroupName();
		    // A test with no group sorts as ordinal 99.
		    GroupTestOrder = ot.Test.TestGroup?.OrdinalNumber ?? 99;
		    // A profile or panel uses its own short name as parent; otherwise ParentTest must be
		    // non-null.
		    ParentTestName = IsPanel ? ot.Test.ShortName : ot.ParentTest.Name;
		    TestName = ot.Test.ShortName;
		    // Id is reassigned here, so its final value is ot.TestId, not ot.Id.
		    Id = ot.TestId;
		    TestCode = ot.Test.Code;
		    Released = ot.Released;
		    TestSort = ot.Test.Sort;
		    Canceled = ot.Order.Status == OrderStatus.Canceled;
		    Result = ot.ResultFormatted();
		    Flag = ot.GetFlag();
		    MeasuringUnit = ot.MeasuringUnit == null || ot.MeasuringUnit == NaCptCode
		        ? string.Empty
		        : ot.MeasuringUnit;
		    ReferenceRange = ot.ReferenceRange == null || ot.ReferenceRange == NaCptCode
		        ? string.Empty
		        : ot.ReferenceRange.Trim();
        }
    }
}
