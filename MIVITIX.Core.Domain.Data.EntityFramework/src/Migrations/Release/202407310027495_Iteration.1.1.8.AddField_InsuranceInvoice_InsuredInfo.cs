namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118AddField_InsuranceInvoice_InsuredInfo : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_InsuranceInvoice_InsuredInfo));
        
        string IMigrationMetadata.Id
        {
            get { return "202407310027495_Iteration.1.1.8.AddField_InsuranceInvoice_InsuredInfo"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuranceId", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsurancePlan", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InstanceGroupId", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "AditionalOptions", c => c.String(maxLength: 100));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredLastName", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredFirstName", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredMiddleName", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredAddress", c => c.String(maxLength: 250));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredGender", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredCountryId", c => c.Int());
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredStateId", c => c.Int());
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredCityId", c => c.Int());
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredZipCodeId", c => c.Int());
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredZipCodeExtra", c => c.String(maxLength: 4));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredBirthDate", c => c.DateTime());
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredRelationship", c => c.String(maxLength: 50));
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredPhone", c => c.String(maxLength: 21));
            CreateIndex("dbo.BillingInvoicesInsuarance", "InsuredCountryId");
            CreateIndex("dbo.BillingInvoicesInsuarance", "InsuredStateId");
            CreateIndex("dbo.BillingInvoicesInsuarance", "InsuredCityId");
            CreateIndex("dbo.BillingInvoicesInsuarance", "InsuredZipCodeId");
            AddForeignKey("dbo.BillingInvoicesInsuarance", "InsuredCountryId", "dbo.Countries", "Id");
            AddForeignKey("dbo.BillingInvoicesInsuarance", "InsuredStateId", "dbo.States", "Id");
            AddForeignKey("dbo.BillingInvoicesInsuarance", "InsuredCityId", "dbo.Cities", "Id");
            AddForeignKey("dbo.BillingInvoicesInsuarance", "InsuredZipCodeId", "dbo.ZipCodes", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BillingInvoicesInsuarance", "InsuredZipCodeId", "dbo.ZipCodes");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "InsuredCityId", "dbo.Cities");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "InsuredStateId", "dbo.States");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "InsuredCountryId", "dbo.Countries");
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "InsuredZipCodeId" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "InsuredCityId" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "InsuredStateId" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "InsuredCountryId" });
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredPhone");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredRelationship");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredBirthDate");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredZipCodeExtra");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredZipCodeId");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredCityId");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredStateId");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredCountryId");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredGender");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredAddress");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredMiddleName");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredFirstName");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredLastName");
            DropColumn("dbo.BillingInvoicesInsuarance", "AditionalOptions");
            DropColumn("dbo.BillingInvoicesInsuarance", "InstanceGroupId");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsurancePlan");
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuranceId");
        }
    }
}
