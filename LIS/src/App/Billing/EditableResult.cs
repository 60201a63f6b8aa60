/*
 * EditableResult holds one result being edited, alongside a Source copy of its release, review,
 * preliminary-release, document, critical-result and additional-info values. The Has*Change
 * properties compare each current value with its Source copy, and HasChanges combines them.
 * RevertChanges copies the Source values back. OnBeforeSave, OnAfterSave and HasChanges are
 * virtual so that subclasses can extend them. ResultMappingProfile lets AutoMapper convert between
 * this class and ResultDTO or ResultEditableDTO in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Annotations;
using LIS.Express.Core.GridEditEntities;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using AutoMapper;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LIS.Express.Core;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.Shared;
using JetBrains.Annotations;

namespace App.Billing
{
  internal class EditableResult : LISDTO, ILockeable, INotifyPropertyChanged
  {
    #region Constructors

    /// <summary>
    /// Both ID lists start empty so that HasDocumentChange and RevertChanges can run on a new
    /// instance before any data is assigned.
    /// </summary>
    public EditableResult()
    {
      DocumentIds = new List<int>();
      SourceDocumentIds = new List<int>();
    }

    #endregion

    #region Public Events

    /// <inheritdoc />
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Public Properties

    public bool Cancelled
    {
      get { return cancelled; }
      set {  cancelled = value;  }
    }

    public string Comments { get { return comments; } set { comments = value; } }

    public CriticalResultInfoDTO CriticalResultData { get { return criticalResultData; }
      set { criticalResultData = value; }
    }

    public string OrderCode { get { return orderCode; } set { orderCode = value; } }

    public DateTime OrderCollectionDate { get { return orderCollectionDate; } set { orderCollectionDate = value; } }

    public int OrderId { get { return orderId; } set { orderId = value; } }

    public int? ParentId { get { return parentId; } set { parentId = value; } }

    public AgeDTO PatientAge { get { return patientAge; } set { patientAge = value; } }

    public Gender? PatientGender { get { return patientGender; } set { patientGender = value; } }

    public bool PreliminaryReleased { get { return preliminaryReleased; } set { preliminaryReleased = value; } }

    public DateTime? PreliminaryReleasedDate { get { return preliminaryReleasedDate; } set { preliminaryReleasedDate = value; } }

    public int ReflexDepth { get { return reflexDepth; } set { reflexDepth = value; } }

    public int? ReflexParentId { get { return reflexParentId; } set { reflexParentId = value; } }

    public int? ReflexRuleOwnerId { get { return reflexRuleOwnerId; } set { reflexRuleOwnerId = value; } }

    public bool Released { get { return released; } set { released = value; } }

    public int? ReleasedById { get { return releasedById; } set { releasedById = value; } }

    public DateTime? ReleasedDate { get { return releasedDate; } set { releasedDate = value; } }

    public ResultType ResultType { get { return resultType; } set { resultType = value; } }

    public bool Reviewed { get { return reviewed; } set { reviewed = value; } }

    public DateTime? ReviewedDate { get { return reviewedDate; } set { reviewedDate = value; } }

    public TestStatus Status { get { return status; } set { status = value; } }

    public TestResultDTO Test { get { return test; } set { test = value; } }

    public int TestId { get { return testId; } set { testId = value; } }

    public TestType Type { get { return type; } set { type = value; } }

    public UpdatedResultAdditionalInfoDTO UpdatedResultAdditionalInfo { get { return updatedResultAdditionalInfo; } set { updatedResultAdditionalInfo = value; } }
    public int? ValidRunId { get { return validRunId; } set { validRunId = value; } }
    public List<int> DocumentIds { get { return documentIds; } set { documentIds = value; } }

    public string LockedUserName { get => lockedUserName; set => lockedUserName = value; }

    public bool SourcePreliminaryReleased { get { return sourcePreliminaryReleased; } set { sourcePreliminaryReleased = value; } }
    public bool SourceReleased { get { return sourceReleased; } set { sourceReleased= value; } }
    public bool SourceReviewed { get { return sourceReviewed; } set { sourceReviewed = value; } }
    public List<int> SourceDocumentIds { get { return sourceDocumentIds; } set { sourceDocumentIds = value; } }

    public CriticalResultInfoDTO SourceCriticalResultData { get { return sourceCriticalResultData; } set { sourceCriticalResultData = value; } }

    public UpdatedResultAdditionalInfoDTO SourceUpdatedResultAdditionalInfo { get { return sourceUpdatedResultAdditionalInfo; } set { sourceUpdatedResultAdditionalInfo = value; } }

    /// <summary>
    /// RatioFormula, WorkSheetId, TestName and TestCode read Test directly, so Test must be set
    /// before any of them is read.
    /// </summary>
    public RatioFormula RatioFormula {  get { return Test.RatioFormula; } }

    public int WorkSheetId {  get { return Test.WorkSheetId; } }

    public string TestName { get { return Test.Name; } }

    public string TestCode { get { return Test.Code; } }

    /// <summary>
    /// Sorts by group first and then within the group: GroupSort 3 and Sort 42 give 3 * 1000 + 42 =
    /// 3042. This order holds only while Test.Sort stays below GROUP_FACTOR. A null Test, or a null
    /// Test.Sort, makes the sum null, and the result falls back to 0.
    /// </summary>
    public int Sort => ((Test?.GroupSort ?? 0) * GROUP_FACTOR + Test?.Sort) ?? 0;

    /// <summary>
    /// Each flag is true when the edited value differs from its Source value, in either direction.
    /// </summary>
    public bool HasReleaseChange { get { return SourceReleased != Released; } }

    public bool HasPreliminaryReleaseChange { get { return SourcePreliminaryReleased != PreliminaryReleased; } }

    public bool HasReviewChange { get { return SourceReviewed != Reviewed; } }

    /// <summary>
    /// Different counts always mean a change. With equal counts, the union grows beyond DocumentIds
    /// only if the source holds an ID the current list lacks. For example, [1,2] against [1,3]
    /// gives a union of {1,2,3}, so a change; [1,2] against [2,1] gives a union of 2 items, so no
    /// change, because order is ignored.
    /// </summary>
    public bool HasDocumentChange { 
      get 
      {
        var sameListLength = DocumentIds.Count == SourceDocumentIds.Count;
        return !sameListLength || DocumentIds.Union(SourceDocumentIds).Count() != DocumentIds.Count; 
      } 
    }

    /// <summary>
    /// Both CriticalResultData and SourceCriticalResultData must be non-null here. The strings are
    /// compared ordinally, so a difference in case counts as a change, and so does null against an
    /// empty string.
    /// </summary>
    public bool HasCriticalResultInfoChange
    {
      get
      {
        var criticalConfirmationReasonChange = CriticalResultData.ConfirmationReason != SourceCriticalResultData.ConfirmationReason;
        var criticalProperlyLabeledChange = CriticalResultData.ProperlyLabeled != SourceCriticalResultData.ProperlyLabeled;
        var criticalSpecimenIntegrityChange = String.CompareOrdinal(CriticalResultData.SpecimenIntegrity, SourceCriticalResultData.SpecimenIntegrity) != 0;
        var criticalCommentsChange = String.CompareOrdinal(CriticalResultData.Comments, SourceCriticalResultData.Comments) != 0;

        return criticalConfirmationReasonChange ||
               criticalProperlyLabeledChange ||
               criticalSpecimenIntegrityChange ||
               criticalCommentsChange;
      }
    }

    /// <summary>
    /// UpdatedResultAdditionalInfo and SourceUpdatedResultAdditionalInfo must both be non-null.
    /// Ordinal comparison treats "Note" and "note" as different.
    /// </summary>
    public bool HasUpdatedResultAdditionalChange
    {
      get
      {
        var internalCommentsChange = String.CompareOrdinal(UpdatedResultAdditionalInfo.InternalComments, SourceUpdatedResultAdditionalInfo.InternalComments) != 0;
        var reportCommentsChange = String.CompareOrdinal(UpdatedResultAdditionalInfo.ReportComments, SourceUpdatedResultAdditionalInfo.ReportComments) != 0;

        return internalCommentsChange || reportCommentsChange;
      }
    }

    /// <summary>
    /// Comments, Cancelled, Status and the date fields are not compared, so editing only those
    /// leaves HasChanges false.
    /// </summary>
    public virtual bool HasChanges => HasReleaseChange ||
                              HasReviewChange ||
                              HasPreliminaryReleaseChange ||
                              HasDocumentChange ||
                              HasCriticalResultInfoChange ||
                              HasUpdatedResultAdditionalChange;

    /// <summary>
    /// When Test or its Medications is null, a new empty list is returned on every read, so items
    /// added to that list are not kept.
    /// </summary>
    public List<int> Medications => Test?.Medications ?? new List<int>();
    /// <summary>
    /// A null or empty LockedUserName means the result is not locked.
    /// </summary>
    public bool IsLocked => !string.IsNullOrEmpty(LockedUserName);

    #endregion

    #region Private Fields

    /// <summary>
    /// Multiplier that keeps the group order above the in-group order in Sort.
    /// </summary>
    private const int GROUP_FACTOR = 1000;
    private bool cancelled;
    private string comments;
    private CriticalResultInfoDTO criticalResultData;

    private string orderCode;
    private DateTime orderCollectionDate;
    private int orderId;
    private int? parentId;
    private AgeDTO patientAge;
    private Gender? patientGender;
    private bool preliminaryReleased;
    private DateTime? preliminaryReleasedDate;
    private int reflexDepth;
    private int? reflexParentId;
    private int? reflexRuleOwnerId;
    private bool released;
    private int? releasedById;
    private DateTime? releasedDate;
    private ResultType resultType;
    private bool reviewed;
    private DateTime? reviewedDate;
    private TestStatus status;

    private TestResultDTO test;
    private int testId;
    private TestType type;

    private UpdatedResultAdditionalInfoDTO updatedResultAdditionalInfo;

    private int? validRunId;
    private List<int> documentIds;

    private string lockedUserName;

    private bool sourcePreliminaryReleased;

    private bool sourceReleased;

    private bool sourceReviewed;

    private List<int> sourceDocumentIds;

    private CriticalResultInfoDTO sourceCriticalResultData;

    private UpdatedResultAdditionalInfoDTO sourceUpdatedResultAdditionalInfo;

    #endregion

    #region Protected Methods

    /// <summary>
    /// CallerMemberName fills in the calling property's name when no name is passed.
    /// </summary>
    [NotifyPropertyChangedInvocator]
    protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region Virtual Methods
    /// <summary>
    /// Empty hooks for subclasses to run work around a save.
    /// </summary>
    public virtual void OnBeforeSave()
    {

    }

    public virtual void OnAfterSave()
    {

    }
    #endregion

    #region Internal Methods
    /// <summary>
    /// Restores only the values tracked by the Has*Change properties; Comments, Status and the date
    /// fields are left as they are. ToList gives a separate list, so later edits to DocumentIds do
    /// not touch SourceDocumentIds. The as casts yield null if Clone returns a different type.
    /// </summary>
    internal virtual void RevertChanges()
    {
      PreliminaryReleased = SourcePreliminaryReleased;
      Reviewed = SourceReviewed;
      Released = SourceReleased;

      DocumentIds = SourceDocumentIds.ToList();

      CriticalResultData = SourceCriticalResultData.Clone() as CriticalResultInfoDTO;
      UpdatedResultAdditionalInfo = SourceUpdatedResultAdditionalInfo.Clone() as UpdatedResultAdditionalInfoDTO;
    }

    #endregion

    public void AddComment(string comment)
    {
      // Hands the existing Comments and the new text to ResultServices.AddOrUpdateComments, and
      // stores whatever it returns as the new Comments.
      Comments = ResultServices.AddOrUpdateComments(Comments, comment);
    }
  }

  /// <summary>
    /// Represents the mapping between the DTO and the Extended class for the Review Data
    /// </summary>
    internal class ResultMappingProfile : Profile
    {
      public ResultMappingProfile()
      {
        // ReverseMap also registers the opposite direction, so each of the two lines gives two
        // maps.
        CreateMap<ResultDTO, EditableResult>().ReverseMap();

        CreateMap<EditableResult, ResultEditableDTO>().ReverseMap();
      }
    }
}
