/*
 * Carries the outcome of an operation: a success flag, a response type, and an optional message
 * and info object, all fixed at construction except the type.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing
{
    class OperationResult
    {
        private readonly bool isSuccessful;
        private readonly string message;
        private readonly object info;
        private LIS.Enums.RequirementResponseType type;

        /// <summary>
        /// message and info default to null when the caller omits them.
        /// </summary>
        public OperationResult(bool isSuccessful, LIS.Enums.RequirementResponseType type, string message = null, object info = null)
        {
            this.isSuccessful = isSuccessful;
            Type = type;
            this.message = message;
            this.info = info;
        }
        /// <summary>
        /// One instance shared by every caller, so a change to its Type is seen everywhere Success
        /// is used.
        /// </summary>
        public static OperationResult Success = new OperationResult(true, LIS.Enums.RequirementResponseType.None, null, null);
        public bool IsSuccessful => isSuccessful;
        public string Message => message;
        public object Info => info;
        public LIS.Enums.RequirementResponseType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
