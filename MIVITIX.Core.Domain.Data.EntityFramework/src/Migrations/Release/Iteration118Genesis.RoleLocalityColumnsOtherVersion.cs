/*
 * Describes the columns of four tables (role versions, role dashboards, user roles and localities)
 * for an Entity Framework 6 code-first migration. Each static helper takes a ColumnBuilder and
 * returns an anonymous object whose property names are the column names and whose values hold each
 * column's type, nullability, length and precision. The helpers share no state and can be called
 * in any order. Every table has an identity integer row_id and a non-null rowversion timestamp,
 * which the database fills in itself and changes on each update.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata {
        /// <summary>
        /// Role version rows: state_id is a string of at most 30 characters, and trashed is a
        /// non-null integer rather than a flag.
        /// </summary>
        private static object RoleVersionColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
            return new
                {
                    row_id = c.Int(nullable: false, identity: true),
                    state_id = c.String(maxLength: 30),
                    trashed = c.Int(nullable: false),
                    inserted_date = c.DateTime(nullable: false),
                    version = c.String(maxLength: 3000),
                    role_id = c.Int(nullable: false),
                    name = c.String(maxLength: 3000),
                    active = c.Boolean(nullable: false),
                    last_modified_by_user = c.DateTime(),
                    last_modified_date = c.DateTime(),
                    timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    inserted_by_user = c.Int(),
                };
        }
        
        /// <summary>
        /// Same shared columns as the role version table, with is_default, dashboard and a required
        /// priority_id in place of version and role_id.
        /// </summary>
        private static object RoleDashboardColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
            return new
                {
                    row_id = c.Int(nullable: false, identity: true),
                    state_id = c.String(maxLength: 30),
                    trashed = c.Int(nullable: false),
                    inserted_date = c.DateTime(nullable: false),
                    is_default = c.Boolean(nullable: false),
                    name = c.String(maxLength: 3000),
                    dashboard = c.String(maxLength: 3000),
                    priority_id = c.Int(nullable: false),
                    active = c.Boolean(nullable: false),
                    last_modified_by_user = c.DateTime(),
                    last_modified_date = c.DateTime(),
                    timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    inserted_by_user = c.Int(),
                };
        }
        
        /// <summary>
        /// Links a user to a role; role_id is nullable, and unlike the role tables state_id here is
        /// a required integer, with no trashed or inserted columns.
        /// </summary>
        private static object UserRoleColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
            return new
                {
                    row_id = c.Int(nullable: false, identity: true),
                    user_id = c.Int(nullable: false),
                    role_id = c.Int(),
                    state_id = c.Int(nullable: false),
                    active = c.Boolean(nullable: false),
                    last_modified_by_user = c.DateTime(),
                    last_modified_date = c.DateTime(),
                    timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                };
        }
        
        /// <summary>
        /// Locality rows: district_id and timezone may be null, and trashed is a boolean here.
        /// locality_level keeps six decimal places, so 2.5 is stored as 2.500000.
        /// </summary>
        private static object LocalityColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
            return new
                {
                    row_id = c.Int(nullable: false, identity: true),
                    country_id = c.Int(nullable: false),
                    state_id = c.Int(nullable: false),
                    district_id = c.Int(),
                    name = c.String(maxLength: 200),
                    name_i18 = c.String(maxLength: 50),
                    version = c.String(maxLength: 3000),
                    locality_level = c.Decimal(nullable: false, precision: 18, scale: 6),
                    timezone = c.Int(),
                    population = c.Int(nullable: false),
                    active = c.Boolean(nullable: false),
                    trashed = c.Boolean(nullable: false),
                    last_modified_by_user = c.DateTime(),
                    last_modified_date = c.DateTime(),
                    timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    inserted_by_user = c.Int(),
                };
        }
    }
}
