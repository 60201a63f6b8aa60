using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118BillingDiagnosisCollections_vwWebOrders : IMigrationMetadata
    {        
        string IMigrationMetadata.Id
        {
            get { return "202103032057181_Iteration.1.1.8.BillingDiagnosisCollections_vwWebOrders"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118BillingDiagnosisCollections_vwWebOrders));
    }
}
