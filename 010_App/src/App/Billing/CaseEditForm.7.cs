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
            /// Builds the case grid's columns in display order; each ConfigureColumn call returns
            /// the grid so the chain adds one column per case field.
            /// </summary>
            internal void ConfigureCaseGrid(EntityGrid<Case, CaseDTO> grid)
            {
                // FeedBack mode binds the grid to the cases query rather than a loaded list, and
                // multi-select lets several cases be picked at once.
                grid.SetSource(cases, DAOCase.GridProjection(), GridDataSourceType.FeedBack)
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
        /// Holds the form and the client query so the lookup setup and the loader can share them
        /// after the form wires them up.
        /// </summary>
        private sealed class ClientClosure
        {
            public CaseEditForm outer;
            public IQueryable<ClientDTO> clients;

            /// <summary>
            /// Returns the service query unfiltered; inactive clients are included, which is why
            /// the picker shows an active column.
            /// </summary>
            internal IQueryable<ClientDTO> GetClients()
            {
                return outer.clientService.GetAll();
            }

            /// <summary>
            /// The same resource key serves as the source key and the value member, so the selected
            /// value is that field of the chosen client.
            /// </summary>
            internal void ConfigureClientGrid(LookupEditor<ClientDTO> editor)
            {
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
            public CaseEditForm outer;
            public IQueryable<EmployeeDto> employees;

            /// <summary>
            /// Returns every employee from the service with no filter applied here.
            /// </summary>
            internal IQueryable<EmployeeDto> GetEmployees()
            {
                return outer.employeeService.GetAll();
            }
        }
    }
}
