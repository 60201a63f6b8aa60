/*
 * Declares a disposable inquiry service that finds order ids for a patient and test and lists
 * orders with turnaround time violations, either current or as filtered history.
 */
using System;
using System.Collections.Generic;
using DTO = MIVITIX.Core.DataTransferObjects.Results;
using SettingTAT = MIVITIX.Core.DataTransferObjects.Settings;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    public interface IInquiryServices : IDisposable
    {
        /// <summary>
        /// timeSpan defaults to default(TimeSpan), which is zero, so callers may pass only patient
        /// and test ids.
        /// </summary>
        IEnumerable<int> GetOrderIdBy(int patientId, int testId, TimeSpan timeSpan = default(TimeSpan));

        /// <summary>
        /// Applies the TAT violation settings DTO together with client, patient and test id filters
        /// and a nullable date range.
        /// </summary>
        IEnumerable<DTO.ResultTATViolationHistoryDTO> GetOrdersHistoryWithTatViolation(
            SettingTAT.TATViolationDTO dto,
            IEnumerable<int> clientIds,
            IEnumerable<int> patientIds,
            IEnumerable<int> testIds,
            DateTime? starDate,
            DateTime? endDate
        );

        IEnumerable<DTO.ResultTATViolationHistoryDTO> GetOrdersWithTATViolation(SettingTAT.TATViolationDTO dto);
    }
}
