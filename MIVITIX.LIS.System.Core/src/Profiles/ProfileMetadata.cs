using System;
using MIVITIX.LIS.System.Core.Enums.Profiles;

namespace MIVITIX.LIS.System.Core.Profiles
{
    /// <summary>
    /// Summary of a profile kept in a ProfileMetadataTable. Two instances are equal when their
    /// identifiers match, even if name or type differ.
    /// </summary>
    public class ProfileMetadata
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the identifier.
        /// </summary>
        /// <value>
        ///     The identifier.
        /// </value>
        public Guid Identifier { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the type.
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        public ProfileType Type { get; set; }

        #endregion

        #region Equality implemetation

        /// <summary>
        ///     Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal to an existing instance.
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // An instance of a derived type never equals a base instance, even with the same
            // identifier.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((ProfileMetadata)obj);
        }

        /// <summary>
        ///     Determines whether the specified profile is equal to the current profile.
        /// </summary>
        /// <param name="other">The profile to compare with the current profile.</param>
        /// <returns>
        ///     <c>true</c> if the specified profile is equal to the current profile; otherwise, <c>false</c>.
        /// </returns>
        protected bool Equals(ProfileMetadata other)
        {
            // Only the identifier is compared. Name and type do not take part.
            return Identifier.Equals(other.Identifier);
        }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///     A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Unchecked lets the multiply-by-397 steps wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = Identifier.GetHashCode();
                // The hash mixes name and type although Equals ignores them, so two equal entries
                // with different names can hash differently. A null name adds zero.
                hashCode = hashCode * 397 ^ (Name != null ? Name.GetHashCode() : 0);
                hashCode = hashCode * 397 ^ ((int)Type);
                return hashCode;
            }
        }

        #endregion
    }
}
