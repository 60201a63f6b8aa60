using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Hash
{
    /// <summary>
    /// Servicio para realizar el calculo hash con el algoritmo.
    /// </summary>
    /// <remarks>https://msdn.microsoft.com/es-es/library/System.Security.Cryptography.HMACSHA1(v=vs.110).aspx</remarks>
    public class HMACSHA1Service : HashService
    {
        /// <summary>Servicio para realizar el calculo hash.</summary>
        public HMACSHA1Service() : base(new HMACSHA1())
        {}

        /// <summary>
        /// Obtiene el nombre del algoritmo.
        /// </summary>
        public override string Name => "HMACSHA1";
    }
}
