using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Net;
using App.Licensing;
using LicenseService;
using MIVITIX.LIS.System.Core.Enums.Account;
using MIVITIX.LIS.System.Core.Enums.Licenses;
using MIVITIX.LIS.System.Exceptions;
using MIVITIX.LIS.System.Server.Services;
using Licenses = MIVITIX.LIS.System.Server.Services.LicenseService;
using Xunit;

namespace MIVITIX.LIS.System.Server.Tests
{
    public class LicenseServiceClientTests
    {
        [Fact]
        public void RefusedLicenceCheckEndsBlockedAndDownloadsNothing()
        {
            using (var service = new RefusingLicenseServer())
            {
                var client = new LicenseServiceClient(service.Url);

                LicenseResponse status = client.GetLicenseStatus(Guid.NewGuid(), Guid.NewGuid(), new byte[] { 1, 2, 3 });
                ApiResponse<global::System.Collections.Generic.IEnumerable<Core.Licenses.License>> licenses = client.GetLicenses(Guid.NewGuid());
                ApiResponse<AccountStatus> account = client.GetAccountStatus(Guid.NewGuid());

                Assert.Equal(LicenseStatus.Blocked, status.Status);
                Assert.Null(status.Version);
                Assert.False(licenses.HasResult);
                Assert.Equal(AccountStatus.Unknown, account.Result);
                Assert.Equal(3, service.RequestCount);
            }
        }

        [Fact]
        public void UnreachableServiceFailsTheRequestInsteadOfAnsweringAStatus()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var client = new LicenseServiceClient("http://127.0.0.1:" + closedPort + "/");

            // LicenseService.VerifyLicenseOnline turns this failure into LicenseStatus.Offline.
            Assert.ThrowsAny<HttpRequestException>(() => client.GetLicenseStatus(Guid.NewGuid(), Guid.NewGuid(), new byte[] { 1 }));
        }
    }

    public class NothingStoredTests
    {
        [Fact]
        public void WithoutAStoredLicenceOrServiceUrlNothingPasses()
        {
            Guid licenseId = Guid.NewGuid();

            Assert.Throws<MissingLicenseException>(() => Licenses.Instance.SetLicense(licenseId));
            Assert.Throws<MissingLicenseException>(() => Licenses.Instance.GetOfflineStatus(licenseId));
            Assert.Throws<InvalidOperationException>(() => Licenses.Instance.GetLicenseStatus());
            Assert.Throws<MissingProfileException>(() => ProfileService.Instance.SetProfile(Guid.NewGuid()));
            Assert.Equal(AccountStatus.Invalid, AccountService.Instance.GetAccountStatus(Guid.NewGuid()));
        }
    }
}
