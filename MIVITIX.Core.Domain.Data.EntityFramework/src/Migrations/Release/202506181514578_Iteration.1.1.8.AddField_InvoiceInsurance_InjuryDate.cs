namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class Iteration118AddField_InvoiceInsurance_InjuryDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.BillingInvoicesInsuarance", "InjuryDate", c => c.DateTime());
            AddColumn("dbo.BillingInvoicesInsuarance", "RelatedToEmployment", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.BillingInvoicesInsuarance", "RelatedToAuto", c => c.Boolean(nullable: false, defaultValue: false));
            Sql(@"
            CREATE OR ALTER    procedure[dbo].[BillingInvoice_CreateInsuranceInvoice]
                                @invoiceId INT OUTPUT,
                                @orderId INT,
                                @chargeIds IntegerList readonly
                            as
                            begin
                                -- variable declarations
                                declare @date DATETIME;
                                declare @transaction_type INT;
                                declare @status INT;
                                declare @transactionAmount dec(18, 2)
					            declare @BillTypeId INT
					            declare @PayerId INT

                                -- default values
                                set @status = 0;
                                set @date = GETUTCDATE();
                                    set @transaction_type = 0;

					            SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					            WHERE mb.OrderId = @OrderId 
					            ORDER BY mb.Position asc

                                -- getting transaction amount
                                execute @transactionAmount = BillingInvoice_GetTransactionAmount @chargeIds

                                -- transaction base insert
                                insert into BillingTransactions(Amount,
                                                                Date,
                                                                Code,
                                                                TransactionType,
                                                                TransactionBillTypeId,
								                                TransactionPayerId,
                                                                Active,
                                                                CreatedDate,
                                                                LastModifiedDate)
                                values(@transactionAmount, @date, null, @transaction_type, @BillTypeId, @PayerId, 1, @date, @date)
                                set @invoiceId = SCOPE_IDENTITY()

                                -- transaction billing invoice
                                insert into BillingInvoices(Id)
                                values(@invoiceId)

                                -- transaction billing invoice for Insurance
					            insert into BillingInvoicesInsuarance           
								([Id]
								,[BillTypeId]
								,[PayerId]
								,[EDIStatus]
								,[InsuranceId]
								,[InsurancePlan]
								,[InstanceGroupId]
								,[AditionalOptions]
								,[InsuredDifferentThanPatient]
								,[InsuredLastName]
								,[InsuredFirstName]
								,[InsuredMiddleName]
								,[InsuredAddress]
								,[InsuredGender]
								,[InsuredCountryId]
								,[InsuredStateId]
								,[InsuredCityId]
								,[InsuredZipCodeId]
								,[InsuredZipCodeExtra]
								,[InsuredBirthDate]
								,[InsuredRelationship]
								,[InsuredPhone])
								SELECT        TOP (1) 
								@invoiceId
								,@BillTypeId
								,@PayerId
								,0
								,PBI.InsuranceId
								,PBI.InsurancePlan
								,PBI.InstanceGroupId
								,PBI.AditionalOptions
								,PBI.InsuredDifferentThanPatient
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredLastName Else pat.LastName END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredFirstName Else pat.FirstName END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredMiddleName Else pat.MiddleName END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredAddress Else pat.Address END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredGender Else pat.Gender END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredCountryId Else pat.CountryId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredStateId Else pat.StateId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredCityId Else pat.CityId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredZipCodeId Else pat.ZipCodeId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredZipCodeExtra Else pat.ZipCodeExtra END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredBirthDate Else pat.BirthDate END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredRelationship Else 'SELF' END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredPhone Else pat.Phone END
									FROM            M2MOrderBillingInformation AS mb INNER JOIN
																				PatientBillingInformations AS PBI ON mb.BillingId = PBI.Id INNER JOIN Patients AS pat
																				ON PBI.PatientId = pat.Id

									WHERE        (mb.OrderId = @OrderId)
									ORDER BY mb.Position


					            declare @orderIds IntegerList
					            insert into @orderIds values (@orderId)
                                -- relate invoice with its orders
                                execute BillingInvoice_AddInvoiceOrders @invoiceId, @orderIds

                                -- add billing invoice data
                                execute BillingInvoice_AddBillingInvoiceData @invoiceId, @date, @chargeIds

                                -- change charge status as billed
                                execute BillingInvoice_SetChargeStatus 2, @date, @chargeIds

                                -- check order status
                                -- if an order has pending charges, set as partially billed. if not then set as fully billed
                                execute BillingInvoice_CheckOrderStatus @orderIds

                                -- check pending credits for clients and apply them
                                -- execute BillingInvoice_CheckAndApplyCredits @invoiceId, @clientId, @date

                                -- check intentional zero price
                                -- if all its invoice data are zero price by price rule, then invoice goes directly to paid status
                                execute BillingInvoice_IntentionalZeroPriceProcess @invoiceId

                                select @invoiceId
                            end
                ");
        }
        
        public override void Down()
        {
            Sql(@"
            CREATE OR ALTER    procedure[dbo].[BillingInvoice_CreateInsuranceInvoice]
                                @invoiceId INT OUTPUT,
                                @orderId INT,
                                @chargeIds IntegerList readonly
                            as
                            begin
                                -- variable declarations
                                declare @date DATETIME;
                                declare @transaction_type INT;
                                declare @status INT;
                                declare @transactionAmount dec(18, 2)
					            declare @BillTypeId INT
					            declare @PayerId INT

                                -- default values
                                set @status = 0;
                                set @date = GETUTCDATE();
                                    set @transaction_type = 0;

					            SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					            WHERE mb.OrderId = @OrderId 
					            ORDER BY mb.Position asc

                                -- getting transaction amount
                                execute @transactionAmount = BillingInvoice_GetTransactionAmount @chargeIds

                                -- transaction base insert
                                insert into BillingTransactions(Amount,
                                                                Date,
                                                                Code,
                                                                TransactionType,
                                                                TransactionBillTypeId,
								                                TransactionPayerId,
                                                                Active,
                                                                CreatedDate,
                                                                LastModifiedDate)
                                values(@transactionAmount, @date, null, @transaction_type, @BillTypeId, @PayerId, 1, @date, @date)
                                set @invoiceId = SCOPE_IDENTITY()

                                -- transaction billing invoice
                                insert into BillingInvoices(Id)
                                values(@invoiceId)

                                -- transaction billing invoice for Insurance
					            insert into BillingInvoicesInsuarance           
								([Id]
								,[BillTypeId]
								,[PayerId]
								,[EDIStatus]
								,[InsuranceId]
								,[InsurancePlan]
								,[InstanceGroupId]
								,[AditionalOptions]
								,[InsuredDifferentThanPatient]
								,[InsuredLastName]
								,[InsuredFirstName]
								,[InsuredMiddleName]
								,[InsuredAddress]
								,[InsuredGender]
								,[InsuredCountryId]
								,[InsuredStateId]
								,[InsuredCityId]
								,[InsuredZipCodeId]
								,[InsuredZipCodeExtra]
								,[InsuredBirthDate]
								,[InsuredRelationship]
								,[InsuredPhone])
								SELECT        TOP (1) 
								@invoiceId
								,@BillTypeId
								,@PayerId
								,0
								,PBI.InsuranceId
								,PBI.InsurancePlan
								,PBI.InstanceGroupId
								,PBI.AditionalOptions
								,PBI.InsuredDifferentThanPatient
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredLastName Else pat.LastName END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredFirstName Else pat.FirstName END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredMiddleName Else pat.MiddleName END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredAddress Else pat.Address END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredGender Else pat.Gender END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredCountryId Else pat.CountryId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredStateId Else pat.StateId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredCityId Else pat.CityId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredZipCodeId Else pat.ZipCodeId END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredZipCodeExtra Else pat.ZipCodeExtra END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredBirthDate Else pat.BirthDate END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredRelationship Else 'SELF' END
								,Case When PBI.InsuredDifferentThanPatient = 1 Then PBI.InsuredPhone Else pat.Phone END
									FROM            M2MOrderBillingInformation AS mb INNER JOIN
																				PatientBillingInformations AS PBI ON mb.BillingId = PBI.Id INNER JOIN Patients AS pat
																				ON PBI.PatientId = pat.Id

									WHERE        (mb.OrderId = @OrderId)
									ORDER BY mb.Position


					            declare @orderIds IntegerList
					            insert into @orderIds values (@orderId)
                                -- relate invoice with its orders
                                execute BillingInvoice_AddInvoiceOrders @invoiceId, @orderIds

                                -- add billing invoice data
                                execute BillingInvoice_AddBillingInvoiceData @invoiceId, @date, @chargeIds

                                -- change charge status as billed
                                execute BillingInvoice_SetChargeStatus 2, @date, @chargeIds

                                -- check order status
                                -- if an order has pending charges, set as partially billed. if not then set as fully billed
                                execute BillingInvoice_CheckOrderStatus @orderIds

                                -- check pending credits for clients and apply them
                                -- execute BillingInvoice_CheckAndApplyCredits @invoiceId, @clientId, @date

                                -- check intentional zero price
                                -- if all its invoice data are zero price by price rule, then invoice goes directly to paid status
                                execute BillingInvoice_IntentionalZeroPriceProcess @invoiceId

                                select @invoiceId
                            end
                ");
            DropColumn("dbo.BillingInvoicesInsuarance", "RelatedToAuto");
            DropColumn("dbo.BillingInvoicesInsuarance", "RelatedToEmployment");
            DropColumn("dbo.BillingInvoicesInsuarance", "InjuryDate");
        }
    }
}
