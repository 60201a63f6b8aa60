/*
 * Declares which order-test properties go into result audit entries. Related records such as the
 * test, the releasing employee, the valid run and the physician are turned into readable text, and
 * critical-result data and additional result info are each folded into one string. The bypass rule
 * set at the end of the constructor leaves order tests without runs out of this audit. Each entry
 * is stamped with the order test's Id, and the valid run's result goes through
 * ToInvariantResultValue so numbers appear rounded in an invariant format.
 */
using System;
using System.Globalization;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests
{
    public class M2MOrderTestAuditMap: AuditEntityMap<M2MOrderTest, ResultAuditEntry>
    {
        public M2MOrderTestAuditMap()
        {
            IncludeForeignProperty(x=>x.Test, x=> $"{x.Code} - {x.Name}");
            Include(x=>x.Level);
            Include(x=>x.Status);
            Include(x=>x.MarkedForRerun);
            Include(x=>x.EnteredManually);
            Include(x=>x.Comments);
            Include(x=>x.Cancelled);
            Include(x=>x.CancelledDate);
            Include(x=>x.CanceledComments);
            Include(x=>x.Released);
            Include(x=>x.PreliminaryReleased);
            Include(x=>x.Reviewed);
            IncludeForeignProperty(x=>x.ReleasedBy, employee => $"{employee.LastName}, {employee.FirstName}");
            Include(x=>x.ReleasedDate);
            Include(x=>x.PreliminaryReleasedDate);
            Include(x=>x.ReviewedDate);
            Include(x=>x.BillingLevel);
            // The valid run is shown as run number, formatted result and flag, and unlike the
            // other related records it is given an explicit "Valid Run" argument.
            IncludeForeignProperty(x=>x.ValidRun, x=>$"Run: {x.RunNumber}  Result: {ToInvariantResultValue(x)}  Flag: {x.Flag}", "Valid Run");
            IncludeForeignProperty(x=>x.Physician, p => $"{p.LastName}, {p.FirstName}");
            Include(x=>x.ReferenceRange);
            Include(x=>x.MeasuringUnit);
            Include(x=>x.AlphaResultCode);
            Include(x=>x.MedicalNecessityType);
            Include(x=>x.ClinicalRangeComment);
            Include(x=> x.CriticalResultData, x=> $"Properly Labeled: {x.ProperlyLabeled},  Specimen Integrity: {x.SpecimenIntegrity},  Confirmation Reason: {x.ConfirmationReason},  Comment: {x.Comments}");
            Include(x=> x.UpdatedResultAdditionalInfo, x=> $"{x.InternalComments} - {x.ReportComments}");
            Include(x=>x.ReferenceLabStatus);
            Include(x=>x.ReferenceLabBillingType);
            Include(x=>x.PlacerOrderNumber);
            Include(x=>x.SentToReferenceLabDate);
            SetByPassAudit(BypassAudit());
        }

        private Func<M2MOrderTest, bool> BypassAudit()
        {
            // True means skip: a null entity, a null Runs collection or an empty one all bypass
            // this audit.
            return entity => entity?.Runs == null || !entity.Runs.Any();
        }

        protected override void UpdateAuditEntry(M2MOrderTest entity, ref ResultAuditEntry auditEntry)
        {
            auditEntry.M2MOrderTestId = entity.Id;
        }

        #region " Helpers "

        private string ToInvariantResultValue(TestRun x)
        {
            var ldType = x.Parent?.Test?.ResultType;
            var ldCategory = x.Parent?.Test?.Type;
            // Result is used only when the test's ResultType has the Alpha flag and its Type has
            // the LookUp flag, otherwise SpecialResult is used; a missing Parent or Test makes
            // both nullable values null, so the flag checks fail and SpecialResult is chosen.
            var lsValue = (ldType & ResultType.Alpha) == ResultType.Alpha && (ldCategory & TestType.LookUp) == TestType.LookUp ? x.Result : x.SpecialResult;

            if (decimal.TryParse(lsValue, NumberStyles.Number, CultureInfo.InvariantCulture, out var ldValue))
            {
                // Scale comes from the test when it is zero or more, else 9; decimal.Round rounds
                // halves to even, so "2.345" at scale 2 gives "2.34" and "1,234.5678" gives
                // "1234.57", while strings that do not parse, including null, come back unchanged.
                var liScale = x.Parent is {Test.ResultScale :>= 0} ? x.Parent.Test.ResultScale : 9;
                lsValue = decimal.Round(ldValue, liScale).ToString(CultureInfo.InvariantCulture);
            }

            return lsValue;
        }

        #endregion
    }
}
