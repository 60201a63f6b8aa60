/*
 * Holds the settings of one alert rule as a plain data object derived from LISDTO. It carries a
 * message, an effective date, a decimal delta, two flags and a day count. Every property reads and
 * writes its private field directly, with no validation, so any range checks fall to the code that
 * fills or reads the object.
 */
using MIVITIX.Core.DataTransferObjects;
using System;

namespace App.Billing
{
   
    internal class AlertRule3:LISDTO
    {
        #region <Contructors>

        public AlertRule3()
        {
        }

        #endregion

        #region <Attributes>

        private String alertMessage;

        private DateTime effectiveDate;

        private Boolean isPercent;

        /// <summary>
        /// Kept as Decimal, so fractional values like 2.5 are stored exactly; this class never
        /// combines it with IsPercent or IsMore.
        /// </summary>
        private Decimal deltaValue;

        private Boolean isMore;

        /// <summary>
        /// Plain Int32 with no bound here, so zero or negative counts are stored as given.
        /// </summary>
        private Int32 days;

        public String AlertMessage
        {
            get
            {
                return alertMessage;
            }
            set
            {
                alertMessage = value;
            }
        }

        public DateTime EffectiveDate
        {
            get
            {
                return effectiveDate;
            }
            set
            {
                effectiveDate = value;
            }
        }

        public bool IsPercent
        {
            get
            {
                return isPercent;
            }
            set
            {
                isPercent = value;
            }
        }

        public decimal DeltaValue
        {
            get
            {
                return deltaValue;
            }
            set
            {
                deltaValue = value;
            }
        }

        public bool IsMore
        {
            get
            {
                return isMore;
            }
            set
            {
                isMore = value;
            }
        }

        public int Days
        {
            get
            {
                return days;
            }
            set
            {
                days = value;
            }
        }
        #endregion
    }

}
