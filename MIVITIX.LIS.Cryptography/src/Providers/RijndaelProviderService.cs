/*
 * Generates a random Rijndael key and IV. It then serialises them, together with the padding mode
 * name, into XML for the Rijndael type from the encryption namespace.
 */
using Helpers;
using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Providers
{
    /// <summary>
    /// Servicio del proveedor del algotimo <see cref="RijndaelManaged"/>
    /// </summary>
    public class RijndaelProviderService
    {
        /// <summary>Constructor</summary>
        public RijndaelProviderService()
        {
        }

        /// <summary>
        /// Genera una clave para <see cref="Encryption.Symmetric.AES.Impl.Rijndael"/>
        /// </summary>
        /// <param name="keySize">Tamaño de la clave</param>
        /// <param name="padding">Relleno de la encriptación</param>
        /// <returns>Clave en formato XML</returns>
        public string GenerateKey(int keySize, PaddingMode padding = PaddingMode.PKCS7)
        {
            // keySize must be a size RijndaelManaged accepts, such as 128, 192 or 256 bits, or
            // setting it throws.
            RijndaelManaged rijndael = new RijndaelManaged(){KeySize = keySize};
            rijndael.GenerateKey();
            rijndael.GenerateIV();
            
            Encryption.Symmetric.AES.Impl.Rijndael rij = new Encryption.Symmetric.AES.Impl.Rijndael();
            // Key and IV are stored as Base64; for example, a 256-bit key is 32 bytes and becomes
            // 44 characters.
            rij.Key = System.Convert.ToBase64String(rijndael.Key);
            rij.IV = System.Convert.ToBase64String(rijndael.IV);
            // The padding is stored by its enum name, such as "PKCS7" for the default.
            rij.Padding = padding.ToString();
            return XmlExtensions.ToXml(rij);
        }
    }
}
