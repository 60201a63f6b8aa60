namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118BillingInvoiceCollectionLetterLevel : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118BillingInvoiceCollectionLetterLevel));
        string IMigrationMetadata.Id
        {
            get { return "202003301727135_Iteration.1.1.8.BillingInvoiceCollectionLetterLevel"; }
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
