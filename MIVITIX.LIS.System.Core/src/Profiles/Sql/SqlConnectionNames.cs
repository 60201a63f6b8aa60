/*
 * String constants whose values, through nameof, equal their own field names, so renaming a field
 * changes its string.
 */
namespace MIVITIX.LIS.System.Core.Profiles.Sql
{
    public static class SqlConnectionNames
    {
        #region Properties

        public const string LIS = nameof (LIS);

        public const string Rebus = nameof(Rebus);

        public const string Hangfire = nameof(Hangfire);
        #endregion
    }
}
