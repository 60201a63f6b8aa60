/*
 * Describes a physician contact by code, names, NPI and phone, and offers two ways to render the
 * name.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians
{
    using global::System.Linq.Expressions;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

    /// <summary>
    /// Physician contact data transfer object
    /// </summary>
    public class PhysicianContactDTO : LISDTO
    {
        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public string NPI { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Always puts ", " between the names, so an empty first name gives "L, ".
        /// </summary>
        public string FullName => $"{this.LastName}, {this.FirstName}";

        public override string ToString()
        {
            // Adds the comma only when both names are non-empty, so "L" with no first name gives
            // just "L".
            return this.LastName + (!string.IsNullOrEmpty(this.FirstName) && !string.IsNullOrEmpty(this.LastName) ? ", " : "") + this.FirstName;
        }
    }
}
