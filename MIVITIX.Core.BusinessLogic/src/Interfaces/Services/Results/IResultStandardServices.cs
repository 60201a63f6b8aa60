/*
 * Declares the disposable service for standard results, built on the basic-operation service over
 * ResultHistoryStandardDTO. It inserts and saves results and test runs, refreshes delta checks and
 * ratio results, validates edits, marks results for rerun and reads a patient's previous results.
 * Edits flow through editable order and result DTOs plus a ResultSetting; the refresh methods
 * receive the validation result by ref, so each call can update the same validation outcome.
 */
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    public interface IResultStandardServices : IBasicOperationService<ResultHistoryStandardDTO>, IDisposable
    {
        void InsertStandardResults(IEnumerable<TestRunDTO> testRuns);
        /// <summary>
        /// Takes a single ResultDeltaCheckDTO, the same type ITestService returns in bulk from
        /// GetResultConfigurationByConfigPk.
        /// </summary>
        void RefreshDeltaCheck(ResultDeltaCheckDTO result);

        // Save a collection of ResultStandardDTO
        void Save(IEnumerable<ResultStandardDTO> resultDtos);
        void SaveRuns(IEnumerable<TestRunDTO> runs);
        /// <summary>
        /// validationResult is passed by ref, so the implementation can replace or update the
        /// caller's ResultEntryValidationResult; callers must pass an assignable variable.
        /// </summary>
        void RefreshResultRatioByFormulaItem(
            OrderResultEditableDTO order,
            ResultStandardEditableDTO result,
            ResultSetting setting,
            ref ResultEntryValidationResult validationResult
        );

        /// <summary>
        /// Overload for one given ratio result; the three-argument form below takes no result and
        /// works from the order.
        /// </summary>
        void RefreshResultRatio(
            OrderResultEditableDTO order,
            ResultStandardEditableDTO ratioResult,
            ResultSetting setting,
            ref ResultEntryValidationResult validationResult
        );

        void RefreshResultRatio(
            OrderResultEditableDTO order,
            ResultSetting setting,
            ref ResultEntryValidationResult validationResult
        );

        /// <summary>
        /// Returns a ResultEntryValidationResult instead of taking one by ref, with the candidate
        /// value passed as a raw string.
        /// </summary>
        ResultEntryValidationResult TryEditResult(
            OrderResultEditableDTO order,
            ResultEditableDTO result,
            string resultValue,
            ResultSetting setting
        );

        /// <summary>
        /// Same signature and defaults as IResultServices.MarkForRerun: Web origin, no additional
        /// info and no user id unless given.
        /// </summary>
        void MarkForRerun(
            IEnumerable<int> resultIds,
            UpdatedResultAdditionalInfoDTO additionalInfo = null,
            LocationType origin = LocationType.Web,
            int? userId = null
        );

        ResultEntryValidationResult PostAndUpdateResult(
            OrderResultEditableDTO order,
            ResultEditableDTO result,
            ResultSetting setting
        );

        /// <summary>
        /// testCodes defaults to null and maxResultId to 0, so callers may pass only order and
        /// patient ids.
        /// </summary>
        IEnumerable<ResultHistoryStandardDTO> GetPreviousResultByPatient(
            int orderId,
            int patientId,
            IEnumerable<string> testCodes = null,
            int maxResultId = 0
        );
    }
}
