/*
 * Declares the toxicology result contract on top of IBasicOperationService for result history
 * DTOs. It saves results and test runs, refreshes delta checks and ratio results, edits and posts
 * single result values, and marks results for rerun. It also exports orders to a file and reads a
 * patient's earlier results. Implementations are disposable.
 */
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology
{
    public interface IResultToxicologyServices : IBasicOperationService<ResultHistoryToxicologyDTO>, IDisposable
    {
        void RefreshDeltaCheck(ResultDeltaCheckDTO result);

        void Save(IEnumerable<ResultToxicologyDTO> resultDtos);

        void SaveRuns(IEnumerable<TestRunDTO> runs);

        /// <summary>
        /// Takes the validation result by ref, so the method may assign a new instance, and the
        /// caller must read the variable again after the call.
        /// </summary>
        void RefreshResultRatioByFormulaItem(OrderResultEditableDTO order, ResultToxicologyEditableDTO result, ref ResultEntryValidationResult validationResult);

        /// <summary>
        /// This overload takes the ratio result explicitly, while the overload below works only
        /// from the order and the setting.
        /// </summary>
        void RefreshResultRatio(OrderResultEditableDTO order, ResultToxicologyEditableDTO ratioResult, ResultSetting setting, ref ResultEntryValidationResult validationResult);

        void RefreshResultRatio(OrderResultEditableDTO order, ResultSetting setting, ref ResultEntryValidationResult validationResult);

        /// <summary>
        /// Try to Edit the result value
        /// if validations are met will edit the result and return success code
        /// </summary>
        ResultEntryValidationResult TryEditResult(OrderResultEditableDTO order, ResultEditableDTO result, string resultValue);

        /// <summary>
        /// Mark a result for rerun
        /// </summary>
        /// <param name="resultIds"></param>
        void MarkForRerun(IEnumerable<int> resultIds, UpdatedResultAdditionalInfoDTO additionalInfo = null, LocationType origin = LocationType.TestResultValidation, int? userId = null);
        /// <summary>
        /// Has the same signature as PostAndUpdateResult on the microbiology result service: an
        /// editable order and result go in, and a ResultEntryValidationResult comes back.
        /// </summary>
        ResultEntryValidationResult PostAndUpdateResult(OrderResultEditableDTO order, ResultEditableDTO result);
        string GetExportFilename();
        string ExportOrders(IEnumerable<int> orderIds, string filePath, string instrumentCode, int? userId, string machineName);

        IEnumerable<ResultHistoryToxicologyDTO> GetPreviousResultByPatient(int orderId, int patientId, IEnumerable<string> testCodes = null, int maxResultId = 0);
    }
}
