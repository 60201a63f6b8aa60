/*
 * Export target that adds an output path to the base target configuration.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    public class ReferenceLabFileTargetConfiguration : ReferenceLabTargetConfiguration
    {
         public  string OutputPath { get; set; }
    }
}
