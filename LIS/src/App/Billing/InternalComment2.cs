/*
 * Holds one internal comment as a data transfer object: its text, a date, an optional employee id,
 * another user's name and a LocationType origin. Each property reads and writes its own backing
 * field with no checks, and EmployeeId may be null.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class InternalComment2 : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private string _text;
        private System.DateTime _date;
        private System.Nullable<int> _employeeId;
        private string _otherUser;
        private MIVITIX.Core.Shared.Enums.LocationType _origin;

        public InternalComment2()
        {

        }
        public string Text { get { return _text; } set { _text = value; } }
        public System.DateTime Date { get { return _date; } set { _date = value; } }
        public System.Nullable<int> EmployeeId { get { return _employeeId; } set { _employeeId = value; } }
        public string OtherUser { get { return _otherUser; } set { _otherUser = value; } }
        public MIVITIX.Core.Shared.Enums.LocationType Origin { get { return _origin; } set { _origin = value; } }
    }
}
