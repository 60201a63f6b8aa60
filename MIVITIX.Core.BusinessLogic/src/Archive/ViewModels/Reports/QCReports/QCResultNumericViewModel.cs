/*
 * Builds one numeric QC result row from a QCResult entity and a reporting window. The mapping
 * constructor reads names through the result's Test, Instrument, QCControl and QCLot navigation
 * properties, so all four must be loaded and non-null. It takes its statistics and unit from
 * extension methods on the result. The parameterless constructor leaves every property at its
 * default for callers that fill the row themselves.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Extensions;

using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.QCReports
{
    [Obsolete("This wont be used anymore.")]
    public class QCResultNumericViewModel
    {
        public string TestName { get; set; }
        public string InstrumentName { get; set; }
        public string QCControlShortName { get; set; }
        public string LotNumber { get; set; }
        public float AssignedMean { get; set; }
        public float CalculatedMean { get; set; }
        public float StandardDeviation { get; set; }
        public int NTimesSD { get; set; }
        /// <summary>
        /// The mapping constructor never assigns MinValue, MaxValue or Run, so they stay 0 unless
        /// the caller sets them.
        /// </summary>
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public int Run { get; set; }
        public float Result { get; set; }
        public DateTime? EntryDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string Flag { get; set; }
        public MeasuringUnit MeasuringUnit { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public QCResultNumericViewModel(QCResult result, DateTime start, DateTime end)
        {
            TestName = result.Test.AbbreviatedName;
            InstrumentName = result.Instrument.Name;
            QCControlShortName = result.QCControl.ShortName;
            LotNumber = result.QCLot.LotNumber;
            // Each statistic comes back nullable from its extension method. GetValueOrDefault
            // turns a missing value into 0, so a result with no assigned mean shows 0 rather than
            // blank.
            AssignedMean = result.AssignedMean().GetValueOrDefault();
            CalculatedMean = result.CalculatedMean().GetValueOrDefault();
            StandardDeviation = result.StandardDeviation().GetValueOrDefault();
            NTimesSD = result.NTimesSD().GetValueOrDefault();
            MeasuringUnit = result.MeasuringUnit();
            // Requires Result to be numeric text. float.Parse uses the current culture, so "1.5"
            // parses only where '.' is the decimal separator, and null or non-numeric text throws.
            Result = float.Parse(result.Result);
            Flag = result.Flag.ToString();
            EntryDate = result.EntryDate;
            ModifiedDate = result.LastModifiedDate;
            StartDate = start;
            EndDate = end;
        }

        public QCResultNumericViewModel()
        {
        }
    }
}
