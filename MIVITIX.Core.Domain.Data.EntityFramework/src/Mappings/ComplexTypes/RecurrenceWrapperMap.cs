/*
 * Maps the ComplexRecurrence complex type. SeriesInfo is capped at 100 characters, and both it and
 * NumberOfOccurrencies may be null.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class RecurrenceWrapperMap : System.Data.Entity.ModelConfiguration.ComplexTypeConfiguration<ComplexRecurrence>
    {
        public RecurrenceWrapperMap()
        {
            this.Property(t => t.SeriesInfo)
                .HasMaxLength(100)
                .IsOptional();

            // These are listed without options, so their columns take nullability from their
            // property types.
            this.Property(t => t.StartDate);
            this.Property(t => t.EndDate);
            this.Property(t => t.NumberOfOccurrencies).IsOptional();
            this.Property(t => t.Type);        
        }
    }
}
