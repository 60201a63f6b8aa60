using System;
using System.ServiceProcess;

using FirewallInterop;

using MIVITIX.LIS.Windows.Firewall;
using MIVITIX.LIS.Windows.Firewall.Enums;
using MIVITIX.LIS.Windows.MSDTC.Exceptions;
using MIVITIX.LIS.Windows.Registry;

using Microsoft.Win32;

namespace MIVITIX.LIS.Windows.MSDTC {
    public partial class MsdtcManager {
        /// <summary>
        /// Opened on HKEY_LOCAL_MACHINE, so writes need administrative rights.
        /// </summary>
        private readonly RegistryService _registry;
        private readonly int _serviceTimeout;

        /// <summary>
        /// Set by every successful registry write and cleared only after a full restart, so
        /// ApplyChanges restarts the service only when settings changed.
        /// </summary>
        private bool _applyChanges;

        /// <summary>
        /// The timeout is in milliseconds and covers the whole stop-and-start sequence, not each
        /// step.
        /// </summary>
        public MsdtcManager(int timeout = 1000) {
            // Uses the native view on 64-bit systems so a 32-bit process does not hit the
            // WOW6432Node copy of the settings.
            var view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;

            _registry = new RegistryService(RegistryHive.LocalMachine, view);
            _serviceTimeout = timeout;
        }

        #region Get/Set Registry values

        #region Security - Network DTC Access

        /// <summary>
        /// Each getter reads a DWORD and casts it to the enum; a value outside the enum range is
        /// returned as an undefined member.
        /// </summary>
        public Enums.NetworkDtcAccessStatus GetNetworkDtcAccessStatus() {
            return (Enums.NetworkDtcAccessStatus)GetRegistryValue(MsdtcPath, SecurityNetworkDtcAccess);
        }

        public void SetNetworkDtcAccessStatus(Enums.NetworkDtcAccessStatus status) {
            // Settings are stored as int so the registry entry is written as a DWORD; they take
            // effect only after ApplyChanges.
            SetRegistryValue(MsdtcPath, SecurityNetworkDtcAccess, (int)status);
        }

        public Enums.NetworkDtcAccessTransactionsStatus GetNetworkDtcAccessTransactionsStatus() {
            return (Enums.NetworkDtcAccessTransactionsStatus)GetRegistryValue(MsdtcPath,
                SecurityNetworkDtcAccessTransactions);
        }

        public void SetNetworkDtcAccessTransactionsStatus(
            Enums.NetworkDtcAccessTransactionsStatus status) {
            SetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessTransactions, (int)status);
        }

