using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <inheritdoc />
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
    }
}
