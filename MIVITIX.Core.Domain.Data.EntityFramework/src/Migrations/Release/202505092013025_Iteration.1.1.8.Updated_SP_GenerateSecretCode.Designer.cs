using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class Iteration118Updated_SP_GenerateSecretCode : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Updated_SP_GenerateSecretCode));
        
        string IMigrationMetadata.Id
        {
            get { return "202505092013025_Iteration.1.1.8.Updated_SP_GenerateSecretCode"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
