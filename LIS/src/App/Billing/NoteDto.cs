/*
 * Carries a note's text, timestamp, author fields and origin as a LISDTO. Each property is a plain
 * wrapper over its own field with no checks, so any value, including null strings, passes through
 * unchanged.
 */
namespace App.Billing
{
    using System;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Shared.Enums;

    internal class NoteDto : LISDTO
    {
        private string text;
        private DateTime date;
        /// <summary>
        /// Nullable, so a note can have no employee id, and that state is distinct from 0.
        /// </summary>
        private int? employeeId;
        private string otherUser;
        private LocationType origin;

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// If never assigned, this keeps the DateTime default, DateTime.MinValue.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        public int? EmployeeId
        {
            get
            {
                return employeeId;
            }
            set
            {
                employeeId = value;
            }
        }

        public string OtherUser
        {
            get
            {
                return otherUser;
            }
            set
            {
                otherUser = value;
            }
        }

        /// <summary>
        /// If never assigned, this holds the LocationType value 0.
        /// </summary>
        public LocationType Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }
    }
}
