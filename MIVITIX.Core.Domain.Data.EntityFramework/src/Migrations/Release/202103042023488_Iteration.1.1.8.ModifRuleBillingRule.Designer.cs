using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118ModifRuleBillingRule : IMigrationMetadata
    {        
        string IMigrationMetadata.Id
        {
            get { return "202103042023488_Iteration.1.1.8.ModifRuleBillingRule"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118ModifRuleBillingRule));
    }
}
