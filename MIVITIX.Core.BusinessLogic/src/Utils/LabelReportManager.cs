/*
 * Stores and finds .rpt report files in a Reports folder that is resolved against the process's
 * current working directory. SaveReport and GetReportPath build the same path for a given name.
 */
using System;
using System.IO;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public class LabelReportManager
    {
        public static bool SaveReport(string file, string name)
        {
            try
            {
                var folder = Path.GetFullPath("Reports");

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                // The name is used as given; the copy replaces any existing report with the same
                // name.
                folder = Path.Combine(folder, name + ".rpt");

                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (FileStream fsdest = new FileStream(folder, FileMode.Create, FileAccess.Write))
                {
                    fs.CopyTo(fsdest);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing source file, is reported only as false.
                return false;
            }
            return true;
        }
        public static string GetReportPath(string name)
        {
            return Path.Combine(Path.GetFullPath("Reports"), name + ".rpt");
        }
        public static bool ReportExists(string name)
        {
            return File.Exists(GetReportPath(name));
        }
    }
}
