using System.CodeDom.Compiler;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118AddedView_vwToxicologyOrder : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddedView_vwToxicologyOrder));
        
        string IMigrationMetadata.Id
        {
            get { return "202109031118289_Iteration.1.1.8.AddedView_vwToxicologyOrder"; }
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
