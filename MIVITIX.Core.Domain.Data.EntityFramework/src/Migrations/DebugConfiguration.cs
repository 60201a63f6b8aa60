using System.Diagnostics.CodeAnalysis;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations
{
	using System.Data.Entity;
	using System.Data.Entity.Migrations;

	/// <summary>
	/// EF migrations configuration for debug outputs.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public sealed class DebugConfiguration : DbMigrationsConfiguration<EfUnitOfWork>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DebugConfiguration"/> class.
		/// </summary>
		public DebugConfiguration()
		{
			// Debug builds let the schema follow the model automatically, even when a change drops
			// columns or data.
			AutomaticMigrationsEnabled = true;
			AutomaticMigrationDataLossAllowed = true;
			MigrationsDirectory = @"Migrations\Debug";
			MigrationsNamespace = "MIVITIX.LIS.Domain.Data.EntityFramework.Migrations.Debug";
			// EF6 uses the context key to pick this configuration's rows in the migration history
			// table, so changing it makes existing history unrecognised.
			ContextKey = "MIVITIX.LIS.Domain.Data.EntityFramework.Migrations.ReleaseConfiguration";
            // Timeout in seconds (300 = 5 minutes) for each migration command.
            CommandTimeout = 300;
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
