/*
 * Exposes whether a case is actively holding results. IsOnHoldResult is true only when HoldResult
 * is set and Status is Open. For example, HoldResult true with any other status gives false.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Common.Cases
{
    public class CaseReleaseDTO : LISDTO
    {
        public string Code { get; set; }
        public bool HoldResult { get; set; }
        public CaseStatus Status { get; set; }
        public bool IsOnHoldResult => this.HoldResult && this.Status == CaseStatus.Open;
    }

}
