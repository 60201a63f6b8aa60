/*
 * Queues raw SQL into an Entity Framework code-first migration. Each method fills a resource
 * format string with the table and column names, wraps the text in a SqlOperation and appends it
 * to the migration's operations, so it runs in order with the others when the migration is
 * applied.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Properties;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Extensions
{
    public static class DbMigrationExtensions
    {
        public static void DropDefaultConstraint(
            this IDbMigration migration,
            string tableName,
            string columnName,
            bool suppressTransaction = false)
        {
            var dropDefaultConstraintSqlOperation = new SqlOperation(
                string.Format(
                    Resources.SqlDropDefaultConstraintFormat,
                    tableName,
                    columnName), anonymousArguments: null);
            // When true, this statement runs outside the transaction that wraps the migration's
            // other operations.
            dropDefaultConstraintSqlOperation.SuppressTransaction = suppressTransaction;
            migration.AddOperation(dropDefaultConstraintSqlOperation);
        }

        public static void AddDefaultConstraint(
            this IDbMigration migration,
            string tableName,
            string columnName,
            object value,
            bool suppressTransaction = false)
        {
            // value is written through string.Format as its plain string text, so any quoting must
            // come from the format or the caller.
            var addDefaultConstraintSqlOperation = new SqlOperation(
                string.Format(
                    Resources.SqlAddDefaultConstraintFormat,
                    tableName,
                    columnName,
                    value), anonymousArguments: null);
            addDefaultConstraintSqlOperation.SuppressTransaction = suppressTransaction;
            migration.AddOperation(addDefaultConstraintSqlOperation);
        }
    }
}
