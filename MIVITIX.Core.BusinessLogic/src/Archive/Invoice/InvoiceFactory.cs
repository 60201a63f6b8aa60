/*
 * Chooses and builds the business object for an archived invoice entity, using a fixed type map
 * keyed by the base class of the entity's runtime type.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Archive.Invoice
{
    [Obsolete("This wont be used anymore.", false)]
    public static class InvoiceFactory
    {
        /// <summary>
        /// Maps InvoiceOrder to InvoiceOrderBusinessObject and InvoicePerDiem to
        /// InvoicePerDiemBusinessObject.
        /// </summary>
        private static Dictionary<Type, Type> map = new Dictionary<Type, Type>()
        {
            {typeof(InvoiceOrder), typeof(InvoiceOrderBusinessObject)},
            {typeof(InvoicePerDiem), typeof(InvoicePerDiemBusinessObject)}
        };

        public static InvoiceBusinessObject GetInvoice(MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceBase invoice)
        {
            // The key is the runtime type's BaseType, so the entity must be an instance of a
            // direct subclass of InvoiceOrder or InvoicePerDiem. Any other type makes the
            // dictionary indexer throw KeyNotFoundException. The mapped type needs a constructor
            // that accepts the entity.
            return (InvoiceBusinessObject)Activator.CreateInstance(map[invoice.GetType().BaseType], invoice);
        }
    }
}
