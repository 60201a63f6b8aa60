using System.Diagnostics.CodeAnalysis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations
{
	using System.Data.Entity;
	using System.Data.Entity.Migrations;

	/// <summary>
	/// EF migrations configuration for release.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public sealed class ReleaseConfiguration : DbMigrationsConfiguration<EfUnitOfWork>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReleaseConfiguration"/> class.
		/// </summary>
		public ReleaseConfiguration()
		{
			// Release builds apply only explicit migrations, and no migration may lose data.
			AutomaticMigrationsEnabled = false;
			AutomaticMigrationDataLossAllowed = false;
			MigrationsDirectory = @"Migrations\Release";
			MigrationsNamespace = "MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release";
			// EF6 uses the context key to pick this configuration's rows in the migration history
			// table, so it must stay stable across deployments.
			ContextKey = "MIVITIX.Core.Domain.Data.EntityFramework.Migrations.ReleaseConfiguration";
			// Timeout in seconds (1800 = 30 minutes), to leave room for long data scripts on large
			// tables.
			CommandTimeout = 1800;
		}

		/// <summary>
		/// Seeds the specified context with default data.
		/// </summary>
		/// <param name="context">The context.</param>
		protected override void Seed(EfUnitOfWork context)
		{
		}
	}
}
