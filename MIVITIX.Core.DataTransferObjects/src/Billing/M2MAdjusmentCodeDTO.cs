/*
 * Holds one adjustment code with its group code and an amount. It adds value-based equality across
 * all six members, Id included, and a hash code built from the same members so the two stay
 * consistent.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing {

    public class M2MAdjusmentCodeDTO : LISDTO {
        public string Code { get; set; }
        public string Description { get; set; }
        public string GroupCode { get; set; }
        public string GroupCodeDescription { get; set; }
        public decimal Amount { get; set; }

        /// <summary>
        /// A typed overload of Equals. Null returns false and the same instance returns true.
        /// Otherwise every member must match: strings compare ordinally and case-sensitively, and
        /// two null strings count as equal.
        /// </summary>
        public bool Equals(M2MAdjusmentCodeDTO other) {
            if (other == null) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            return this.Id == other.Id &&
                   this.Code == other.Code &&
                   this.Description == other.Description &&
                   this.GroupCode == other.GroupCode &&
                   this.GroupCodeDescription == other.GroupCodeDescription &&
                   this.Amount == other.Amount;
        }

        /// <summary>
        /// Starts at 17 and, for each member in the same order Equals checks, multiplies by 31 and
        /// adds that member's hash. A null string adds 0. The unchecked block lets the
        /// multiplications wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int hash = 17;
                hash = hash * 31 + this.Id.GetHashCode();
                hash = hash * 31 + (this.Code?.GetHashCode() ?? 0);
                hash = hash * 31 + (this.Description?.GetHashCode() ?? 0);
                hash = hash * 31 + (this.GroupCode?.GetHashCode() ?? 0);
                hash = hash * 31 + (this.GroupCodeDescription?.GetHashCode() ?? 0);
                hash = hash * 31 + this.Amount.GetHashCode();
                return hash;
            }
        }
    }
}
