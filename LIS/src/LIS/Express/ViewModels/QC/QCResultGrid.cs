/*
 * Provides a flat row for showing QC results, which AutoMapper fills from QCBResultDTO through the
 * profile below by matching property names; EntryDateLocal gives a local-time view of EntryDate on
 * each read.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Shared.Enums;
using System;
using AutoMapper;
using LIS.Express.ViewModels.QC;

namespace LIS.Express.ViewModels.QC
{
    public class QCResultGrid : LISDTO
    {
        public QCResultGrid() { }

        public int ControlId { get; set; }

        public string ControlName { get; set; }

        public int Run { get; set; }

        public int TestId { get; set; }

        public string LotNumber { get; set; }

        public string TestName { get; set; }

        public string InstrumentName { get; set; }

        public int Instrument { get; set; }

        public string Result { get; set; }

        public string ExpectedResult { get; set; }

        public DateTime EntryDate { get; set; }

        public string MeasuringUnit { get; set; }

        public string DefaultValue { get; set; }

        public ResultFlagAlpha Flag { get; set; }

        #region Extension properties

        /// <summary>
        /// Computed on every read and never stored; ToLocalTime treats an EntryDate of Unspecified
        /// kind as UTC and returns a Local one unchanged.
        /// </summary>
        public DateTime EntryDateLocal { get => EntryDate.ToLocalTime(); }

        #endregion

    }
}

namespace App.Billing
{
    internal class QCResultGridProfile : Profile
    {
        public QCResultGridProfile()
        {
            // The map runs one way only; with no ReverseMap, this profile cannot map a grid row
            // back to QCBResultDTO.
            CreateMap<QCBResultDTO, QCResultGrid>();
        }
    }
}
