/*
 * Yields a model for each HL7-exportable document of one order, trying two candidate file paths
 * per document and skipping any document for which no model is produced.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Billing.HL7.Model;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        internal static IEnumerable<DocumentModel> GetExportableDocuments(IUnitOfWork unitOfWork, int documentIndex)
        {
            // Filters orders by Id, so documentIndex is matched as an order id; because this is an
            // iterator, the query runs only when enumeration starts, so the unit of work must
            // still be open then.
            var documents = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetAll(false).Where(p => p.Id == documentIndex).Include(c => c.Documents).SelectMany(c => c.Documents).Where(p => p.AllowExportOnHl7Files);
            var settings = SettingsStore.GetDocumentSetting();
            foreach (var document in documents)
            {
                // The basic path is passed ahead of the path with a date and time.
                var paths = new string[2];
                paths[0] = DocumentHelper.BasicPath(document, settings.DocumentPath);
                paths[1] = DocumentHelper.PathWithDatetime(document, settings.DocumentPath);
                DocumentModel model;
                if (!TryReadFirstExistingFile(paths, out model))
                {
                    // A document whose files give no model is dropped instead of stopping the
                    // whole export.
                    continue;
                }
                yield return model;
            }
        }
    }
}
