/*
 * Small state-holding classes that back the case edit form. Each keeps values taken from the form,
 * often the form itself as Owner, and exposes one or two methods. These methods fill lookup
 * editors, load categories, subcategories and employees, fetch a case, send a case notification
 * mail, or write picked documents, standing orders and patients back to the selected case. The
 * document, standing-order and patient save classes have no owner of their own and reach the form
 * through their Loader's Owner, so Loader and its Owner must be set before saving.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        private sealed partial class EmployeeGridConfig
        {
            /// <summary>
            /// Binds the lookup to the employees collection with the same resource key used as both
            /// key and value member. It then adds code, last name, first name and active columns,
            /// and only the active column gets a custom sort delegate.
            /// </summary>
            internal void SortEmployees(LookupEditor<EmployeeDto> lookup)
            {
                lookup.SetSource(employees, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(325408))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(e => e.Code, null, null, null, null)
                    .AddColumn<string>(e => e.LastName, null, null, null, null)
                    .AddColumn<string>(e => e.FirstName, null, null, null, null)
                    .AddColumn<string>(e => e.ActiveDisplay, SortDelegateCache.Instance.SetEmployeeTextColumn, null, null, null);
            }
        }

        private sealed class CategoryLoader
        {
            public CaseEditForm loader;
            public IQueryable<CaseCategoryDTO> categories;

            /// <summary>
            /// Returns the service query as is, so nothing runs until the caller enumerates it.
            /// </summary>
            internal IQueryable<CaseCategoryDTO> GetCategories()
            {
                return loader.caseCategoryService.GetAllCaseCategories();
            }

            /// <summary>
            /// Uses the categories field, not GetCategories, so categories must be assigned before
            /// this is called. The active column gets its own sort delegate, as in the employee
            /// lookup.
            /// </summary>
            internal void SortCategories(LookupEditor<CaseCategoryDTO> lookup)
            {
                lookup.SetSource(categories, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(c => c.Name, null, null, null, null)
                    .AddColumn<string>(c => c.ActiveDisplay, SortDelegateCache.Instance.SetCaseCategoryTextColumn, null, null, null);
            }
        }

        private sealed class CaseHolder
        {
            public CaseDTO Case;
        }

        private sealed class CategoryIdHolder
        {
            public int CategoryId;
        }

        private sealed class EmployeeIdHolder
        {
            public int SubcategoryId;
        }

        private sealed class PhoneHolder
        {
            public string Recipient;
        }

        private sealed class CaseFetcher
        {
            public CaseEditForm Owner;
            public int CaseId;
            public CaseNotificationType NotificationType;

            /// <summary>
            /// Creates a CaseService per call and disposes it when the using block ends, so the
            /// returned case must not depend on the service staying open.
            /// </summary>
            internal CaseDTO FetchCase()
            {
                using (ICaseService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>())
                {
                    return service.GetCaseById(CaseId);
                }
            }
        }

        private sealed class CaseMailSender
        {
            public string Recipient;
            public CaseDTO Case;
            public CaseFetcher Fetcher;

            /// <summary>
            /// Subject and body both depend on Fetcher's NotificationType, so Fetcher must be set.
            /// Fetcher.Owner is read too, for the form's internal comments.
            /// </summary>
            internal async Task SendNotificationAsync()
            {
                string mailRecipient = Recipient;
                string mailSubject = CaseMailBuilder.CreateMailSubject(Case, Fetcher.NotificationType);
                // The third argument is a fresh CaseDTO that carries only the form's current
                // internal comments.
                AlternateView body = await CaseMailBuilder.CreateMailBody(Case, Fetcher.NotificationType, new CaseDTO { InternalComments = Fetcher.Owner.internalComments });
                // The plain-text body is passed as an empty string, so the message content comes
                // from the AlternateView.
                MailHelper.SendEmail(mailRecipient, mailSubject, string.Empty, body, null);
            }
        }

        private sealed class SubcategoryClosure
        {
            public int? CategoryId;
            public CaseSubcategoryService SubcategoryService;

            /// <summary>
            /// CategoryId.Value throws InvalidOperationException when no category is set, so
            /// callers must assign one first. ToList runs the query at once.
            /// </summary>
            internal List<CaseSubcategoryDTO> GetSubcategories()
            {
                return SubcategoryService.GetCaseSubcategoryByCategoryId(CategoryId.Value).ToList();
            }
        }

        private sealed class EmployeeLoadContext
        {
            public CaseEditForm Owner;
            public IEnumerable<int> EmployeeIds;

            internal IQueryable<EmployeeDto> GetEmployees()
            {
                return Owner.employeeService.GetAll();
            }

            /// <summary>
            /// The filter is composed onto the query and runs only on enumeration. Because the
            /// lambda reads the EmployeeIds field through this instance, it uses whatever
            /// EmployeeIds holds at that time, not when this method was called.
            /// </summary>
            internal IQueryable<EmployeeDto> GetEmployeesById()
            {
                return Owner.employeeService.GetAll().Where(e => EmployeeIds.Contains(e.Id));
            }
        }

        private sealed class DocumentPickContext
        {
            public CaseEditForm Owner;
            public DocumentService documentService;

            internal List<DocumentPickerDTO> GetDocumentPickers()
            {
                // Needs the form's SelectedId to have a value. ToList materializes the pickers at
                // once.
                return documentService.GetPickerByCaseId(Owner.SelectedId.Value).ToList();
            }
        }

        private sealed class DocumentSaveContext
        {
            public IList<int> DocumentIds;
            public DocumentPickContext Loader;

            internal void SaveDocuments()
            {
                // Replaces the selected case's documents with DocumentIds through the form's
                // caseService.
                Loader.Owner.caseService.UpdateCaseDocuments(Loader.Owner.SelectedId.Value, DocumentIds);
            }
        }

        private sealed class StandingOrderDialogState
        {
            public CaseEditForm Owner;
            public StandingOrderService StandingOrderService;

            internal IList<StandingOrderPickerDTO> GetStandingOrderPickers()
            {
                // Unlike the document and patient pickers, this returns the service's list
                // directly, without ToList.
                return StandingOrderService.GetPickerByCaseId(Owner.SelectedId.Value);
            }
        }

        private sealed class StandingOrderSaveState
        {
            public IList<int> StandingOrderIds;
            public StandingOrderDialogState Loader;

            internal void SaveStandingOrders()
            {
                // Sends StandingOrderIds for the selected case through the owner's caseService.
                Loader.Owner.caseService.UpdateCaseStandingOrder(Loader.Owner.SelectedId.Value, StandingOrderIds);
            }
        }

        private sealed class PatientPickContext
        {
            public CaseEditForm Owner;
            public PatientService patientService;

            internal List<PatientPickerDTO> GetPatientPickers()
            {
                // Patient pickers for the selected case, materialized at once.
                return patientService.GetPickerByCaseId(Owner.SelectedId.Value).ToList();
            }
        }

        private sealed class PatientSaveContext
        {
            public IList<int> PatientIds;
            public PatientPickContext Loader;

            internal void SavePatients()
            {
                // Writes PatientIds to the selected case, and like the other save methods it needs
                // SelectedId to have a value.
                Loader.Owner.caseService.UpdateCasePatients(Loader.Owner.SelectedId.Value, PatientIds);
            }
        }
    }
}
