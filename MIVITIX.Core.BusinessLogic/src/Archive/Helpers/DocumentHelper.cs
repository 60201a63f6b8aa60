/*
 * Finds where a document's file lives under a settings folder and works on that file: copying
 * content in, reading its size, launching it and checking that it exists. Two candidate paths come
 * from the same folder, one from the formatted name and one from the plain name. Content is
 * written only to the formatted path, and reads try it first, falling back to the plain one. The
 * remaining methods add patients and clients to a document without repeating entries it already
 * holds.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class DocumentHelper
    {
        /// <summary>
        /// A null settings path becomes an empty string, so Path.Combine returns just the formatted
        /// name, which is then resolved against the working directory.
        /// </summary>
        public static string PathWithDatetime(Document document, string documentSettingPath)
        {
            return Path.Combine(documentSettingPath ?? "", document.FormatedName());
        }

        /// <summary>
        /// Same null handling as PathWithDatetime, but built from Name as it stands.
        /// </summary>
        public static string BasicPath(Document document, string documentSettingPath)
        {
            return Path.Combine(documentSettingPath ?? "", document.Name);
        }

        /// <summary>
        /// Copies the file at path to the formatted location and overwrites any file already there.
        /// A missing source file is a silent no-op, and copy failures, such as a missing target
        /// folder, reach the caller.
        /// </summary>
        public static void SetContent(Document document, string path, string documentSettingPath)
        {
            if (!File.Exists(path))
            {
                return;
            }

            var newPath = PathWithDatetime(document, documentSettingPath);
            File.Copy(path, newPath, true);
        }

        /// <summary>
        /// Size comes from the formatted file if present, else from the plain one, else it is 0. If
        /// File.Exists passes but FileInfo then reports the file missing, Size keeps its previous
        /// value.
        /// </summary>
        public static void UpdateSize(Document document, string documentSettingPath)
        {
            var datetimePath = PathWithDatetime(document, documentSettingPath);
            var basicPath = BasicPath(document, documentSettingPath);

            if (File.Exists(datetimePath))
            {
                var info = new FileInfo(datetimePath);

                if (info.Exists)
                {
                    document.Size = info.Length;
                }
            }
            else if (File.Exists(basicPath))
            {
                var info = new FileInfo(basicPath);

                if (info.Exists)
                {
                    document.Size = info.Length;
                }
            }
            else
            {
                document.Size = 0;
            }
        }

        /// <summary>
        /// Opens the file with Process.Start, trying the formatted path before the plain one. Any
        /// exception, including one from building the path, yields false instead of propagating.
        /// </summary>
        public static bool TryOpen(Document document, string documentSettingPath)
        {
            try
            {
                var path = PathWithDatetime(document, documentSettingPath);

                if (File.Exists(path))
                {
                    Process.Start(path);

                    return true;
                }

                path = BasicPath(document, documentSettingPath);

                if (File.Exists(path))
                {
                    Process.Start(path);

                    return true;
                }

                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool ExistPath(Document document, string documentSettingPath)
        {
            return File.Exists(PathWithDatetime(document, documentSettingPath)) ||
                   File.Exists(BasicPath(document, documentSettingPath));
        }

        /// <summary>
        /// Except yields distinct patients not already in the collection, so a patient listed twice
        /// in the input is added once.
        /// </summary>
        public static void SetPatients(Document document, IList<Patient> patients)
        {
            var except = patients.Except(document.Patients);

            foreach (var patient in except)
            {
                document.Patients.Add(patient);
            }
        }

        /// <summary>
        /// Adds the single patient only when Contains finds no match in the collection.
        /// </summary>
        public static void SetPatients(Document document, Patient patient)
        {
            var any = document.Patients.Contains(patient);

            if (!any)
            {
                document.Patients.Add(patient);
            }
        }

        public static void SetClients(Document document, Client client)
        {
            var any = document.Clients.Contains(client);

            if (!any)
            {
                document.Clients.Add(client);
            }
        }

        public static void SetClients(Document document, IList<Client> clients)
        {
            var except = clients.Except(document.Clients);

            foreach (var client in except)
            {
                document.Clients.Add(client);
            }
        }
    }
}
