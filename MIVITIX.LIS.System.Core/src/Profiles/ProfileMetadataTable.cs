using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.System.Core.Profiles
{
    /// <summary>
    /// List of profile summaries, each identifier held at most once when added through Add.
    /// </summary>
    public class ProfileMetadataTable
    {
        #region Construction

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProfileMetadataTable" /> class.
        /// </summary>
        public ProfileMetadataTable()
        {
            Metadatas = new List<ProfileMetadata>();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the metadatas.
        /// </summary>
        /// <value>
        ///     The metadatas.
        /// </value>
        public IList<ProfileMetadata> Metadatas { get; set; }

        /// <summary>
        ///     Gets or sets the hash.
        /// </summary>
        /// <value>
        ///     The hash.
        /// </value>
        public byte[] Hash { get; set; }

        #endregion

        #region Methods

        /// <summary>
        ///     Adds the specified metadata.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <exception cref="ArgumentNullException">The metadata is null.</exception>
        /// <exception cref="InvalidOperationException">A profile with the same identifier is already in the list.</exception>
        public void Add(ProfileMetadata metadata)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // Duplicates are decided by identifier alone, so a second entry with an existing
            // identifier is rejected whatever its name or type.
            if (Metadatas.Any(m => m.Identifier == metadata.Identifier)){
                throw new InvalidOperationException();
            }
            Metadatas.Add(metadata);
        }

        /// <summary>
        ///     Updates the specified metadata.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <exception cref="ArgumentNullException">The metadata is null.</exception>
        /// <exception cref="InvalidOperationException">The profile is not in the list.</exception>
        public void Update(ProfileMetadata metadata)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // IndexOf relies on Equals, so the entry whose identifier matches is found and
            // replaced by the new object with its new name and type.
            var index = Metadatas.IndexOf(metadata);
            // IndexOf returns -1 when no entry matches, so the update fails rather than adding a
            // new entry.
            if (index <= -1)
            {
                throw new InvalidOperationException();
            }
            Metadatas[index] = metadata;
        }

        /// <summary>
        ///     Determines whether the specified profile identifier exist.
        /// </summary>
        /// <param name="profileId">The profile identifier.</param>
        public bool Exist(Guid profileId)
        {
            // Returns false on an empty list.
            return Metadatas.Any(m => m.Identifier == profileId);
        }

        /// <summary>
        ///     Deletes the specified profile identifier.
        /// </summary>
        /// <param name="profileId">The profile identifier.</param>
        public void Delete(Guid profileId)
        {
            // Removes only the first entry with the identifier and stops there. An identifier that
            // is not present leaves the list unchanged without an error.
            for (var index = 0; index < Metadatas.Count; index++)
            {
                var metadata = Metadatas[index];
                if (metadata.Identifier != profileId)
                {
                    continue;
                }

                Metadatas.RemoveAt(index);
                break;
            }
        }

        #endregion
    }
}
