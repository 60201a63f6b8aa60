/*
 * Extension helpers on ActionLog: one resolves the name to show for the user, the other copies an
 * entity's Id onto the foreign-key field of the matching log subclass.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class ActionLogExtension
    {
        public static string GetUserName(this ActionLog self)
        {
            // An Employee-linked log takes the employee's Username; otherwise the stored
            // LisOnlineUserName is returned, which may itself be null.
            return self.Employee == null ? self.LisOnlineUserName : self.Employee.Username;
        }

        public static void SetCustomInfo<T>(this ActionLog self, T entity)
        {
            // Reads Id by reflection, so the runtime type of entity must have a public Id property
            // holding an int; the unboxing cast fails for any other type, such as long.
            var id = (int)entity.GetType().GetProperty("Id").GetValue(entity);

            // LogType must agree with the concrete subclass of self, because each branch uses an
            // 'as' cast and a mismatch gives null before the assignment; Results and
            // MicrobiologyResults both store the id as OrderId.
            switch (self.LogType)
            {
                case LogType.Requisition:
                    (self as RequisitionActionLog).RequisitionId = id;
                    break;
                case LogType.Order:
                    (self as OrderActionLog).OrderId = id;
                    break;
                case LogType.Patient:
                    (self as PatientActionLog).PatientId = id;
                    break;
                case LogType.Results:
                    (self as ResultsActionLog).OrderId = id;
                    break;
                case LogType.StandingOrder:
                    (self as StandingOrderActionLog).StandingOrderId = id;
                    break;
                case LogType.MicrobiologyResults:
                    (self as MicrobiologyResultsActionLog).OrderId = id;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
