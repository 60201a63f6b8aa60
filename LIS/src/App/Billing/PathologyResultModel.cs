/*
 * Wraps a released pathology result so it can show the values of its one valid run: Result, Flag
 * and CutOff fall back to empty text when ValidRun is null, and DeltaCheck looks up the run's
 * delta check among the test's checks.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Results;

namespace App.Billing
{
    internal class PathologyResultModel : ResultReleaseModel
    {
        /// <summary>
        /// DeltaCheckText shows this marker only when the valid run's delta check is found on the
        /// test.
        /// </summary>
        private const string tsDeltaShort = @"DELTA";
        public PathologyResultModel()
        {

        }

        public List<PathologyReportItem> Reports { get; set; }

        public string MeasuringUnit { get; set; }

        public string ReferenceRange { get; set; }

        public TestRunDTO ValidRun { get; set; }

        public override string ToString()
        {
            return TestCode + " " + TestName + " - > " + Result + " : " + Flag;
        }

        public string Result
        {
            get
            {
                return ValidRun?.Result ?? string.Empty;
            }
        }

        public string Flag
        {
            get
            {
                return ValidRun?.Flag ?? string.Empty;
            }
        }

        public string CutOff
        {
            get
            {
                return ValidRun?.Cutoff ?? string.Empty;
            }
        }

        public DeltaCheckDTO DeltaCheck
        {
            get
            {
                // Returns null when Test is null or no check has the run's id, and SingleOrDefault
                // throws if two checks share that id.
                return this.Test?.DeltaChecks.SingleOrDefault(x => x.Id == ValidRun?.DeltaCheckId);
            }
        }

        public string DeltaCheckText
        {
            get
            {
                if(DeltaCheck == null)
                {
                    return string.Empty;
                }

                return tsDeltaShort;
            }
        }
    }
}
