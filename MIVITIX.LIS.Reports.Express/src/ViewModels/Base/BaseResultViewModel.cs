/*
 * Builds the display row for one ordered test from an M2MOrderTest, copying its ids, status flags,
 * display strings and comments once, at construction. The three comments are kept in private
 * fields and exposed through read-only properties. ResultComment and ClinicalComment come back
 * empty when IsResultHidden decides the result must not be shown. The release date is formatted
 * only when ReleaseDate is read.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Extensions;
using System;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class BaseResultViewModel : TestBaseViewModel, IOrderCode
    {
        private string testComment;
        private string resultComment;
        private string clinicalComment;
        private DateTime? releaseDate;

        public BaseResultViewModel(M2MOrderTest ot, bool preview)
        {
            Preview = preview;                           
            Id = ot.TestId;
            TestId = ot.TestId;
            OrderId = ot.OrderId;
            TestType = ot.Test.Type;
            ResultType = (int)ot.Test.ResultType;
            Released = ot.Released;
            Canceled = ot.Order.Status == OrderStatus.Cancelled;
            TestCancelled = ot.Cancelled;
            TestCode = ot.TestCode();
            TestName = ot.Test.Name;
            TestShortName = ot.Test.ShortName;
            Result = ot.GetResult();
            testComment = ot.Test.ResultReportComments;
            // A cancelled test carries its cancellation comment here, and any other test carries
            // its ordinary comments.
            resultComment = ot.Cancelled? ot.CanceledComments :ot.Comments ;
            clinicalComment = ot.ClinicalRangeComment;
            releaseDate = ot.ReleasedDate;
            // Null and the literal "N/A" both become an empty string, so the report shows a blank
            // cell rather than a placeholder.
            MeasuringUnit = ot.MeasuringUnit!=null && ot.MeasuringUnit != "N/A" ? ot.MeasuringUnit : String.Empty;
            ReferenceRange = ot.ReferenceRange != null && ot.ReferenceRange != "N/A" ? ot.ReferenceRange.Trim() : String.Empty;
            Flag = ot.GetFlag();
            // Stays null when the test has no valid run.
            CalConcentration = ot.ValidRun?.Result;

        }


        /// <summary>
        /// Leaves every field at its default, so Preview and Released are false and IsResultHidden
        /// is true until they are set.
        /// </summary>
        public BaseResultViewModel()
        {

        }

        public int Id { get; set; }
        public TestType TestType { get; set; }
        public int ResultType { get; set; }
        public bool Released { get; set; }
        public virtual string Result { get; set; }
        public virtual string Flag { get; set; }
        public virtual string MeasuringUnit { get; set; }
        public virtual string ReferenceRange { get; set; }
        public bool Canceled { get; set; }
        public bool TestCancelled { get; set; }
        public int OrderId { get; set; }
        public bool Preview { get; set; }
        public string PhysicianIdentifier { get; set; }

        /// <summary>
        /// A cancelled test is always hidden, and a preview shows any other test. Outside preview a
        /// result shows only when it is released and its order is not cancelled: Preview false,
        /// Released true, Canceled false gives false (shown), while Released false gives true
        /// (hidden).
        /// </summary>
        internal bool IsResultHidden => TestCancelled || (!Preview && ( Released ?  Canceled : true));

        public string TestComment => testComment;    
        /// <summary>
        /// The TestCancelled clause lets a cancelled test still show its cancellation comment even
        /// though its result is hidden.
        /// </summary>
        public string ResultComment => !IsResultHidden || TestCancelled ? resultComment : string.Empty;
        public string ClinicalComment => !IsResultHidden ? clinicalComment : String.Empty;
        public string ReleaseDate => releaseDate.ToShortDateUtc();
        public string CalConcentration { get; set; }


    }

}
