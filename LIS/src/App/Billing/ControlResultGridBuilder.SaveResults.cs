using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder
    {
        /// <summary>
        /// Matches the control rows whose ids are in the given list.
        /// </summary>
        private sealed class ControlIdFilter
        {
            public IEnumerable<int> controlIds;

            internal bool MatchesControlId(QCControlResultDTO control) => controlIds.Contains(control.Id);
        }

        private static int GetControlResultId(QCControlResultDTO control) => control.Id;

        /// <summary>
        /// Only results with an instrument chosen are stored.
        /// </summary>
        private static bool HasValidInstrument(QCResultDTO result) => result.Instrument > 0;

        private static bool HasAssignedInstrument(QCResultDTO result) => result.Instrument > 0;

        private static void SaveResults(QCResultService service, IEnumerable<QCResultDTO> results)
        {
            service.SaveResult(results.ToList());
        }

        private static void UpdateResults(QCResultService service, IEnumerable<QCResultDTO> results)
        {
            service.UpdateResult(results.ToList());
        }
    }
}
