/*
 * Seeds new permission rows for employees when the migration is applied. Up sends one raw T-SQL
 * batch through Sql. Each INSERT ... SELECT in it pairs one fixed MatchExpression with every row
 * of Employees. The number of rows created therefore depends on how many employees exist when the
 * batch runs.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CreateNewPermissions : DbMigration
    {
        /// <summary>
        /// Employees added after this runs get none of these rows from this migration, because each
        /// SELECT only sees the Employees rows present at that moment.
        /// </summary>
        public override void Up()
        {
            // The 21 INSERT statements differ only in MatchExpression, and each copies every
            // Employees.Id into Employee_Id. With 10 employees that gives 210 rows, and an empty
            // Employees table gives none. Every row gets Grant 3 and Active 1. CreatedDate and
            // LastModifiedDate both take GETDATE(), the server's local time when the batch runs.
            // Nothing checks for an existing permission with the same MatchExpression and
            // employee, so such an employee ends up with a second row. The statements are
            // separated only by whitespace, which T-SQL accepts within one batch.
            Sql(@"INSERT INTO [dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Orders-->Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees

                INSERT INTO[dbo].[Permissions]([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Requisitions-->Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions]([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Requisitions-->Blank Requisitions', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees

                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Results-->Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Results-->Autovalidations', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees

                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Microbiology-->Alpha Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Microbiology-->Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Microbiology-->Autovalidations', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Microbiology-->Interface Results', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Microbiology-->Results History', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees

                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Toxicology-->Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Toxicology-->Autovalidations', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Toxicology-->Batch Export', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Toxicology-->Batch Search', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Toxicology-->Results History', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees

                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Pathology-->.*', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Pathology-->Audits', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Pathology-->Prefixes', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Pathology-->Results Entry', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Pathology-->Review & Release', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees
                INSERT INTO[dbo].[Permissions] ([MatchExpression], [Grant], [Active], [CreatedDate], [LastModifiedDate], [Employee_Id]) Select 'Pathology-->Templates', 3, 1, GETDATE(), GETDATE(), Employees.Id from Employees");
        }
        
        public override void Down()
        {
        }
    }
}
