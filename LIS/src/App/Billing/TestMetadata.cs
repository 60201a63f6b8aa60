/*
 * Carries per-test metadata as plain data: an effective date, the test id, a report comment and a
 * unit of measure, the same four kinds of values ReferenceRangeDefinition also holds. Every member
 * is a straight getter and setter, so the values stay DateTime.MinValue, 0 and null until set.
 */
using System;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal class TestMetadata : LISDTO
    {
        /// <summary>
        /// Nothing here compares this date to the clock, unlike ResultInterpretation.IsCurrent.
        /// </summary>
        private DateTime effectiveDate;
        private int testId;
        private string reportComment;
        private string unitOfMeasure;

        public TestMetadata()
        {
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
