// Another version's members of BillableItemBuilder: they use M2MOrderContact, Order.Contacts, ContactPersonType and DocumentModel.ReportType, which exist nowhere; nothing in the program calls them. Out of the build (README).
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
        private static IEnumerable<ContactModel> EnumerateContacts(IUnitOfWork UnitOfWork, int OrderId)
        {
            // The query is not run until the first item is requested, because this is an iterator.
            MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order = UnitOfWork
                .GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>()
                .GetAll()
                .Where(Order => Order.Id == OrderId)
                .FirstOrDefault();

            // If no order has this id, order is null and this line throws when enumeration begins.
            foreach (MIVITIX.Core.Domain.Data.Entities.Common.Contacts.M2MOrderContact m2MOrderContact in order.Contacts)
            {
                // Every contact starts at position 2, so any role other than the three listed is
                // sent as 2.
                int personType = 2;

                switch (m2MOrderContact.ContactPersonType)
                {
                    case ContactPersonType.GeneralPractitioner:
                        personType = 2;

                        break;
                    // Medical specialists and department directors share position 3.
                    case ContactPersonType.MedicalSpecialist:
                        personType = 3;

                        break;
                    case ContactPersonType.DepartmentDirector:
                        personType = 3;

                        break;
                }

                yield return new ContactModel()
                {
                    Code = m2MOrderContact.Contact.Code,
                    Department = m2MOrderContact.Contact.Department,
                    Email = m2MOrderContact.Contact.Email,
                    Fax = m2MOrderContact.Contact.Fax,
                    Name = m2MOrderContact.Contact.Name,
                    Phone = m2MOrderContact.Contact.Phone,
                    Position = personType,
                    Signature = m2MOrderContact.Contact.Signature
                };
            }

            yield break;
        }

        private static DocumentModel FindOrderDocument(this IUnitOfWork UnitOfWork, int OrderId)
        {
            DocumentType documentType = DocumentType.CertificateOfAnalysis;

            Document document = UnitOfWork
                .GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>()
                .GetAll(false)
                .Where(Order => Order.Id == OrderId)
                .SelectMany(Order => Order.Documents)
                .FirstOrDefault(OrderDocument => OrderDocument.Type == documentType);

            if (document == null)
            {
                // With no certificate on the order, an empty model is returned instead of null, so
                // callers always get an object.
                return new DocumentModel();
            }

            DocumentSettings settings = SettingsStore.GetDocumentSetting();

            DocumentModel result;

            // The plain path is tried first; the date-stamped path is tried only when nothing
            // could be read there.
            if (TryReadFirstExistingFile(new string[] { DocumentHelper.BasicPath(document, settings.DocumentPath) }, out result))
            {
                return result;
            }

            if (TryReadFirstExistingFile(new string[] { DocumentHelper.PathWithDatetime(document, settings.DocumentPath) }, out result))
            {
                return result;
            }

            return new DocumentModel();
        }

        private static IEnumerable<DocumentModel> EnumerateOrderDocuments(this IUnitOfWork UnitOfWork, int OrderId)
        {
            // The report type is set even on the empty model, so the sequence always yields
            // exactly one document.
            DocumentModel result = UnitOfWork.FindOrderDocument(OrderId);
            result.ReportType = DocumentType.CertificateOfAnalysis;

            yield return result;

            yield break;
        }
    }
}
