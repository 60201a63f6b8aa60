/*
 * Adds the InsuredDifferentThanPatient flag to insurance invoices and brings the database logic in
 * line with it, in three steps that run in order. The column comes first, because both SQL blocks
 * that follow write to it. The first block redefines the stored procedure that builds an insurance
 * invoice for one order, so new invoices carry the flag. Those invoices take the insured person
 * either from the billing information or from the patient. The second block walks existing
 * insurance invoices that have no insurance id and fills their insurance and insured fields from
 * billing information linked to the order or the patient. Down removes only the column.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_InsuredDifferentThanPatient_BillingInvoiceInsurance : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable, so rows already in the table must receive a value when
            // it is created. For each invoice the cursor below updates, that value is replaced by
            // the flag of the billing information it finds.
            AddColumn("dbo.BillingInvoicesInsuarance", "InsuredDifferentThanPatient", c => c.Boolean(nullable: false));
            // CREATE OR ALTER replaces any earlier body of the procedure. The procedure takes the
            // bill type and payer from the order's billing link with the lowest Position, gets the
            // amount from BillingInvoice_GetTransactionAmount and inserts a transaction.
            // SCOPE_IDENTITY of that insert becomes the shared Id of the BillingInvoices and
            // BillingInvoicesInsuarance rows. Each insured field comes from the billing
            // information when its flag is 1, otherwise from the patient, with relationship
            // 'SELF'. For example, with the flag at 0, InsuredLastName takes the patient's
            // LastName. An order with no billing link gets no insurance row, and its bill type and
            // payer stay NULL.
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

            // Backfills insurance invoices whose InsuranceId is NULL or empty, newest Id first.
            // For each invoice it takes one linked order and that order's patient. It reads
            // billing information from an active link at Position 0 of the order, lowest link Id
            // first. Failing that, it uses the patient's active billing information with the
            // invoice's bill type and payer, lowest BillingOrder first, so with matching rows at
            // BillingOrder 1 and 2, row 1 is used. Insured fields and the flag are copied as
            // stored, with no fallback to the patient. A row whose found InsuranceId is empty
            // stays unchanged and its id is printed.
            Sql(@"
            -- 
            -- Declare variables for cursor
            DECLARE @InsuranceId NVARCHAR(50),
                   @InsurancePlan NVARCHAR(50),
                   @InstanceGroupId NVARCHAR(50),
                   @AditionalOptions NVARCHAR(100),
                   @InsuredLastName NVARCHAR(50),
                   @InsuredFirstName NVARCHAR(50),
                   @InsuredMiddleName NVARCHAR(50),
                   @InsuredAddress NVARCHAR(250),
                   @InsuredGender NVARCHAR(50),
                   @InsuredCountryId INT,
                   @InsuredStateId INT,
                   @InsuredCityId INT,
                   @InsuredZipCodeId INT,
                   @InsuredZipCodeExtra NVARCHAR(4),
                   @InsuredBirthDate DATETIME,
                   @InsuredRelationship NVARCHAR(50),
                   @InsuredPhone NVARCHAR(21),
                   @BillTypeId INT,
                   @PayerId INT,
                   @OrderId INT,
                   @InvoiceId INT,
                   @PatientId INT,
				   @diferentThanPatient bit

           -- Declare cursor
           DECLARE cursorName CURSOR FOR
           SELECT [InsuranceId],
                  [BillTypeId],
                  [PayerId],
                  [Id]
           FROM BillingInvoicesInsuarance
           WHERE ([InsuranceId] IS NULL OR [InsuranceId] = '') 
           ORDER BY Id DESC

           -- Open the cursor
           OPEN cursorName;

           -- Fetch the data into variables and insert into the new table
           FETCH NEXT FROM cursorName INTO @InsuranceId, @BillTypeId, @PayerId, @InvoiceId;
           WHILE @@FETCH_STATUS = 0
           BEGIN


           SELECT TOP 1 @OrderId = [Order_Id] FROM [dbo].[BillingInvoiceOrders] WHERE [BillingInvoice_Id] = @InvoiceId

           SELECT  @PatientId = [PatientId] FROM [dbo].[Orders] WHERE [Id] = @OrderId

           IF EXISTS(SELECT 1 FROM  M2MOrderBillingInformation INNER JOIN
                                    PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id
           WHERE M2MOrderBillingInformation.Position = 0 AND PatientBillingInformations.Active = 1 AND M2MOrderBillingInformation.OrderId = @OrderId)
           BEGIN

               SELECT TOP 1 @InsuranceId = BI.InsuranceId, @InsurancePlan = BI.InsurancePlan, @InstanceGroupId = BI.InstanceGroupId, @AditionalOptions = BI.AditionalOptions,
                       @InsuredLastName = BI.InsuredLastName, @InsuredFirstName = BI.InsuredFirstName, @InsuredMiddleName = BI.InsuredMiddleName, @InsuredAddress = BI.InsuredAddress,
                       @InsuredGender = BI.InsuredGender, @InsuredCountryId = BI.InsuredCountryId, @InsuredStateId = BI.InsuredStateId, @InsuredCityId = BI.InsuredCityId, 
                       @InsuredZipCodeId = BI.InsuredZipCodeId, @InsuredZipCodeExtra = BI.InsuredZipCodeExtra, @InsuredBirthDate = BI.InsuredBirthDate,
                       @InsuredRelationship = BI.InsuredRelationship, @InsuredPhone = BI.InsuredPhone, @diferentThanPatient = BI.InsuredDifferentThanPatient
               FROM            M2MOrderBillingInformation INNER JOIN
                                        PatientBillingInformations BI ON M2MOrderBillingInformation.BillingId = BI.Id
               WHERE M2MOrderBillingInformation.Position = 0 AND BI.Active = 1 AND M2MOrderBillingInformation.OrderId = @OrderId
               ORDER BY M2MOrderBillingInformation.Id

           END
           ELSE IF EXISTS(	SELECT 1 from PatientBillingInformations BI
            Where BI.PatientId = @PatientId AND BI.BillTypeId = @BillTypeId AND BI.PayerId = @PayerId AND BI.Active = 1)
           BEGIN

               SELECT TOP 1 @InsuranceId = BI.InsuranceId, @InsurancePlan = BI.InsurancePlan, @InstanceGroupId = BI.InstanceGroupId, @AditionalOptions = BI.AditionalOptions,
                       @InsuredLastName = BI.InsuredLastName, @InsuredFirstName = BI.InsuredFirstName, @InsuredMiddleName = BI.InsuredMiddleName, @InsuredAddress = BI.InsuredAddress,
                       @InsuredGender = BI.InsuredGender, @InsuredCountryId = BI.InsuredCountryId, @InsuredStateId = BI.InsuredStateId, @InsuredCityId = BI.InsuredCityId, 
                       @InsuredZipCodeId = BI.InsuredZipCodeId, @InsuredZipCodeExtra = BI.InsuredZipCodeExtra, @InsuredBirthDate = BI.InsuredBirthDate,
                       @InsuredRelationship = BI.InsuredRelationship, @InsuredPhone = BI.InsuredPhone, @diferentThanPatient = BI.InsuredDifferentThanPatient
               FROM  PatientBillingInformations BI 
               WHERE (BI.PatientId = @PatientId AND BI.BillTypeId = @BillTypeId AND BI.PayerId = @PayerId AND BI.Active = 1)
               ORDER BY BI.BillingOrder 

           END

           IF (@InsuranceId IS NOT  NULL AND @InsuranceId <> '')
           BEGIN

           UPDATE BillingInvoicesInsuarance
               SET [InsuranceId] = @InsuranceId,
                      [InsurancePlan] = @InsurancePlan,
                      [InstanceGroupId] = @InstanceGroupId,
                      [AditionalOptions] = @AditionalOptions,
                      [InsuredLastName] = @InsuredLastName,
                      [InsuredFirstName] = @InsuredFirstName,
                      [InsuredMiddleName] = @InsuredMiddleName,
                      [InsuredAddress] = @InsuredAddress,
                      [InsuredGender] = @InsuredGender,
                      [InsuredCountryId] = @InsuredCountryId,
                      [InsuredStateId] = @InsuredStateId,
                      [InsuredCityId] = @InsuredCityId,
                      [InsuredZipCodeId] = @InsuredZipCodeId,
                      [InsuredZipCodeExtra] = @InsuredZipCodeExtra,
                      [InsuredBirthDate] = @InsuredBirthDate,
                      [InsuredRelationship] = @InsuredRelationship,
                      [InsuredPhone] = @InsuredPhone,
					  [InsuredDifferentThanPatient] = @diferentThanPatient
               WHERE Id = @InvoiceId 

           END
           ELSE
            PRINT 'A problem occurred with this invoice ' + CONVERT(VARCHAR, @InvoiceId)

               FETCH NEXT FROM cursorName INTO @InsuranceId, @BillTypeId, @PayerId, @InvoiceId;
           END;

           -- Close and deallocate the cursor
           CLOSE cursorName;
           DEALLOCATE cursorName;
             ");
        }
        
        /// <summary>
        /// Reverses only the schema change of Up and runs no SQL. The procedure therefore keeps the
        /// body written in Up, and the values the backfill wrote into the other insurance columns
        /// remain.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.BillingInvoicesInsuarance", "InsuredDifferentThanPatient");
        }
    }
}
