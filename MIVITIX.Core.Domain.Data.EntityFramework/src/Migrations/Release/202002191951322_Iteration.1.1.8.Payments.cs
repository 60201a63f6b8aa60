namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118Payments : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Payments));
        
        string IMigrationMetadata.Id
        {
            get { return "202002191951322_Iteration.1.1.8.Payments"; }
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
            DropForeignKey("dbo.BillingTransactions", "CreditId", "dbo.BillingCreditTotals");
            DropIndex("dbo.BillingTransactions", new[] { "CreditId" });
            CreateTable(
                "dbo.BillingCreditTotalClients",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        Balance = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Active = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        RowVersionPersistent = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Clients", t => t.ClientId, cascadeDelete: true)
                .Index(t => t.ClientId);
            
            CreateTable(
                "dbo.BillingCreditTotalPatients",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PatientId = c.Int(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        Balance = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Active = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        RowVersionPersistent = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .Index(t => t.PatientId);
            
            CreateTable(
                "dbo.BillingPaymentMethods",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Active = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        RowVersionPersistent = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.BillingPaymentCharges",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BillingInvoiceDataId = c.Int(nullable: false),
                        BillingPaymentId = c.Int(nullable: false),
                        Balance = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Active = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        RowVersionPersistent = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoicesData", t => t.BillingInvoiceDataId, cascadeDelete: true)
                .ForeignKey("dbo.BillingPayments", t => t.BillingPaymentId)
                .Index(t => t.BillingPaymentId)
                .Index(t => t.BillingInvoiceDataId);
            
            CreateTable(
                "dbo.M2MBillingTransactionCase",
                c => new
                    {
                        TransactionId = c.Int(nullable: false),
                        CaseId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransactionId, t.CaseId })
                .ForeignKey("dbo.BillingTransactions", t => t.TransactionId, cascadeDelete: true)
                .ForeignKey("dbo.Cases", t => t.CaseId, cascadeDelete: true)
                .Index(t => t.TransactionId)
                .Index(t => t.CaseId);
            
            CreateTable(
                "dbo.M2MBillingTransactionDocument",
                c => new
                    {
                        TransactionId = c.Int(nullable: false),
                        DocumentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransactionId, t.DocumentId })
                .ForeignKey("dbo.BillingTransactions", t => t.TransactionId, cascadeDelete: true)
                .ForeignKey("dbo.Documents", t => t.DocumentId, cascadeDelete: true)
                .Index(t => t.TransactionId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "dbo.BillingPaymentCash",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPaymentMethods", t => t.Id)
                .Index(t => t.Id);
            
            CreateTable(
                "dbo.BillingPaymentChecks",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        CheckNumber = c.String(maxLength: 50),
                        CheckDate = c.DateTime(),
                        CheckAmount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPaymentMethods", t => t.Id)
                .Index(t => t.Id);
            
            CreateTable(
                "dbo.BillingPaymentCreditCards",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        CardNumber = c.String(maxLength: 100),
                        ApprovalNumber = c.String(maxLength: 50),
                        Total = c.Int(nullable: false),
                        CardHolderName = c.String(maxLength: 50),
                        LastSavedDate = c.DateTime(),
                        BreezewayInfo = c.String(maxLength: 250),
                        CountryId = c.Int(),
                        StateId = c.Int(),
                        CityId = c.Int(),
                        ZipCodeId = c.Int(),
                        LastFour = c.String(maxLength: 4),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPaymentMethods", t => t.Id)
                .ForeignKey("dbo.Countries", t => t.CountryId)
                .ForeignKey("dbo.States", t => t.StateId)
                .ForeignKey("dbo.Cities", t => t.CityId)
                .ForeignKey("dbo.ZipCodes", t => t.ZipCodeId)
                .Index(t => t.Id)
                .Index(t => t.CountryId)
                .Index(t => t.StateId)
                .Index(t => t.CityId)
                .Index(t => t.ZipCodeId);
            
            CreateTable(
                "dbo.BillingPayments",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PaymentMethodId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingTransactions", t => t.Id)
                .ForeignKey("dbo.BillingPaymentMethods", t => t.PaymentMethodId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.PaymentMethodId);
            
            AddColumn("dbo.BillingInvoices", "Status", c => c.Int(nullable: false));
            AddColumn("dbo.BillingTransactions", "TransactionType", c => c.Int(nullable: false));
            AddColumn("dbo.BillingTransactions", "ParentTransactionId", c => c.Int());
            AddColumn("dbo.BillingTransactions", "TransactionClientId", c => c.Int());
            AddColumn("dbo.BillingTransactions", "TransactionPatientId", c => c.Int());
            AddColumn("dbo.BillingTransactions", "TransactionBillTypeId", c => c.Int());
            AddColumn("dbo.BillingTransactions", "TransactionPayerId", c => c.Int());
            CreateIndex("dbo.BillingTransactions", "ParentTransactionId");
            CreateIndex("dbo.BillingTransactions", "TransactionClientId");
            CreateIndex("dbo.BillingTransactions", "TransactionPatientId");
            CreateIndex("dbo.BillingTransactions", "TransactionBillTypeId");
            CreateIndex("dbo.BillingTransactions", "TransactionPayerId");
            AddForeignKey("dbo.BillingTransactions", "ParentTransactionId", "dbo.BillingTransactions", "Id");
            AddForeignKey("dbo.BillingTransactions", "TransactionBillTypeId", "dbo.BillingBillTypes", "Id");
            AddForeignKey("dbo.BillingTransactions", "TransactionClientId", "dbo.Clients", "Id");
            AddForeignKey("dbo.BillingTransactions", "TransactionPatientId", "dbo.Patients", "Id");
            AddForeignKey("dbo.BillingTransactions", "TransactionPayerId", "dbo.BillingPayers", "Id");
            DropColumn("dbo.BillingTransactions", "CreditId");
            DropColumn("dbo.BillingTransactions", "ParentId");
            DropColumn("dbo.BillingTransactions", "Discriminator");
            DropTable("dbo.BillingCreditTotals");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.BillingCreditTotals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Active = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        RowVersionPersistent = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.BillingTransactions", "Discriminator", c => c.String(maxLength: 128));
            AddColumn("dbo.BillingTransactions", "ParentId", c => c.Int());
            AddColumn("dbo.BillingTransactions", "CreditId", c => c.Int());
            DropForeignKey("dbo.BillingPayments", "PaymentMethodId", "dbo.BillingPaymentMethods");
            DropForeignKey("dbo.BillingPayments", "Id", "dbo.BillingTransactions");
            DropForeignKey("dbo.BillingPaymentCreditCards", "ZipCodeId", "dbo.ZipCodes");
            DropForeignKey("dbo.BillingPaymentCreditCards", "CityId", "dbo.Cities");
            DropForeignKey("dbo.BillingPaymentCreditCards", "StateId", "dbo.States");
            DropForeignKey("dbo.BillingPaymentCreditCards", "CountryId", "dbo.Countries");
            DropForeignKey("dbo.BillingPaymentCreditCards", "Id", "dbo.BillingPaymentMethods");
            DropForeignKey("dbo.BillingPaymentChecks", "Id", "dbo.BillingPaymentMethods");
            DropForeignKey("dbo.BillingPaymentCash", "Id", "dbo.BillingPaymentMethods");
            DropForeignKey("dbo.BillingPaymentCharges", "BillingPaymentId", "dbo.BillingPayments");
            DropForeignKey("dbo.BillingPaymentCharges", "BillingInvoiceDataId", "dbo.BillingInvoicesData");
            DropForeignKey("dbo.BillingTransactions", "TransactionPayerId", "dbo.BillingPayers");
            DropForeignKey("dbo.BillingTransactions", "TransactionPatientId", "dbo.Patients");
            DropForeignKey("dbo.BillingTransactions", "TransactionClientId", "dbo.Clients");
            DropForeignKey("dbo.BillingTransactions", "TransactionBillTypeId", "dbo.BillingBillTypes");
            DropForeignKey("dbo.BillingTransactions", "ParentTransactionId", "dbo.BillingTransactions");
            DropForeignKey("dbo.M2MBillingTransactionDocument", "DocumentId", "dbo.Documents");
            DropForeignKey("dbo.M2MBillingTransactionDocument", "TransactionId", "dbo.BillingTransactions");
            DropForeignKey("dbo.M2MBillingTransactionCase", "CaseId", "dbo.Cases");
            DropForeignKey("dbo.M2MBillingTransactionCase", "TransactionId", "dbo.BillingTransactions");
            DropForeignKey("dbo.BillingCreditTotalPatients", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.BillingCreditTotalClients", "ClientId", "dbo.Clients");
            DropIndex("dbo.BillingPayments", new[] { "PaymentMethodId" });
            DropIndex("dbo.BillingPayments", new[] { "Id" });
            DropIndex("dbo.BillingPaymentCreditCards", new[] { "ZipCodeId" });
            DropIndex("dbo.BillingPaymentCreditCards", new[] { "CityId" });
            DropIndex("dbo.BillingPaymentCreditCards", new[] { "StateId" });
            DropIndex("dbo.BillingPaymentCreditCards", new[] { "CountryId" });
            DropIndex("dbo.BillingPaymentCreditCards", new[] { "Id" });
            DropIndex("dbo.BillingPaymentChecks", new[] { "Id" });
            DropIndex("dbo.BillingPaymentCash", new[] { "Id" });
            DropIndex("dbo.M2MBillingTransactionDocument", new[] { "DocumentId" });
            DropIndex("dbo.M2MBillingTransactionDocument", new[] { "TransactionId" });
            DropIndex("dbo.M2MBillingTransactionCase", new[] { "CaseId" });
            DropIndex("dbo.M2MBillingTransactionCase", new[] { "TransactionId" });
            DropIndex("dbo.BillingPaymentCharges", new[] { "BillingInvoiceDataId" });
            DropIndex("dbo.BillingPaymentCharges", new[] { "BillingPaymentId" });
            DropIndex("dbo.BillingTransactions", new[] { "TransactionPayerId" });
            DropIndex("dbo.BillingTransactions", new[] { "TransactionBillTypeId" });
            DropIndex("dbo.BillingTransactions", new[] { "TransactionPatientId" });
            DropIndex("dbo.BillingTransactions", new[] { "TransactionClientId" });
            DropIndex("dbo.BillingTransactions", new[] { "ParentTransactionId" });
            DropIndex("dbo.BillingCreditTotalPatients", new[] { "PatientId" });
            DropIndex("dbo.BillingCreditTotalClients", new[] { "ClientId" });
            DropColumn("dbo.BillingTransactions", "TransactionPayerId");
            DropColumn("dbo.BillingTransactions", "TransactionBillTypeId");
            DropColumn("dbo.BillingTransactions", "TransactionPatientId");
            DropColumn("dbo.BillingTransactions", "TransactionClientId");
            DropColumn("dbo.BillingTransactions", "ParentTransactionId");
            DropColumn("dbo.BillingTransactions", "TransactionType");
            DropColumn("dbo.BillingInvoices", "Status");
            DropTable("dbo.BillingPayments");
            DropTable("dbo.BillingPaymentCreditCards");
            DropTable("dbo.BillingPaymentChecks");
            DropTable("dbo.BillingPaymentCash");
            DropTable("dbo.M2MBillingTransactionDocument");
            DropTable("dbo.M2MBillingTransactionCase");
            DropTable("dbo.BillingPaymentCharges");
            DropTable("dbo.BillingPaymentMethods");
            DropTable("dbo.BillingCreditTotalPatients");
            DropTable("dbo.BillingCreditTotalClients");
            CreateIndex("dbo.BillingTransactions", "CreditId");
            AddForeignKey("dbo.BillingTransactions", "CreditId", "dbo.BillingCreditTotals", "Id", cascadeDelete: true);
        }
    }
}
