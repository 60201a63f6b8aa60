/*
 * Procedure performed on an ordered test, with action date, employee, procedure and comments.
 * Equals defines the sameness used by MicrobiologyResultTestDTO.HasProcedureChange and ignores
 * HasComment and the Employee object.
 */
using System;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures
{
    public class OrderTestProcedureDTO : LISDTO
    {
        public bool HasComment { get; set; }
        public DateTime? ActionDate { get; set; }
        public int? EmployeeId { get; set; }
        public EmployeeDto Employee { get; set; }
        public ProcedureDTO Procedure { get; set; }
        public string Comments { get; set; }

        public override bool Equals(object obj)
        {
            var objToCompare = obj as OrderTestProcedureDTO;
            if (objToCompare == null) return false;
            // Nullable ActionDate and EmployeeId match when both are null. Procedure must be set
            // on both objects, or reading Procedure.Id throws NullReferenceException.
            if (ActionDate == objToCompare.ActionDate && EmployeeId == objToCompare.EmployeeId && Procedure.Id == objToCompare.Procedure.Id && string.CompareOrdinal(Comments, objToCompare.Comments) == 0)
                return true;
            return false;
        }
    }
}
