namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        object CreateUserColumns(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            var Id = c.Int(nullable: false, identity: true);
            var Active = c.String(nullable: false, maxLength: 25);
            var AddressId = c.String(nullable: false, maxLength: 100);
            var AddressPart1 = c.String(maxLength: 50);
            var AddressPart2 = c.String(maxLength: 50);
            var AddressPart3 = c.String(maxLength: 50);
            var CreateUser = c.String(maxLength: 50);
            var ChangeUser = c.String(maxLength: 50);
            var LastLoginOn = c.String(maxLength: 50);
            var OwnUserLinkID = c.String(maxLength: 50);
            var ParentUserLinkID = c.String(maxLength: 50);
            var _CreateUserGroup = c.Int();
            var _ReadUserGroup = c.Int();
            var _ChangeUserGroup = c.Int();
            var _DeleteUserGroup = c.Int();
            var SalutationInitials = c.String(maxLength: 4);
            var Email = c.String(maxLength: 250);
            var EmployeeId = c.String(maxLength: 21);
            var cTypeToUse = c.String(maxLength: 21);
            var FirstName = c.String(maxLength: 50);
            var LastName = c.String(maxLength: 50);
            var Interests = c.String(maxLength: 3000);
            var UserNote = c.String(maxLength: 3000);
            var Blocked = c.Boolean(nullable: false);
            var CreateDate = c.DateTime();
            var ChangeDate = c.DateTime();
            var RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion");
            return new { Id, Active, AddressId, AddressPart1, AddressPart2, AddressPart3, CreateUser, ChangeUser, LastLoginOn, OwnUserLinkID, ParentUserLinkID, _CreateUserGroup, _ReadUserGroup, _ChangeUserGroup, _DeleteUserGroup, SalutationInitials, Email, EmployeeId, cTypeToUse, FirstName, LastName, Interests, UserNote, Blocked, CreateDate, ChangeDate, RowVersion };
        }
    }
}
