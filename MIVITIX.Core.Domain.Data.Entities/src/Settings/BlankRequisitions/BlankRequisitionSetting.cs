using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions
{
    /// <summary>
    /// Configuracion de Blank Requisitions desplegados en los prepacks
    /// </summary>
    public class BlankRequisitionSetting : LISEntity
    {
        /// <summary>
        /// Id del cliente de la configuración del blank requisition
        /// </summary>
        public int ClientId { get; set; }
        /// <summary>
        /// Cliente de la configuración del blank requisition
        /// </summary>
        public virtual Client Client { get; set; }

        /// <summary>
        /// Número de impresiones reservadas en el prepack
        /// </summary>
        public int CarbonCopies { get; set; }

        /// <summary>
        /// Relación de los tests
        /// </summary>
        public virtual ICollection<Test> Tests { get; set; }

        /// <summary>
        /// Link rows between this setting and tests. They are kept alongside the direct Tests
        /// collection, and both describe the same relation.
        /// </summary>
        public virtual ICollection<M2MBlankRequisitionSettingTest> M2MBlankRequisitionSettingTests { get; set; }
    }
}
