namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Iteration118CreateTable_BillingOrderPaymentData : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118CreateTable_BillingOrderPaymentData));
        
        string IMigrationMetadata.Id
        {
            get { return "202511252249366_Iteration.1.1.8.CreateTable_BillingOrderPaymentData"; }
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
