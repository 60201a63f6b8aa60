/*
 * Coded integration peer with a code of up to 25 characters and a name of up to 100. It reaches
 * clients through M2MClientIntegrationPeer join rows, not directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations
{
    using global::System.ComponentModel.DataAnnotations;
    using Interfaces;

    public class IntegrationPeer: LISEntity, ICoded
    {
        /// <summary>
        ///     Código (Máximo 25 caracteres).
        /// </summary>
        [MaxLength(25)]
        public string Code { get; set; }

        /// <summary>
        ///     Nombre (Máximo 100 caracteres).
        /// </summary>
        [MaxLength(100)]
        public string Name { get; set; }
        public virtual ICollection<M2MClientIntegrationPeer> Clients { get; set; }
    }
}
