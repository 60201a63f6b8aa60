/*
 * Loads the first path in the given order that exists into a DocumentModel holding its file name
 * and raw bytes, returning false with a null document when none can be read.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        private static bool TryReadFirstExistingFile(IEnumerable<string> Paths, out DocumentModel Document)
        {
            foreach (string Path in Paths)
            {
                // Missing paths are skipped without logging.
                if (File.Exists(Path))
                {
                    try
                    {
                        Document = new DocumentModel
                        {
                            Filename = System.IO.Path.GetFileName(Path),
                            Content = File.ReadAllBytes(Path)
                        };

                        return true;
                    }
                    catch (Exception Exception)
                    {
                        // A read failure is logged and the loop continues, so one unreadable file
                        // doesn't stop later candidates from being tried.
                        LISLogger.WriteErrorLog(Exception, null);
                    }
                }
            }

            // Reached for an empty sequence, when no path exists, or when every existing file
            // failed to read; C# requires the out parameter to be assigned before returning.
            Document = null;

            return false;
        }
    }
}