        public Enums.NetworkDtcAccessAdmin GetNetworkDtcAccessAdmin() {
            return (Enums.NetworkDtcAccessAdmin)GetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessAdmin);
        }

        public void SetNetworkDtcAccessAdmin(Enums.NetworkDtcAccessAdmin status) {
            SetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessAdmin, (int)status);
        }

        public Enums.NetworkDtcAccessClients GetNetworkDtcAccessClients() {
            return (Enums.NetworkDtcAccessClients)GetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessClients);
        }

        public void SetNetworkDtcAccessClients(Enums.NetworkDtcAccessClients status) {
            SetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessClients, (int)status);
        }

        public Enums.NetworkDtcAccessInboundStatus GetNetworkDtcAccessInboundStatus() {
            return (Enums.NetworkDtcAccessInboundStatus)GetRegistryValue(MsdtcPath,
                SecurityNetworkDtcAccessInbound);
        }

        public void SetNetworkDtcAccessInboundStatus(Enums.NetworkDtcAccessInboundStatus status) {
            SetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessInbound, (int)status);
        }

        public Enums.NetworkDtcAccessOutboundStatus GetNetworkDtcAccessOutboundStatus() {
            return (Enums.NetworkDtcAccessOutboundStatus)GetRegistryValue(
                MsdtcPath, SecurityNetworkDtcAccessOutbound);
        }

        public void SetNetworkDtcAccessOutboundStatus(Enums.NetworkDtcAccessOutboundStatus status) {
            SetRegistryValue(MsdtcPath, SecurityNetworkDtcAccessOutbound, (int)status);
        }

        #endregion

        #region Security - RPC Settings

        /// <summary>
        /// RPC settings live under a different key than the network access settings.
        /// </summary>
        public Enums.FallbackToUnsecureRPCIfNecessaryStatus GetFallbackToUnsecureRpcIfNecessary() {
            return (Enums.FallbackToUnsecureRPCIfNecessaryStatus)
                        GetRegistryValue(MsdtcSecurityPath, FallbackToUnsecureRpcIfNecessary);
        }

        public void SetFallbackToUnsecureRpcIfNecessaryStatus(Enums.FallbackToUnsecureRPCIfNecessaryStatus status) {
            SetRegistryValue(MsdtcSecurityPath, FallbackToUnsecureRpcIfNecessary, (int)status);
        }

        public Enums.AllowOnlySecureRpcCallsStatus GetAllowOnlySecureRpcCallsStatus() {
            return (Enums.AllowOnlySecureRpcCallsStatus)GetRegistryValue(MsdtcSecurityPath,
                AllowOnlySecureRpcCalls);
        }

        public void SetAllowOnlySecureRpcCallsStatus(Enums.AllowOnlySecureRpcCallsStatus status) {
            SetRegistryValue(MsdtcSecurityPath, AllowOnlySecureRpcCalls, (int)status);
        }

        public Enums.TurnOffRpcSecurityStatus GetTurnOffRpcSecurityStatus() {
            return (Enums.TurnOffRpcSecurityStatus)GetRegistryValue(
                MsdtcSecurityPath, TurnOffRpcSecurity);
        }

        public void SetTurnOffRpcSecurityStatus(Enums.TurnOffRpcSecurityStatus status) {
            SetRegistryValue(MsdtcSecurityPath, TurnOffRpcSecurity, (int)status);
        }

        #endregion

        #endregion

        #region Msdtc service

        public ServiceControllerStatus GetServiceStatus() {
            try {
                // Any failure here, such as the service not being installed, surfaces as
                // MsdtcException.
                var controller = new ServiceController(ServiceNames.ServiceName);
                return controller.Status;
            }
            catch (Exception ex) {
                // Only the message and the inner exception of ex are kept, so the original stack
                // trace and exception type are dropped.
                throw new MsdtcException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Restarts the service so the service picks up the new registry values; does nothing when
        /// no setting was written.
        /// </summary>
        public void ApplyChanges() {
            if (!_applyChanges) {
                return;
            }

            var controller = new ServiceController(ServiceNames.ServiceName);

            try {
                // Environment.TickCount is in milliseconds, which matches the configured timeout.
                var startTicks = Environment.TickCount;
                var serviceTimeout = TimeSpan.FromMilliseconds(_serviceTimeout);

                // A service that is already stopped reports CanStop false, so it is only started.
                if (controller.CanStop) {
                    controller.Stop();
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, serviceTimeout);
                }

                var stopTicks = Environment.TickCount;
                // Start gets only what the stop left. Example: a 1000 ms timeout with a 600 ms
                // stop leaves 400 ms for start.
                serviceTimeout = TimeSpan.FromMilliseconds(_serviceTimeout - (stopTicks - startTicks));

                controller.Start();
                // WaitForStatus throws a timeout exception when the state is not reached, which
                // leaves the flag set so a later call tries again.
                controller.WaitForStatus(ServiceControllerStatus.Running, serviceTimeout);

                _applyChanges = false;
            }
            catch (Exception ex) {
                throw new MsdtcException(ex.Message, ex.InnerException);
            }
        }

        #endregion

        #region FirewallGroupRules

        /// <summary>
        /// Rule groups are matched by the service display name, not by its short name.
        /// </summary>
        public void EnableFirewallGroupRule(FirewallProfileType profileType) {
            var manager = new FirewallManager();

            manager.EnableRuleGroup(profileType, ServiceNames.ServiceDisplayName);
        }

        public void DisableFirewallGroupRule(FirewallProfileType profileType) {
            var manager = new FirewallManager();

            manager.DisableRuleGroup(profileType, ServiceNames.ServiceDisplayName);
        }

        #endregion

        #region Private

        /// <summary>
        /// A missing entry throws during the unboxing cast, and the error is rethrown as
        /// MsdtcException.
        /// </summary>
        private int GetRegistryValue(string path, string name) {
            try {
                return _registry.GetValue<int>(path, name);
            }
            catch (Exception ex) {
                throw new MsdtcException(ex.Message, ex.InnerException);
            }
        }

        private void SetRegistryValue(string path, string name, object value) {
            try {
                _registry.SetValue(path, name, value);
                // Set only after the write succeeds, so a failed write does not trigger a restart.
                _applyChanges = true;
            }
            catch (Exception ex) {
                throw new MsdtcException(ex.Message, ex.InnerException);
            }
        }

        #endregion
    }
}
