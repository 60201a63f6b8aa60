/*
 * Holds one test result for an order, with patient, run, review and release details, and works out
 * display and change-tracking flags from them. Two document id lists are kept: SourceDocumentIds
 * and DocumentIds. DocumentsChanged compares them, and RestoreFromSource resets the second to the
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using LIS.ViewModels.Results.Pathology;

namespace App.Billing
{
    internal class TestResult : LISEntity
    {
        /// <summary>
        /// Only OriginStatus gets a starting value here; Status keeps its enum default until it is
        /// assigned.
        /// </summary>
        public TestResult()
        {
            this.OriginStatus = TestStatus.Pending;
        }


        public int Index { get; set; }

        public bool Deleted { get; set; }

        public Age PatientAge { get; set; }

        public Gender? PatientGender { get; set; }

        public RatioFormula? RatioFormula { get; set; }

        #region Result's Parameters

        public int TestId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string Flag { get; set; }

        public int? WorksheetId { get; set; }

        public ResultType ResultType { get; set; }

        public TestType Type { get; set; }

        public string Result { get; set; }

        public string Comment { get; set; }

        public int? ValidRunId { get; set; }

        public int? PatientId { get; set; }

        public bool Updated { get; set; }

        public string LockedUserName { get; set; }

        public string OrderCode { get; set; }

        public bool MarkedForReRun { get; set; }

        public List<PathologyResultViewModel> PathologyReports { get; set; }

        public int TestGroupSort { get; set; }

        public int TestSort { get; set; }

        public bool Reviewed { get; set; }

        public bool Released { get; set; }
        
        #endregion

        public int OrderId { get; set; }

        public System.DateTime OrderCollectionDate { get; set; }

        public int Level { get; set; }

        public System.DateTime? ReviewedDate { get; set; }

        public int ReleasedById { get; set; }

        public System.DateTime? ReleasedDate { get; set; }

        public TestStatus OriginStatus { get; set; }

        public TestStatus Status { get; set; }

        public UpdatedResultAdditionalInfo UpdatedResultAdditionalInfo { get; set; }
        
        public string Symbol { get; set; }
        
        public IEnumerable<int> DocumentIds { get; set; }

        public int? ParentId { get; set; }

        public bool StillPending { get; set; }

        public int RunNumber { get; set; }

        public bool HasReports { get; set; }
        
        public IEnumerable<int> SourceDocumentIds { get; set; }
        
        /// <summary>
        /// Always true, since it just returns AlwaysTrue.
        /// </summary>
        public bool IsAlwaysValid => this.AlwaysTrue;
        
        /// <summary>
        /// True when HasReports is set or PathologyReports holds at least one item; a null list
        /// counts as having no reports.
        /// </summary>
        public bool HasAnyPathologyReport => this.HasReports || (this.PathologyReports != null ? this.PathologyReports.Any() : false);

        public bool AlwaysTrue => true;

        /// <summary>
        /// Different counts mean changed. With equal counts it is changed when the distinct shared
        /// ids are fewer than the source items, so order is ignored: source {1,2} against documents
        /// {2,3} share only 2, and 1 ≠ 2 gives true. Intersect yields distinct ids, so a source of
        /// {1,1} against {1,1} also reads as changed.
        /// </summary>
        public bool DocumentsChanged => this.SourceDocumentIds.Count() == this.DocumentIds.Count()
                ? this.SourceDocumentIds.Intersect(this.DocumentIds).Count() != this.SourceDocumentIds.Count()
                : true;

        public bool HasDocuments => this.DocumentIds.Any();

        /// <summary>
        /// Reads through UpdatedResultAdditionalInfo, so that object must be set before this is
        /// used.
        /// </summary>
        public bool HasReportComments => this.UpdatedResultAdditionalInfo.ReportComments != null;

        /// <summary>
        /// A non-empty LockedUserName marks the result as locked; null and empty both mean
        /// unlocked.
        /// </summary>
        public bool IsLocked => !string.IsNullOrEmpty(this.LockedUserName);
        
        public string StatusText => EnumHelper.ValueToString(this.Status, true);

        /// <summary>
        /// Undoes pending edits: DocumentIds is given the same sequence reference as
        /// SourceDocumentIds, and the Updated and Deleted flags are cleared.
        /// </summary>
        public void RestoreFromSource()
        {
            this.DocumentIds = this.SourceDocumentIds;
            this.Updated = false;
            this.Deleted = false;
        }
    }
}
