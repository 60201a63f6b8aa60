using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Win32;

namespace MIVITIX.LIS.Windows.Registry {
    /// <summary>
    /// Wraps one base or given key; Dispose closes that key, so a key passed in is owned by this
    /// instance afterwards.
    /// </summary>
    public sealed class RegistryService : IDisposable {

        private readonly RegistryKey _registryKey;

        #region Constructors

        /// <summary>
        /// Defaults to HKEY_CURRENT_USER.
        /// </summary>
        public RegistryService() {
            _registryKey = Microsoft.Win32.Registry.CurrentUser;
        }

        /// <summary>
        /// The view picks the 32- or 64-bit registry; on 64-bit Windows the wrong view reads
        /// redirected keys.
        /// </summary>
        public RegistryService(RegistryHive hive, RegistryView view) {
            _registryKey = RegistryKey.OpenBaseKey(hive, view);
        }

        public RegistryService(RegistryKey registryKey) {
            _registryKey = registryKey ?? throw new ArgumentNullException(nameof(registryKey));
        }

        #endregion

        public bool ExistSubKey(string path) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            return _registryKey.OpenSubKey(path) != null;
        }

        /// <summary>
        /// A null entry name becomes the empty string, which checks the key's default value.
        /// </summary>
        public bool ExistSubKey(string path, string entryName) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            var reg = _registryKey.OpenSubKey(path);
            var value = reg?.GetValue(entryName ?? string.Empty);

            return value != null;
        }

        /// <summary>
        /// Returns without change when the key already exists.
        /// </summary>
        public void CreateSubKey(string path) {
            var existKey = _registryKey.OpenSubKey(path);

            if (existKey != null) {
                return;
            }

            var reg = _registryKey.CreateSubKey(path);
        }

        public void DeleteSubKey(string path) {
            _registryKey.DeleteSubKey(path);
        }

        public void DeleteSubKeyTree(string path) {
            _registryKey.DeleteSubKeyTree(path);
        }

        /// <summary>
        /// Opens for writing, creating the key when it is absent; the registry type is inferred
        /// from the runtime type of value.
        /// </summary>
        public void SetValue<T>(string path, string entryName, T value) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            var reg = _registryKey.OpenSubKey(path, true) ??
                _registryKey.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);

            if (reg == null) {
                return;
            }

            reg.SetValue(entryName, value);
        }

        public void DeleteValue(string path, string entryName) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            if (entryName == null) {
                throw new ArgumentNullException(nameof(entryName));
            }

            // A missing key is ignored, but a missing value makes DeleteValue throw.
            _registryKey.OpenSubKey(path, true)?.DeleteValue(entryName);
        }


        /// <summary>
        /// A missing entry returns null, so the cast throws for a value type such as int and gives
        /// null for a reference type.
        /// </summary>
        public T GetValue<T>(string path, string entryName) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            var reg = _registryKey.OpenSubKey(path);

            if (reg == null) {
                throw new Exception("Invalid path.");
            }

            // The cast is a straight unboxing: a DWORD entry read as long or a string entry read
            // as int throws InvalidCastException.
            var result = (T)reg.GetValue(entryName);

            return result;
        }

        public IEnumerable<string> GetSubKeyNames(string path) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            var key = _registryKey.OpenSubKey(path);

            // A missing key yields an empty sequence rather than an error.
            return key?.GetSubKeyNames() ?? Enumerable.Empty<string>();
        }

        public RegistryValueKind GetEntryKind(string path, string entryName) {
            if (path == null) {
                throw new ArgumentNullException(nameof(path));
            }

            var key = _registryKey.OpenSubKey(path);

            if (key == null) {
                // Unlike GetSubKeyNames, a missing key throws here.
                throw new InvalidOperationException();
            }

            var kind = key.GetValueKind(entryName);

            return kind;
        }

        /// <summary>
        /// Looks at values directly on the wrapped key, not on a subkey.
        /// </summary>
        public RegistryValueKind GetEntryKind(string entryName) {
            var kind = _registryKey.GetValueKind(entryName);

            return kind;
        }

        /// <summary>
        /// Closing a predefined base key such as CurrentUser is allowed and does not affect other
        /// handles to it.
        /// </summary>
        public void Dispose() {
            _registryKey?.Dispose();
        }
    }
}
