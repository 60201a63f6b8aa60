/*
 * Holds a client's name, code, contact and address data, plus a per-diem rate. It builds display
 * addresses from the parts, and two instances are equal when their Id values match.
 */
namespace MIVITIX.Core.DataTransferObjects.Reports.Common
{
    public class ClientDTO : LISDTO
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string ZipCodeExtra { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// "Springfield", "IL", "62701" gives "Springfield, IL 62701"; ZipCodeExtra is not
        /// included.
        /// </summary>
        public string AddressLineTwo => City + ", " + State + " " + ZipCode;
        public string FullAddress => Address + " " + AddressLineTwo;

        public float PerDiemRate { get; set; }

        /// <summary>
        /// Only Id, from the base type, is compared, so two objects with different names but the
        /// same Id are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ClientDTO comparer = obj as ClientDTO;
            if (comparer == null)
            {
                return false;
            }

            return comparer.Id == this.Id;
        }

        /// <summary>
        /// Uses only Id, to stay consistent with Equals when clients are used as dictionary keys or
        /// in sets.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
