/*
 * Holds one numeric clinical range as get/set properties over private fields, with no checks or
 * logic between them: normal and critical bounds, measuring unit, gender, result type, effective
 * date, an age window and report text. A second class registers a two-way AutoMapper map between
 * this class and ClinicalRangeNumericDTO, so values flow from the DTO into this object and back.
 * AutoMapper pairs members by name, so renaming a property here changes which values that map
 * carries unless the map is configured explicitly.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    /// <summary>
    /// Every property is a plain pass-through, so any combination can be stored, for example
    /// NormalFrom above NormalTo or CriticalFrom inside the normal band; nothing in this class
    /// rejects it.
    /// </summary>
    public class ClinicalRangeNumericDetails : LISDTO
    {
        private int testId;

        private int? measuringUnitId;

        /// <summary>
        /// The four bound fields are nullable so an unset bound stays null instead of becoming 0,
        /// which keeps "no limit" apart from a real limit of zero.
        /// </summary>
        private decimal? normalFrom;

        private decimal? normalTo;

        private decimal? criticalFrom;

        private decimal? criticalTo;

        private Gender gender;

        private ResultType resultType;

        /// <summary>
        /// A DateTime that is never assigned holds DateTime.MinValue, not null.
        /// </summary>
        private DateTime effectiveDate;

        /// <summary>
        /// MinAge and MaxAge are reference types that the empty constructor leaves null until a
        /// setter or the mapper assigns them.
        /// </summary>
        private AgeDTO minAge;

        private AgeDTO maxAge;

        private string reportComment;

        private string unitOfMeasure;

        public ClinicalRangeNumericDetails()
        {
        }

        public int TestId
        {
            get
            {
                return this.testId;
            }
            set
            {
                this.testId = value;
            }
        }

        public int? MeasuringUnitId
        {
            get
            {
                return this.measuringUnitId;
            }
            set
            {
                this.measuringUnitId = value;
            }
        }

        public decimal? NormalFrom
        {
            get
            {
                return this.normalFrom;
            }
            set
            {
                this.normalFrom = value;
            }
        }

        public decimal? NormalTo
        {
            get
            {
                return this.normalTo;
            }
            set
            {
                this.normalTo = value;
            }
        }

        public decimal? CriticalFrom
        {
            get
            {
                return this.criticalFrom;
            }
            set
            {
                this.criticalFrom = value;
            }
        }

        public decimal? CriticalTo
        {
            get
            {
                return this.criticalTo;
            }
            set
            {
                this.criticalTo = value;
            }
        }

        public Gender Gender
        {
            get
            {
                return this.gender;
            }
            set
            {
                this.gender = value;
            }
        }

        public ResultType ResultType
        {
            get
            {
                return this.resultType;
            }
            set
            {
                this.resultType = value;
            }
        }

        public DateTime EffectiveDate
        {
            get
            {
                return this.effectiveDate;
            }
            set
            {
                this.effectiveDate = value;
            }
        }

        public AgeDTO MinAge
        {
            get
            {
                return this.minAge;
            }
            set
            {
                this.minAge = value;
            }
        }

        public AgeDTO MaxAge
        {
            get
            {
                return this.maxAge;
            }
            set
            {
                this.maxAge = value;
            }
        }

        public string ReportComment
        {
            get
            {
                return this.reportComment;
            }
            set
            {
                this.reportComment = value;
            }
        }

        public string UnitOfMeasure
        {
            get
            {
                return this.unitOfMeasure;
            }
            set
            {
                this.unitOfMeasure = value;
            }
        }
    }
}

namespace App.Billing
{
    using LIS.Express.ViewModels.ClinicalRange;

    /// <summary>
    /// AutoMapper reads the maps created in this constructor when the profile is added to a mapper
    /// configuration; the profile has no other members.
    /// </summary>
    internal class ClinicalRangeNumericMappingProfile2 : Profile
    {
        public ClinicalRangeNumericMappingProfile2()
        {
            // ReverseMap also registers the map from ClinicalRangeNumericDetails back to
            // ClinicalRangeNumericDTO, so edited details can be mapped onto a DTO with the same
            // name matching.
            CreateMap<ClinicalRangeNumericDTO, ClinicalRangeNumericDetails>().ReverseMap();
        }
    }
}
