namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Iteration118AddField_InvoiceInsurance_InjuryDate : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_InvoiceInsurance_InjuryDate));
        
        string IMigrationMetadata.Id
        {
            get { return "202506181514578_Iteration.1.1.8.AddField_InvoiceInsurance_InjuryDate"; }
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
