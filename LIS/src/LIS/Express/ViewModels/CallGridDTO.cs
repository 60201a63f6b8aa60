/*
 * Flat row shape for a call grid, holding contact, call rule, order and patient fields that
 * AutoMapper fills from a call record by matching property names.
 */
using MIVITIX.Core.DataTransferObjects;
using System;

namespace LIS.Express.ViewModels
{
    public class CallGridDTO : LISDTO
    {
        public CallGridDTO() { }
        
        public string ContactName { get; set; }
        public string ContactPhone { get; set; }
        public string ContactHash { get; set; }
        public int CallRuleId { get; set; }
        public string CallRuleName { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// CallTime and PatientBirthDate are nullable, so a row can lack either value.
        /// </summary>
        public Nullable<DateTime> CallTime { get; set; }
        public string PatientClientName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public Nullable<DateTime> PatientBirthDate { get; set; }
        public string OrderCode { get; set; }
        public int PatientClientId { get; set; }
        public int PatientId { get; set; }
    }
}
