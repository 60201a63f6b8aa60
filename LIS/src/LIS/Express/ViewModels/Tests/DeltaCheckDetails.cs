/*
 * Holds one delta-check record for a test as plain backing-field properties. These are the test
 * id, alert text, effective date, a decimal DeltaValue with IsPercent and IsMore flags, and a day
 * count. DeltaCheckDetailsProfile copies it to and from DeltaCheckDTO by property name.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;

namespace LIS.Express.ViewModels.Tests
{
    public class DeltaCheckDetails : LISDTO
    {
        #region Member Variables

        private int _testId;

        private string _alertMessage;

        /// <summary>
        /// A DateTime field defaults to DateTime.MinValue, so a record that is never mapped or set
        /// shows that date rather than an empty value.
        /// </summary>
        private DateTime _effectiveDate;

        private bool _isPercent;
        private decimal _deltaValue;

        private bool _isMore;
        private int _days;

        #endregion

        #region Properties

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public string AlertMessage
        {
            get { return _alertMessage; }
            set { _alertMessage = value; }
        }

        public DateTime EffectiveDate
        {
            get { return _effectiveDate; }
            set { _effectiveDate = value; }
        }

        public bool IsPercent
        {
            get { return _isPercent; }
            set { _isPercent = value; }
        }

        public decimal DeltaValue
        {
            get { return _deltaValue; }
            set { _deltaValue = value; }
        }

        public bool IsMore
        {
            get { return _isMore; }
            set { _isMore = value; }
        }

        public int Days
        {
            get { return _days; }
            set { _days = value; }
        }

        #endregion
    }
}
