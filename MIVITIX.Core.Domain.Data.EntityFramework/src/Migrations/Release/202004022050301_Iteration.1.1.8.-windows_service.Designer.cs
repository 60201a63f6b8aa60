namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118WindowsService : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118WindowsService));
        string IMigrationMetadata.Id
        {
            get { return "202004022050301_Iteration.1.1.8.WindowsService"; }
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
