/*
 * Abstract base for shared integration fields; only subclasses can construct it, and until set
 * Identifier is Guid.Empty, Name null and Type None.
 */
using System;
using MIVITIX.LIS.System.Core.Enums.Integrations;

namespace MIVITIX.LIS.System.Core.Integrations
{
    public abstract class Integration
    {
        #region Methods

        protected Integration()
        {
        }
        #endregion

        #region Properties

        public Guid Identifier { get; set; }

        public string Name { get; set; }

        public IntegrationType Type { get; set; }

        #endregion
    }
}
