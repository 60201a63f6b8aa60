/*
 * Holds the column layouts for three batch tables as static delegates on a partial Entity
 * Framework 6 migration class. Each delegate takes a ColumnBuilder and returns an anonymous object
 * whose property names become column names, which is the shape DbMigration.CreateTable accepts for
 * its columns. All three layouts share an identity BatchNumber key and a RowVersion rowversion
 * column that the database sets itself.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class Iteration118BillingEntities : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// CreatedOnUtc is required while both local timestamps are nullable, so a row can be
        /// stored with only the UTC time set.
        /// </summary>
        private static readonly Func<ColumnBuilder, object> BatchColumns = (ColumnBuilder c) => new 
        {
            BatchNumber = c.Int(nullable: false, identity: true),
            IsYardMove = c.Int(nullable: false),
            IsCustomTrip = c.Int(nullable: false),
            CreatedBy = c.Int(nullable: false),
            CreatedOnUtc = c.DateTime(nullable: false),
            CreatedOnLocal = c.DateTime(),
            ModifiedOnLocal = c.DateTime(),
            RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
        };
        
        /// <summary>
        /// FuelSurchargeRate keeps two decimal places within precision 18, leaving at most 16
        /// digits before the point. Comments has no maxLength, so it has no declared length limit.
        /// </summary>
        private static readonly Func<ColumnBuilder, object> BillingBatchColumns = (ColumnBuilder c) => new 
        {
            BatchNumber = c.Int(nullable: false, identity: true),
            BatchNumberLegacyFormat = c.String(nullable: false, maxLength: 25),
            BatchMethodOfTerminationCode = c.String(nullable: false, maxLength: 50),
            ContainerNumberUsed = c.String(nullable: false, maxLength: 25),
            SealNumberUsed = c.String(maxLength: 100),
            Comments = c.String(),
            FuelSurchargeRate = c.Decimal(nullable: false, precision: 18, scale: 2),
            IsVoidReturned = c.Boolean(nullable: false),
            ExternalShipmentSynchronizedOnLocal = c.DateTime(),
            ExternalContainerSynchronizedOnLocal = c.DateTime(),
            RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
        };
        
        /// <summary>
        /// BatchMethodOfTerminationCode is capped at 10 characters here, against 50 in the billing
        /// layout. ContainerNumberUsed has no length cap.
        /// </summary>
        private static readonly Func<ColumnBuilder, object> OceanBatchColumns = (ColumnBuilder c) => new 
        {
            BatchNumber = c.Int(nullable: false, identity: true),
            BatchMethodOfTerminationCode = c.String(nullable: false, maxLength: 10),
            ContainerNumberUsed = c.String(nullable: false),
            OceanConnectionPoint = c.DateTime(),
            OceanConnectionPointDisplay = c.DateTime(),
            OceanRampSideA = c.DateTime(),
            ProcessingStatus = c.String(),
            ImportStatus = c.String(),
            IsVoidReturned = c.Boolean(nullable: false),
            CreatedOnLocal = c.DateTime(),
            ModifiedOnLocal = c.DateTime(),
            RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
        };
    }
}
