using System;
using System.Collections.Generic;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// A result row of the release and review screens: the order test and its release state, as
    /// ResultReleaseDTO carries them. The standard, microbiology and toxicology models add the
    /// valid run and the result columns.
    /// </summary>
    internal partial class ResultReleaseModel : LISDTO
    {
        public string Comments { get; set; }
        public string OrderCode { get; set; }
        public int OrderId { get; set; }
        public AgeDTO PatientAge { get; set; }
        public Gender? PatientGender { get; set; }
        public bool PreliminaryReleased { get; set; }
        public bool Released { get; set; }
        public ResultType ResultType { get; set; }
        public int ResultScale { get; set; }
        public bool Reviewed { get; set; }
        public DateTime? ReviewedDate { get; set; }
        public bool SourcePreliminaryReleased { get; set; }
        public bool SourceReleased { get; set; }
        public bool SourceReviewed { get; set; }
        public TestStatus Status { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public TestType Type { get; set; }
        public int? ValidRunId { get; set; }
        public string LockedUserName { get; set; }
        public bool IsLocked => !string.IsNullOrEmpty(LockedUserName);
        public bool MarkedForReRun { get; set; }
        public bool Cancelled { get; set; }
        public List<int> DocumentIds { get; set; }

        /// <summary>The test with its delta checks, when the screen loaded them.</summary>
        public ResultDeltaCheckDTO Test { get; set; }
    }

    /// <summary>
    /// The base map the standard, microbiology and toxicology release maps include.
    /// </summary>
    internal class ResultReleaseModelProfile : Profile
    {
        public ResultReleaseModelProfile()
        {
            CreateMap<ResultReleaseDTO, ResultReleaseModel>().ReverseMap();
        }
    }
}
