using System;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Services.Procedures;
using Xunit;

namespace MIVITIX.Core.Domain.Services.Tests
{
    /// <summary>
    /// The procedure master list and its count show every procedure, inactive ones included; the procedure pick list
    /// offers only active ones. Runs on a database the SQL Server stand-in creates.
    /// </summary>
    public class ProcedureListTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(_file) + "*"))
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AllProceduresIncludeInactiveOnesAndActiveProceduresDoNot()
        {
            using (var dao = new DAOProcedure("Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True", null))
            {
                dao.Insert(new Procedure { Code = "GS", Name = "Gram stain", Active = true });
                dao.Insert(new Procedure { Code = "AFB", Name = "Acid-fast stain", Active = false });

                Assert.Equal(new[] { "AFB", "GS" }, dao.GetAllProcedures().Select(p => p.Code).OrderBy(c => c).ToArray());
                Assert.Equal(new[] { "GS" }, dao.GetActiveProcedures().Select(p => p.Code).ToArray());
            }
        }
    }
}
