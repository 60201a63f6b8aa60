using System;
using System.IO;
using MIVITIX.LIS.Windows.MSDTC;
using MIVITIX.LIS.Windows.MSDTC.Enums;
using MIVITIX.LIS.Windows.MSDTC.Exceptions;
using Xunit;

namespace MIVITIX.LIS.Windows.Tests
{
    /// <summary>
    /// Mono keeps HKEY_LOCAL_MACHINE in files under MONO_REGISTRY_PATH; the tests point it at a folder beside them,
    /// emptied before anything in the process opens the registry (Mono writes the keys back as late as finalization).
    /// </summary>
    public class MsdtcManagerTests
    {
        static MsdtcManagerTests()
        {
            string registryFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry");
            if (Directory.Exists(registryFolder))
            {
                Directory.Delete(registryFolder, true);
            }

            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryFolder);
        }

        [Fact]
        public void NetworkDtcAccessAndRpcSettingsAreWrittenAndReadBack()
        {
            var manager = new MsdtcManager();

            manager.SetNetworkDtcAccessStatus(NetworkDtcAccessStatus.Enabled);
            manager.SetNetworkDtcAccessInboundStatus(NetworkDtcAccessInboundStatus.Enabled);
            manager.SetTurnOffRpcSecurityStatus(TurnOffRpcSecurityStatus.Enabled);

            Assert.Equal(NetworkDtcAccessStatus.Enabled, manager.GetNetworkDtcAccessStatus());
            Assert.Equal(NetworkDtcAccessInboundStatus.Enabled, manager.GetNetworkDtcAccessInboundStatus());
            Assert.Equal(TurnOffRpcSecurityStatus.Enabled, manager.GetTurnOffRpcSecurityStatus());
        }

        [Fact]
        public void ASettingNeverWrittenFailsAsMsdtcException()
        {
            var manager = new MsdtcManager();

            Assert.Throws<MsdtcException>(() => manager.GetAllowOnlySecureRpcCallsStatus());
        }
    }
}
