namespace Bindings
{
    using System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.HL7.Models;
    using MIVITIX.LIS.HL7.Models.Enums;

    /// <summary>
    /// Extension methods for models. These methods will provide conversion between a class from one
    /// model to another. It will also group basic functionality for providing data in correct format where needed for
    /// graduation into a model.
    /// </summary>
    static class PhysicianMapping
    {
        /// <summary>
        /// Extension method for converting a <see cref="Physician"/> object to
        /// a <see cref="OrderingProvider"/> object.
        /// </summary>
        /// <param name="physician">The <see cref="Physician"/> object.</param>
        /// <returns>A new <see cref="OrderingProvider"/> object.</returns>
        internal static OrderingProvider ToOrderingProvider(this Physician physician)
        {
            // A missing physician yields a null provider instead of an exception, so callers can
            // pass test.Physician straight through and the report simply carries no ordering
            // provider.
            if (physician == null)
            {
                return null;
            }

            // The NPI becomes the provider identifier. The name parts are copied unchanged,
            // without removing any delimiters.
            return new OrderingProvider
            {
                Identifier = physician.NPI,
                FirstName = physician.FirstName,
                MiddleName = physician.MiddleName,
                LastName = physician.LastName
            };
        }

    }
}
