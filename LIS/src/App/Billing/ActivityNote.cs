/*
 * Holds one note as a plain data object derived from LISDTO. It carries text, a date, an optional
 * employee id, a free-text other user and a LocationType origin. Each private field is reached
 * only through its matching property, whose getter and setter store and return the value
 * unchanged, with no checks.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class ActivityNote:LISDTO
    {

        #region <Contructors>

        public ActivityNote()
        {
        }

        #endregion

        #region <Attributes>

        private String text;

        /// <summary>
        /// A DateTime struct, so a note whose date is never set reports DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime date;

        /// <summary>
        /// Nullable, so a note can carry no employee id; it stays null until set, and the class
        /// keeps it independent of OtherUser.
        /// </summary>
        private Nullable<Int32> employeeId;

        private String otherUser;

        private LocationType origin;

        public String Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public Nullable<Int32> EmployeeId
        {
            get
            {
                return this.employeeId;
            }
            set
            {
                this.employeeId = value;
            }
        }

        public String OtherUser
        {
            get
            {
                return this.otherUser;
            }
            set
            {
                this.otherUser = value;
            }
        }

        public LocationType Origin
        {
            get
            {
                return this.origin;
            }
            set
            {
                this.origin = value;
            }
        }
        #endregion
    }
}
