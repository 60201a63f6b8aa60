/*
 * Maps the RequiredMissingBillingInformation record. FieldName is required, the other scalar
 * columns are listed without any facet, and a required Order link is mapped with no inverse.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RequiredMissingBillingInformationMap : LISEntityMap<RequiredMissingBillingInformation>
    {
        public RequiredMissingBillingInformationMap()
        {
            Property(m => m.FieldName).IsRequired();
            // Property calls without facet methods add nothing beyond EF conventions. Each column
            // keeps its default nullability and size.
            Property(m => m.FieldType);
            Property(m => m.OrderCode);
            Property(m => m.OrderDate);
            Property(m => m.ClientCode);
            Property(m => m.ClientName);
            Property(m => m.ClientAddress);
            Property(m => m.PatientCode);
            Property(m => m.PatientName);
            Property(m => m.PatientBirthdate);
            Property(m => m.PatientRoomBed);
            Property(m => m.PatientPhone);
            Property(m => m.PatientUnit);

            // OrderId must reference an order, and Order has no collection of these records.
            HasRequired(m => m.Order).WithMany().HasForeignKey(m => m.OrderId);
        }
    }
}
