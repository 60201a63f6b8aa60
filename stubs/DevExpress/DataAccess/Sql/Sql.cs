// Stand-in for DevExpress.DataAccess.Sql (DevExpress not served): 003 names this namespace in a using only; it
// holds the SQL data source's name so that the namespace exists.
using System.ComponentModel;

namespace DevExpress.DataAccess.Sql
{
    public class SqlDataSource : Component
    {
        public string Name { get; set; }
    }
}
