using System;
using System.IO;
using System.Text;
using MIVITIX.LIS.Drive.Google;
using Xunit;

namespace MIVITIX.LIS.Drive.Google.Tests
{
    // Drive itself is not reachable from the tests (network only on loopback); the key is read locally.
    public class GoogleDriveServiceTests
    {
        [Fact]
        public void AKeyThatIsNoServiceAccountKeyIsRefused()
        {
            Assert.ThrowsAny<Exception>(() => GoogleDriveService.FromStream(new MemoryStream(Encoding.UTF8.GetBytes("{\"type\":\"none\"}"))));
            Assert.Throws<ArgumentNullException>(() => GoogleDriveService.FromStream(null));
        }
    }
}
