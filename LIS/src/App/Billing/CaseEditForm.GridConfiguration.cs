/*
 * Configures the case edit form's case grid and lookup editors through nested helper classes.
 * BindingClosure binds the cases to the case grid and gives each column a SortDelegateCache method
 * that sets its caption, width or visibility. ClientClosure and EmployeeGridConfig each hold the
 * owning form and a query, and read all clients or employees from the form's services.
 * SortDelegateCache also holds the date formatting, the billing-hold criterion tests and the
 * physician sort order, all reached through its shared Instance.
 */
using System;
using System.Linq;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Services.Cases;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        private sealed partial class BindingClosure
        {
            /// <summary>
            /// Binds the cases query with DAOCase's grid projection in feedback mode, turns on
            /// multi-select and configures ten columns. Every column passes the same trailing
            /// arguments (false, Priority2.None, null, false), and only the two date columns supply
            /// a formatter in the fourth slot.
            /// </summary>
            internal void ConfigureCaseGrid(EntityGrid<Case, CaseDTO> grid)
            {
                // The two date formatters give the same text, because FormatLocalDateTimeAlt only
                // forwards to FormatLocalDateTime; the columns differ only in their setup
                // callback.
                grid.BindRows(cases, DAOCase.GridProjection(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn<string>(c => c.Code, SortDelegateCache.Instance.SetCaseTextColumnWidth, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(c => c.AssigneeLastName, SortDelegateCache.Instance.SetCaseTextColumnHeader, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(c => c.AssigneeFirstName, SortDelegateCache.Instance.SetCaseTextColumnFooter, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime>(c => c.CreationDate, SortDelegateCache.Instance.SetCaseDateColumn, null, SortDelegateCache.Instance.FormatLocalDateTime, null, false, Priority2.None, null, false)
                    .ConfigureColumn<DateTime>(c => c.UpdatedDate, SortDelegateCache.Instance.SetCaseDateColumnAlt, null, SortDelegateCache.Instance.FormatLocalDateTimeAlt, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(c => c.ClientName, SortDelegateCache.Instance.SetCaseTextColumnAlt, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<string>(c => c.Subject, SortDelegateCache.Instance.SetCaseTextColumnThird, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<CasePriority>(c => c.Priority, SortDelegateCache.Instance.SetCasePriorityColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<CaseStatus>(c => c.Status, SortDelegateCache.Instance.SetCaseStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn<int>(c => c.AssigneeId, SortDelegateCache.Instance.SetCaseCountColumn, null, null, null, false, Priority2.None, null, false);
            }
        }

        /// <summary>
        /// Both fields must be set before use: GetClients dereferences outer and throws
        /// NullReferenceException if it is null, and ConfigureClientGrid passes clients to the
        /// editor as the field stands.
        /// </summary>
        private sealed class ClientClosure
        {
            public CaseEditForm outer;
            public IQueryable<ClientDTO> clients;

            /// <summary>
            /// Returns the service's GetAll query without storing it in clients, so a caller that
            /// wants the lookup filled must assign the result.
            /// </summary>
            internal IQueryable<ClientDTO> GetClients()
            {
                return outer.clientService.GetAll();
            }

            internal void ConfigureClientGrid(LookupEditor<ClientDTO> editor)
            {
                // Resource id 82514 is passed both as the source's third argument and as the value
                // member. Only the ActiveDisplay column gets a setup callback; Code and Name keep
                // their defaults.
                editor.SetSource(clients, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(c => c.Code, null, null, null, null)
                    .AddColumn<string>(c => c.Name, null, null, null, null)
                    .AddColumn<string>(c => c.ActiveDisplay, SortDelegateCache.Instance.SetClientTextColumn, null, null, null);
            }
        }

        private sealed partial class EmployeeGridConfig
        {
            /// <summary>
            /// GetEmployees dereferences outer, so outer must be set before it is called.
            /// </summary>
            public CaseEditForm outer;
            public IQueryable<EmployeeDto> employees;

            /// <summary>
            /// As with GetClients, the query is returned but not kept in employees.
            /// </summary>
            internal IQueryable<EmployeeDto> GetEmployees()
            {
                return outer.employeeService.GetAll();
            }
        }
            private sealed partial class SortDelegateCache
        {
            // Case grid columns: the captions CaseGridForm gives the same CaseDTO columns.
            internal void SetCaseTextColumnWidth(GridColumnBuilder2<CaseDTO, string> column) => column.WithCaption("Case No.");

            internal void SetCaseTextColumnHeader(GridColumnBuilder2<CaseDTO, string> column) => column.WithCaption("Assigned Last Name");

            internal void SetCaseTextColumnFooter(GridColumnBuilder2<CaseDTO, string> column) => column.WithCaption("Assigned First Name");

            internal void SetCaseDateColumn(GridColumnBuilder2<CaseDTO, DateTime> column) => column.WithCaption(ResourceStrings.GetString2(330449));

            // No grid captions the update date: it keeps the column's own name.
            internal void SetCaseDateColumnAlt(GridColumnBuilder2<CaseDTO, DateTime> column) => column.FitToBestWidth();

            /// <summary>
            /// Converts to local time before formatting with a resource-supplied pattern.
            /// ToLocalTime treats a value of Unspecified kind as UTC, so 12:00 shows as 14:00 on a
            /// machine at UTC+2, while a value already of Local kind is left unchanged.
            /// </summary>
            internal string FormatLocalDateTime(DateTime value) => value.ToLocalTime().ToString(ResourceStrings.GetString2(393068));

            internal string FormatLocalDateTimeAlt(DateTime value) => FormatLocalDateTime(value);

            internal void SetCaseTextColumnAlt(GridColumnBuilder2<CaseDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(147337));

            internal void SetCaseTextColumnThird(GridColumnBuilder2<CaseDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(147301));

            internal void SetCasePriorityColumn(GridColumnBuilder2<CaseDTO, CasePriority> column) => column.WithCaption(ResourceStrings.GetString2(146692));

            /// <summary>
            /// Uses the same caption resource, 13842, as the client, employee and category
            /// active-state columns below.
            /// </summary>
            internal void SetCaseStatusColumn(GridColumnBuilder2<CaseDTO, CaseStatus> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            // The assignee id backs the name columns; like CaseGridForm's Id column it is hidden.
            internal void SetCaseCountColumn(GridColumnBuilder2<CaseDTO, int> column) => column.WithVisible(false).HideFromCustomization();

            // Active-state columns of the client, employee and category lookups.
            internal void SetClientTextColumn(GridColumnBuilder2<ClientDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            internal void SetEmployeeTextColumn(GridColumnBuilder2<EmployeeDto, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            internal void SetCaseCategoryTextColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories.CaseCategoryDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            // Hold counters: criterion 0 counts as not held, 1 as held (as CaseEditForm_Editor counts them).
            internal bool IsBillingHoldExcluded(MIVITIX.Core.Shared.Enums.Transactions.BillingHoldCriteria criteria) => criteria == 0;

            /// <summary>
            /// Casts to int to compare with 1, while IsBillingHoldExcluded can compare with the
            /// literal 0 because C# converts that literal to any enum. A criterion other than 0 or
            /// 1 makes both tests false.
            /// </summary>
            internal bool IsBillingHoldRequired(MIVITIX.Core.Shared.Enums.Transactions.BillingHoldCriteria criteria) => (int)criteria == 1;

            // Physician picker: the two physician column sets of CaseEditForm.PhysicianSalesmanSorts, both descending.
            internal void ApplyPhysicianSorting(IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> query)
            {
                // OrderPhysiciansByName is the primary key and ChainPhysicianSortKeys only orders
                // ties, so swapping the two calls would change which key leads.
                query
                    .OrderBy(Instance.OrderPhysiciansByName, DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenOrderBy(Instance.ChainPhysicianSortKeys, DevExpress.Data.ColumnSortOrder.Descending);
            }
        }
    }
}
