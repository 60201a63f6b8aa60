namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118Fixed_CheckAndApplyCredits_SP : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Fixed_CheckAndApplyCredits_SP));
        
        string IMigrationMetadata.Id
        {
            get { return "202407091319014_Iteration.1.1.8.Fixed_CheckAndApplyCredits_SP"; }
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
            Sql(@"
                create or alter procedure[dbo].[BillingInvoice_CheckAndApplyCredits] @invoiceId int, @clientId int, @date datetime
                as
                begin
                    declare @invoiceAmount dec(18, 2)
                    declare @availableRefundable dec(18, 2)
                    declare @availableNonRefundable dec(18, 2)
                    declare @usedRefundable dec(18, 2)
                    declare @usedNonRefundable dec(18, 2)
                    declare @totalUsed dec(18, 2)

                    set @usedRefundable = 0
                    set @usedNonRefundable = 0

                    select @availableRefundable = Amount from BillingCreditTotalClients where ClientId = @clientId and CreditType = 0
                    select @availableNonRefundable = Amount from BillingCreditTotalClients where ClientId = @clientId and CreditType = 1
                    select @invoiceAmount = Amount from BillingTransactions where Id = @invoiceId

	                if @availableRefundable is null
	                begin
                        set @availableRefundable = 0
	                end

	                if @availableNonRefundable is null
	                begin
                        set @availableNonRefundable = 0
	                end

                    if @availableRefundable + @availableNonRefundable > 0
                        begin
                            if @availableRefundable > 0
                                begin
                                    if @invoiceAmount - @availableRefundable >= 0
                                        begin
                                            set @usedRefundable = @usedRefundable + @availableRefundable
                                        end
                                    else
                                        begin
                                            set @usedRefundable = @usedRefundable + @invoiceAmount
                                        end
                                end

                            if @availableNonRefundable > 0 and @usedRefundable<@invoiceAmount
                                begin
                                    if @invoiceAmount - @usedRefundable - @availableNonRefundable >= 0
                                        begin
                                            set @usedNonRefundable = @usedNonRefundable + @availableNonRefundable
                                        end
                                    else
                                        begin
                                            set @usedNonRefundable = @usedNonRefundable + @invoiceAmount - @usedRefundable
                                        end
                                end

                            set @totalUsed = @usedRefundable + @usedNonRefundable
                            if @totalUsed > 0
                                begin
                                    -- add applied credit transaction
                                    -- -- get transaction code
                                    declare @transactionCode varchar(20)
                                    declare @appliedCreditId int

                                    execute @transactionCode = BillingInvoice_GetTransactionCode 'PAY', @date

                                    -- -- adding transaction(applied credit)
                                    insert into BillingTransactions(Amount,
                                                                    Date,
                                                                    Code,
                                                                    TransactionType,
                                                                    TransactionClientId,
                                                                    ParentTransactionId,
                                                                    Active,
                                                                    CreatedDate,
                                                                    LastModifiedDate)
                                    values(@totalUsed, @date, @transactionCode, 4, @clientId, @invoiceId, 1, @date, @date)
                                    set @appliedCreditId = SCOPE_IDENTITY()

                                    ---- adding payment(applied credit)
                                    insert into BillingPayments(Id) values(@appliedCreditId)

                                    -- if total used = invoice amount set invoice as paid
                                    if @totalUsed = @invoiceAmount
                                        begin
                                            update BillingInvoices set Status = 1 where Id = @invoiceId;

											update charges
											set status = 16
											Where Id in (Select ChargeId from BillingInvoicesData invd Where invd.InvoiceID = @invoiceId)
                                    end

                                    -- update client totals
                                    if @usedRefundable > 0
                                        begin
                                            update BillingCreditTotalClients
                                            set Amount = Amount - @usedRefundable
                                            where ClientId = @clientId
                                              and CreditType = 0
                                        end

                                    if @usedNonRefundable > 0
                                        begin
                                            update BillingCreditTotalClients
                                            set Amount = Amount - @usedNonRefundable
                                            where ClientId = @clientId
                                              and CreditType = 1
                                        end
                                end
                        end
                end
                GO
               ");
        }

        public override void Down()
        {
         Sql(@"
                create or alter procedure[dbo].[BillingInvoice_CheckAndApplyCredits] @invoiceId int, @clientId int, @date datetime
                as
                begin
                    declare @invoiceAmount dec(18, 2)
                    declare @availableRefundable dec(18, 2)
                    declare @availableNonRefundable dec(18, 2)
                    declare @usedRefundable dec(18, 2)
                    declare @usedNonRefundable dec(18, 2)
                    declare @totalUsed dec(18, 2)

                    set @usedRefundable = 0
                    set @usedNonRefundable = 0

                    select @availableRefundable = Amount from BillingCreditTotalClients where ClientId = @clientId and CreditType = 0
                    select @availableNonRefundable = Amount from BillingCreditTotalClients where ClientId = @clientId and CreditType = 1
                    select @invoiceAmount = Amount from BillingTransactions where Id = @invoiceId

	                if @availableRefundable is null
	                begin
                        set @availableRefundable = 0
	                end

	                if @availableNonRefundable is null
	                begin
                        set @availableNonRefundable = 0
	                end

                    if @availableRefundable + @availableNonRefundable > 0
                        begin
                            if @availableRefundable > 0
                                begin
                                    if @invoiceAmount - @availableRefundable >= 0
                                        begin
                                            set @usedRefundable = @usedRefundable + @availableRefundable
                                        end
                                    else
                                        begin
                                            set @usedRefundable = @usedRefundable + @invoiceAmount
                                        end
                                end

                            if @availableNonRefundable > 0 and @usedRefundable<@invoiceAmount
                                begin
                                    if @invoiceAmount - @usedRefundable - @availableNonRefundable >= 0
                                        begin
                                            set @usedNonRefundable = @usedNonRefundable + @availableNonRefundable
                                        end
                                    else
                                        begin
                                            set @usedNonRefundable = @usedNonRefundable + @invoiceAmount - @usedRefundable
                                        end
                                end

                            set @totalUsed = @usedRefundable + @usedNonRefundable
                            if @totalUsed > 0
                                begin
                                    -- add applied credit transaction
                                    -- -- get transaction code
                                    declare @transactionCode varchar(20)
                                    declare @appliedCreditId int

                                    execute @transactionCode = BillingInvoice_GetTransactionCode 'PAY', @date

                                    -- -- adding transaction(applied credit)
                                    insert into BillingTransactions(Amount,
                                                                    Date,
                                                                    Code,
                                                                    TransactionType,
                                                                    TransactionClientId,
                                                                    ParentTransactionId,
                                                                    Active,
                                                                    CreatedDate,
                                                                    LastModifiedDate)
                                    values(@totalUsed, @date, @transactionCode, 4, @clientId, @invoiceId, 1, @date, @date)
                                    set @appliedCreditId = SCOPE_IDENTITY()

                                    ---- adding payment(applied credit)
                                    insert into BillingPayments(Id) values(@appliedCreditId)

                                    -- if total used = invoice amount set invoice as paid
                                    if @totalUsed = @invoiceAmount
                                        begin
                                            update BillingInvoices set Status = 1 where Id = @invoiceId;

                                    end

                                    -- update client totals
                                    if @usedRefundable > 0
                                        begin
                                            update BillingCreditTotalClients
                                            set Amount = Amount - @usedRefundable
                                            where ClientId = @clientId
                                              and CreditType = 0
                                        end

                                    if @usedNonRefundable > 0
                                        begin
                                            update BillingCreditTotalClients
                                            set Amount = Amount - @usedNonRefundable
                                            where ClientId = @clientId
                                              and CreditType = 1
                                        end
                                end
                        end
                end
                GO
               ");
        }
    }
}
