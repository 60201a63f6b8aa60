using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Hash
{
    /// <summary>
    /// Servicio para realizar el calculo hash con el algoritmo.
    /// </summary>
    /// <remarks>https://msdn.microsoft.com/es-es/library/System.Security.Cryptography.SHA1Managed(v=vs.110).aspx</remarks>
    public class SHA1Service : HashService
    {
        /// <summary>Servicio para realizar el calculo hash.</summary>
        public SHA1Service() : base(new SHA1Managed())
        {}

        /// <summary>
        /// Obtiene el nombre del algoritmo.
        /// </summary>
        public override string Name => "SHA-1";
    }
}
