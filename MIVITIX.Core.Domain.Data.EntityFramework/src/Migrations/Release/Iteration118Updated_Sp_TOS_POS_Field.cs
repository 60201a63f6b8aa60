namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class Iteration118Updated_Sp_TOS_POS_Field : DbMigration, IMigrationMetadata
    {
        #region IMigrationMetadata
        string IMigrationMetadata.Id
        {
            get { return "202506061318015_Iteration.1.1.8.Updated_Sp_TOS_POS_Field"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118Updated_Sp_TOS_POS_Field));
        #endregion
    }
}
