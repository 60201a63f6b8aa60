using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Hash
{
    /// <summary>
    /// Servicio para realizar el calculo hash con el algoritmo.
    /// </summary>
    /// <remarks>https://msdn.microsoft.com/es-es/library/System.Security.Cryptography.MACTripleDES(v=vs.110).aspx</remarks>
    public class MACTripleDESService : HashService
    {
        /// <summary>Servicio para realizar el calculo hash.</summary>
        /// <param name="key">Clave secreta; el mismo valor da el mismo hash en cualquier instancia.</param>
        public MACTripleDESService(byte[] key) : base(new MACTripleDES(key))
        {}

        /// <summary>
        /// Obtiene el nombre del algoritmo.
        /// </summary>
        public override string Name => "MACTripleDES";
    }
}
