/*
 * Produces DSA keys as XML. One call makes a fresh key pair that includes its private parameters.
 * The other call strips a given key down to its public parameters, so it can be shared with
 * verifiers.
 */
using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Providers
{
    public class DSAProviderService 
    {
        public DSAProviderService()
        {
        }

        /// <summary>
        /// Permite obtener una nueva clave para el algoritmo DSA
        /// </summary>
        public string GetXmlKey(int keySize)
        {
            // Passing true puts the private parameters into the XML as well.
            return new DSACryptoServiceProvider().ToXmlString(true); ;
        }

        /// <summary>
        /// Obtiene la clave pública de una clave
        /// </summary>
        public string GetOnlyXmlPublicKey(string xmlKey)
        {
            DSACryptoServiceProvider dsa = new DSACryptoServiceProvider();
            // The input may hold a full key pair, but only its public part is exported below.
            dsa.FromXmlString(xmlKey);
            return dsa.ToXmlString(false);
        }
    }
}
