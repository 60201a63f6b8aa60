/*
 * Records one quality-control result as a string for a test run on an instrument against a QC
 * control, with a run number, entry time, flag, default and expected values, and an optional unit.
 * The lot key is nullable, so a result can exist without a lot, while the test, instrument and
 * control keys are plain ints.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class QCResult : LISEntity
    {
        public int? QCLotId { get; set; }
        public virtual QCLot QCLot { get; set; }
        public int TestId { get; set; }
        public virtual Test Test { get; set; }
        public int InstrumentId { get; set; }
        public virtual Instrument Instrument { get; set; }
        public int QCControlId { get; set; }
        public virtual QCControl QCControl { get; set; }
        public int Run { get; set; }
        public string Result { get; set; }
        /// <summary>
        /// Non-nullable and not set here, so it holds DateTime.MinValue until assigned.
        /// </summary>
        public DateTime EntryDate { get; set; }
        public string Comment { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public string DefaultValue { get; set; }
        public string ExpectedResult { get; set; }
        public int? MeasuringUnitId { get; set; }
        public virtual MeasuringUnit MeasuringUnit { get; set; }
    }
}
