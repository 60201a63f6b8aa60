/*
 * Maps StandingOrderRecurrence with the same recurrence rules as RecurrenceWrapperMap: SeriesInfo
 * is capped at 100 characters, and SeriesInfo and NumberOfOccurrencies may be null.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class StandingOrderRecurrenceMap : System.Data.Entity.ModelConfiguration.ComplexTypeConfiguration<StandingOrderRecurrence>
    {
        public StandingOrderRecurrenceMap()
        {
            this.Property(t => t.SeriesInfo)
                .HasMaxLength(100)
                .IsOptional();

            this.Property(t => t.StartDate);
            this.Property(t => t.EndDate);
            this.Property(t => t.NumberOfOccurrencies).IsOptional();
            this.Property(t => t.Type);

            // These columns are added on top of the shared recurrence set, and with no options
            // they follow the nullability of their property types.
            this.Property(t => t.LastGenerationDate);
            this.Property(t => t.NotifyBeforeTime);                
        }
    }
}
