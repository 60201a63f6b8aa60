/*
 * Holds one lock's nullable date and user id, plus two free-form strings; all four are plain
 * get/set properties over private fields, with no checks.
 */
using System;

namespace App.Billing

{
    class LockRecord
    {

        /// <summary>
        /// Null stands for an unset value; the empty constructor leaves all four fields at null.
        /// </summary>
        private Nullable<System.DateTime> lockDate;

        private Nullable<int> userId;

        private string lockDateProperty;


        private string userIdProperty;

        public LockRecord()
        {
        }

        public Nullable<System.DateTime> LockDate { get => lockDate; set => lockDate = value; }
        public Nullable<int> UserId { get => userId; set => userId = value; }
        public string LockDateProperty { get => lockDateProperty; set => lockDateProperty = value; }

        public string UserIdProperty { get => userIdProperty; set => userIdProperty = value; }




    }

}
