using System;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles;
using Xunit;

namespace MIVITIX.LIS.System.Core.Tests
{
    public class ProfileMetadataTableTests
    {
        private static readonly Guid Id = Guid.NewGuid();

        [Fact]
        public void AddUpdateAndDeleteKeepOneEntryPerIdentifier()
        {
            var table = new ProfileMetadataTable();
            table.Add(new ProfileMetadata { Identifier = Id, Name = "Main lab", Type = ProfileType.Local });

            table.Update(new ProfileMetadata { Identifier = Id, Name = "Main lab (SSH)", Type = ProfileType.Remote });

            ProfileMetadata entry = Assert.Single(table.Metadatas);
            Assert.Equal("Main lab (SSH)", entry.Name);
            Assert.Equal(ProfileType.Remote, entry.Type);
            Assert.True(table.Exist(Id));

            table.Delete(Id);
            Assert.False(table.Exist(Id));
            Assert.Empty(table.Metadatas);
        }

        [Fact]
        public void AddOfAKnownIdentifierAndUpdateOfAnUnknownOneAreRefused()
        {
            var table = new ProfileMetadataTable();
            table.Add(new ProfileMetadata { Identifier = Id, Name = "Main lab" });

            Assert.Throws<InvalidOperationException>(() => table.Add(new ProfileMetadata { Identifier = Id, Name = "Other" }));
            Assert.Throws<InvalidOperationException>(() => table.Update(new ProfileMetadata { Identifier = Guid.NewGuid() }));
            Assert.Throws<ArgumentNullException>(() => table.Add(null));
            Assert.Equal("Main lab", Assert.Single(table.Metadatas).Name);
        }
    }
}
