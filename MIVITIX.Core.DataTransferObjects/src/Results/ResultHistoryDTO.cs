/*
 * Holds one row of result history: the order, the patient's name and birth date, and the test with
 * its status, result type and scale.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultHistoryDTO : LISDTO
    {
        /// <summary>
        /// OrderDate and BirthDate are nullable, so a row may carry neither.
        /// </summary>
        public DateTime? OrderDate { get; set; }
        public string FirstName { get; set; }
        public TestStatus Status { get; set; }
        public string LastName { get; set; }
        public string OrderCode { get; set; }
        public int PatientId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }

        public ResultType ResultType { get; set; }
        public int ResultScale { get; set; }
        public int OrderId { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
