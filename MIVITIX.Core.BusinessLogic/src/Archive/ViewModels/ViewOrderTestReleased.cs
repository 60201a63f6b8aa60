/*
 * Report row for released results: Preview is false, so ShowResultReleased follows Released. A
 * pending flag computed in the order-test constructor masks the stored values: while pending,
 * ResultFormatted shows the Pending status text and the flag, unit and range are empty.
 * TestStatusValue shows Pending whenever the test is not released, regardless of that flag.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.", false)]
    public class ViewOrderTestReleased : ViewOrderTest
    {
        private readonly bool _isPending;

        public override string TestStatusValue
        {
            get { return EnumHelper.ValueToString(Released ? TestStatus : TestStatus.Pending); }
        }

        public override string ResultFormatted
        {
            get { return _isPending ? EnumHelper.ValueToString(TestStatus.Pending) : _ResultFormatted; }
        }
        public override string Flag
        {
            get { return _isPending ? string.Empty : _Flag; }
        }

        public override string MeasuringUnit
        {
            get { return _isPending ? string.Empty : _MeasuringUnit; }
        }

        public override string ReferenceRange
        {
            get { return _isPending ? string.Empty : _ReferenceRange; }
        }
        
        public override bool Preview
        {
            get { return false; }
        }


        public ViewOrderTestReleased(M2MOrderTest ot)
            : base(ot)
        {
  
            // A test counts as pending when it is of Test or System type and has no result, when
            // it is not released, or when its order was rejected.
            _isPending =
                (string.IsNullOrEmpty(ot.GetResult()) && ( ot.Test.Type == TestType.Test || ot.Test.Type == TestType.System) )
                || !ot.Released
                || ot.Order.Status == OrderStatus.Rejected;
        }

        /// <summary>
        /// The microbiology constructors leave _isPending false, so their rows always show the
        /// stored values.
        /// </summary>
        public ViewOrderTestReleased(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult)
            : base(organismMicrobiologyFinalResult)
        {
        }

        public ViewOrderTestReleased(M2MAntibioticM2MOrganismMicrobiologyFinalResult microbiologyFinalResult)
            : base(microbiologyFinalResult)
        {
        }
    }
}
