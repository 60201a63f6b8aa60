/*
 * Holds one titer clinical range for editing: normal and critical limits, each as a sign string
 * and a value string, plus gender, effective date, minimum and maximum age, test id, an optional
 * measuring unit id and a report comment. Every property is a plain pass-through with no
 * validation or cross-check, for example none between MinAge and MaxAge.
 * ClinicalRangeTiterDetailsProfile maps the class both ways with ClinicalRangeTiterDTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeTiterDetails : LISDTO
    {
        #region properties
        /// <summary>
        /// Sign and limit are kept as separate strings; nothing checks that the sign is a known
        /// comparison or that the limit is numeric.
        /// </summary>
        private string _NormalSign;
        private string _Normal;
        private string _CriticalSign;
        private string _Critical;
        private Gender _Gender;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _EffectiveDate;
        /// <summary>
        /// AgeDTO references, null until assigned.
        /// </summary>
        private AgeDTO _MinAge;
        private AgeDTO _MaxAge;
        private int _TestId;
        /// <summary>
        /// Nullable, unlike TestId, so a range can carry no measuring unit at all.
        /// </summary>
        private int? _MeasuringUnitId;
        private string _ReportComment;


        /// <summary>
        /// Implicitly calls the LISDTO constructor, and every field stays at its default.
        /// </summary>
        public ClinicalRangeTiterDetails()
        {

        }
        public string NormalSign
        {
            get { return _NormalSign; }
            set { _NormalSign = value; }
        }

        public string Normal
        {
            get { return _Normal; }
            set
            {

                _Normal = value;
            }
        }

        public string CriticalSign
        {
            get { return _CriticalSign; }
            set { _CriticalSign = value; }
        }
        public string Critical
        {
            get { return _Critical; }
            set
            {
                _Critical = value;
            }
        }

        public Gender Gender
        {
            get { return _Gender; }
            set
            {
                _Gender = value;
            }
        }
        public DateTime EffectiveDate
        {
            get { return _EffectiveDate; }
            set
            {
                _EffectiveDate = value;
            }
        }
        public AgeDTO MinAge
        {
            get { return _MinAge; }
            set
            {
                _MinAge = value;
            }
        }

        public AgeDTO MaxAge
        {
            get { return _MaxAge; }
            set
            {
                _MaxAge = value;
            }
        }

        public int TestId
        {
            get { return _TestId; }
            set
            {
                _TestId = value;
            }
        }
        public int? MeasuringUnitId
        {
            get { return _MeasuringUnitId; }
            set
            {
                _MeasuringUnitId = value;
            }
        }
        public string ReportComment
        {
            get { return _ReportComment; }
            set
            {
                _ReportComment = value;
            }
        }
        #endregion
    }
}
