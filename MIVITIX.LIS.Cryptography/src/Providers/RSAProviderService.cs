/*
 * Creates RSA keys and keeps named keys as CSP blob files in a store directory, returning each key
 * in both XML forms. A container name is hashed into a fixed file name, so the same name always
 * reaches the same file, and a second CreateXmlKey with that name overwrites it. Saving goes
 * through StoreKey, which makes the directory on first use. Reading goes through
 * GetKeyContennedorFile, which yields null when the file is absent. No key is kept in memory
 * between calls, because each method builds and disposes its own provider.
 */
using MIVITIX.LIS.Cryptography.Hash;
using MIVITIX.LIS.Cryptography.Providers.RSA;
using System;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace MIVITIX.LIS.Cryptography.Providers
{
    /// <summary>
    /// Servicio del proveedor del algoritmo <see cref="RSACryptoServiceProvider"/>. Permite generar y guardar
    /// las claves del algoritmo.
    /// </summary>
    public class RSAProviderService
    {
        /// <summary>
        /// Folder that holds the key files; it is only created when a key is first stored. By
        /// default it is the RSAProvider folder under the common application data folder.
        /// </summary>
        private readonly string _storeDirectory;

        /// <summary>Constructor</summary>
        public RSAProviderService()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RSAProvider") ?? "")
        {
        }

        /// <summary>Constructor</summary>
        /// <param name="storeDirectory">Carpeta donde se guardan las claves de los contenedores</param>
        public RSAProviderService(string storeDirectory)
        {
            _storeDirectory = storeDirectory;
        }

        /// <summary>
        /// Crea una clave XML del algoritmo <see cref="RSACryptoServiceProvider"/>
        /// </summary>
        /// <param name="keySize">Tamaño de la clave en bits</param>
        /// <returns><see cref="RsaXmlKey"/>Key</returns>
        public RsaXmlKey CreateXmlKey(int keySize)
        {
            // The key is random and is only returned, never stored; keySize in bits must be one
            // the provider accepts.
            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(keySize))
            {
                return new RsaXmlKey(provider.ToXmlString(false), provider.ToXmlString(true));
            }
        }

        /// <summary>
        /// Crea y guarda la clave del contenedor si no existe, caso contrario lo reescribe sobre el mismo.
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <param name="keySize">Tamaño de la clave en bits</param>
        /// <returns>Clave XML</returns>
        public RsaXmlKey CreateXmlKey(string containerName, int keySize)
        {
            if (containerName == null) throw new ArgumentNullException(nameof(containerName));

            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(keySize))
            {
                // True exports the private parameters too, so the stored file can later rebuild
                // the whole key pair.
                byte[] temp = provider.ExportCspBlob(true);
                // The key is stored before anything is returned, so a failed write throws and no
                // key is handed back.
                StoreKey(containerName, temp);

                return new RsaXmlKey(provider.ToXmlString(false), provider.ToXmlString(true));
            }
        }

        /// <summary>
        /// Elimina la clave del contenedor
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        public void Delete(string containerName)
        {
            string containerPath = GetKeyContainerFile(containerName);
            // Removes the file for this name, after which GetXmlKey can no longer rebuild that
            // key.
            File.Delete(containerPath);
        }

        /// <summary>
        /// Si existe la clave del contenedor indicado
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <returns>Si existe la clave</returns>
        public bool ExistKey(string containerName)
        {
            try
            {
                // Null means no file exists for this name.
                byte[] temp = GetKeyContennedorFile(containerName);
                if (temp == null) return false;

                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider())
                {
                    // Importing proves the file holds a readable key blob. A corrupt blob throws
                    // CryptographicException and is reported as absent, while file system errors
                    // still propagate.
                    provider.ImportCspBlob(temp);
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Obtiene la clave XML del contenedor indicado
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <returns>Clave XML</returns>
        public RsaXmlKey GetXmlKey(string containerName)
        {
            if (containerName == null) throw new ArgumentNullException(nameof(containerName));

            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider())
            {
                // Unlike ExistKey, this method does not check for a missing file: temp is then
                // null and is passed to ImportCspBlob as it is, so callers should use ExistKey
                // first.
                byte[] temp = GetKeyContennedorFile(containerName);
                provider.ImportCspBlob(temp);

                // The stored blob carries the private parameters, so both XML forms can be rebuilt
                // from it.
                return new RsaXmlKey(provider.ToXmlString(false), provider.ToXmlString(true));
            }
        }


        #region Private Helper

        private void CreateStoreDirectory()
        {
            // A folder that already exists keeps its current access rules; the rule below is only
            // added when this call creates the folder.
            if (Directory.Exists(_storeDirectory)) return;

            DirectoryInfo directoryInfo = Directory.CreateDirectory(_storeDirectory);
            DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();

            // The world SID, which covers every user.
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            // Grants every user full control, inherited by files and subfolders created directly
            // inside; NoPropagateInherit stops the rule from reaching any deeper levels.
            directorySecurity.AddAccessRule(new FileSystemAccessRule(everyone,
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.NoPropagateInherit,
                AccessControlType.Allow));
            directoryInfo.SetAccessControl(directorySecurity);
        }

        /// <summary>
        /// Permite obtener el nombre del fichero del keyContainer correspondiente con el nombre indicado
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <returns>Nombre del fichero del contenedor del Key</returns>
        private string GetKeyContainerName(string containerName)
        {
            // SHA-1 yields 20 bytes; the first 16 become a Guid and the last 4 are dropped.
            SHA1Service shaService = new SHA1Service();

            byte[] temp = Encoding.UTF8.GetBytes(containerName);
            byte[] resp = shaService.ComputeHash(temp);

            byte[] guidValue = new byte[16];
            Array.Copy(resp, 0, guidValue, 0, 16);
            // The file name is the fixed prefix, a dot and the Guid in its hyphenated form, so
            // names that differ only in case map to different files.
            return String.Format("F52800A2-9270-43D7-8FBA-697184FA0760.{0}", new Guid(guidValue));
        }

        /// <summary>
        /// Obtiene la ruta completa del fichero del keyContainer indicado
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <returns>Nombre del fichero del contenedor del Key</returns>
        private string GetKeyContainerFile(string containerName)
        {
            return Path.Combine(_storeDirectory, GetKeyContainerName(containerName));
        }

        /// <summary>
        /// Permite leer el key del fichero indicado
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <returns>Key guardado o null si no existe el fichero</returns>
        private byte[] GetKeyContennedorFile(string containerName)
        {
            string containerPath = GetKeyContainerFile(containerName);

            if (!File.Exists(containerPath))
                return null;

            // The whole file is read, and its content is not checked here.
            return File.ReadAllBytes(containerPath);
        }

        /// <summary>
        /// Permite guardar el key en el fichero indicado
        /// </summary>
        /// <param name="containerName">Nombre del contenedor</param>
        /// <param name="buffer">Key a guardar</param>
        private void StoreKey(string containerName, byte[] buffer)
        {
            // Makes sure the folder exists before writing, since WriteAllBytes does not create
            // directories.
            CreateStoreDirectory();
            // Overwrites any existing file for this name.
            File.WriteAllBytes(GetKeyContainerFile(containerName), buffer);
        }
        #endregion
    }
}
