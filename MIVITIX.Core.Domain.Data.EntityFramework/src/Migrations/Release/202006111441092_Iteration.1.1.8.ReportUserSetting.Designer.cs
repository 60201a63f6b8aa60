namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    [SuppressMessage("Microsoft.Usage", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "Generated migration code sums all resources and can easily exceed the CA's measure of 256 chars")]
    public sealed partial class Iteration118ReportUserSetting : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ReportUserSetting));
        
        string IMigrationMetadata.Id
        {
            get { return "202006111441092_Iteration.1.1.8.ReportUserSetting"; }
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
