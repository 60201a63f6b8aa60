/*
 * Describes a physician for order entry. It is built empty or copied from a Physician entity, and
 * its name is rendered either with a fixed comma or with the comma only when both parts are
 * present.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

    /// <summary>
    /// <see cref="Physician"/> data transfer object
    /// </summary>
    public class PhysicianDTO : LISDTO
    {
        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string NPI { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Always inserts ", ", so last "L" with a null first name gives "L, ".
        /// </summary>
        public string FullName => $"{this.LastName}, {this.FirstName}";

        public PhysicianDTO()
        {
        }

        /// <summary>
        /// Copies only Id, Code, NPI, first and last names, Phone and Active. MiddleName, City and
        /// State stay null. A null entity throws on the first read.
        /// </summary>
        public PhysicianDTO(Physician p)
        {
            this.Id = p.Id;
            this.Code = p.Code;
            this.NPI = p.NPI;
            this.FirstName = p.FirstName;
            this.LastName = p.LastName;
            this.Phone = p.Phone;
            this.Active = p.Active;
        }

        public override string ToString()
        {
            // Adds the comma only when both names are non-empty.
            return this.LastName + (!string.IsNullOrEmpty(this.FirstName) && !string.IsNullOrEmpty(this.LastName) ? ", " : "") + this.FirstName;
        }
    }
}
