/*
 * Keeps a 256-byte key block and a configuration blob together in one file under the common
 * application data folder. The file is read once, when the single instance is created, and split
 * into the first 256 bytes (the key) and the remainder (the configuration). Setting either
 * property rewrites the whole file. Because both values share that file, a write always stores the
 * other value's current state as well.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using App.Management;

namespace MIVITIX.LIS.System.Providers
{
	public class FileConfigurationProvider
	{
		private const int FileProviderHeaderSize = 256;

		private static FileConfigurationProvider m_Instance;

		private byte[] m_Key;
		private byte[] m_Configuration;

		private FileConfigurationProvider()
		{
			string filepath = GetConfigurationFilePath();
			if (File.Exists(filepath))
			{
				byte[] filedata = File.ReadAllBytes(filepath);

				// Both values are filled only when the file is longer than 256 bytes, otherwise
				// both stay null. For example, a 300-byte file gives a 256-byte key and 44 bytes
				// of configuration.
				if (filedata.Length > FileProviderHeaderSize)
				{
					m_Key = new byte[FileProviderHeaderSize];
					Array.Copy(filedata, m_Key, FileProviderHeaderSize);
				}

				if (filedata.Length - FileProviderHeaderSize > 0)
				{
					m_Configuration = new byte[filedata.Length - FileProviderHeaderSize];
					Array.Copy(filedata, FileProviderHeaderSize, m_Configuration, 0, m_Configuration.Length);
				}
			}
		}

		public byte[] Configuration
		{
			get { return m_Configuration; }
			set
			{
				m_Configuration = value;
				SaveAll();
			}
		}

		public static FileConfigurationProvider Instance => m_Instance ?? (m_Instance = new FileConfigurationProvider());

		public byte[] Key
		{
			get { return m_Key; }
			set
			{
				m_Key = value;
				SaveAll();
			}
		}

		public void Reset()
		{
			// Each setter saves, so this writes the file twice. Afterwards the file holds 256 zero
			// bytes and no configuration.
			Key = null;
			Configuration = null;
		}

		private string GetConfigurationFilePath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppSettingStrings.ApplicationFolder,
				AppSettingStrings.ConfigPath);
		}

		private string GetFilePath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppSettingStrings.ApplicationFolder,
				AppSettingStrings.ApplicationName);
		}

		private void GrantAccessRights(string fullPath)
		{
			// Adds an inherited full-control allow rule for the world SID to the path it is given.
			DirectoryInfo dInfo = new DirectoryInfo(fullPath);
			DirectorySecurity dSecurity = dInfo.GetAccessControl();
			dSecurity.AddAccessRule(new FileSystemAccessRule(
				new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl,
					InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit,
					AccessControlType.Allow));
			dInfo.SetAccessControl(dSecurity);
		}

		private void SaveAll()
		{
			// The header is always 256 bytes, zero-filled when no key is set, so the constructor's
			// split still lines up. The key must be at least 256 bytes long, and only its first
			// 256 bytes are stored.
			int bufferLength = FileProviderHeaderSize + (m_Configuration?.Length ?? 0);
			byte[] dataBuffer = new byte[bufferLength];
			if (m_Key != null) Array.Copy(m_Key, dataBuffer, FileProviderHeaderSize);
			if (m_Configuration != null)
				Array.Copy(m_Configuration, 0, dataBuffer, FileProviderHeaderSize, m_Configuration.Length);

			string fullPath = GetConfigurationFilePath();
			// This runs only on the first write. It creates the folder and an empty file, then
			// changes access rights, before the contents are written below.
			if (!File.Exists(fullPath))
			{
				var info = Directory.CreateDirectory(GetFilePath());
				File.Create(fullPath).Close();
				GrantAccessRights(fullPath);
			}

			File.WriteAllBytes(GetConfigurationFilePath(), dataBuffer);
		}
	}
}
