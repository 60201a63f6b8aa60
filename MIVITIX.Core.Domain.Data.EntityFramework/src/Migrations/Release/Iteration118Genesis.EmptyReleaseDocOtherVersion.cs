using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
	/// <summary>
	/// Development for 1.1.8.0 release
	/// </summary>
	[GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
	public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
	{
	}
}
