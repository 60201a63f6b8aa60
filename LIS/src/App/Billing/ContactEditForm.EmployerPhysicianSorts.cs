/*
 * Holds reusable callbacks for the contact edit grid: id selectors for several entity types, a
 * gender item factory, caption setters, and sort definitions for employer and physician queries.
 * The sort methods hand column-configuring callbacks to IDtoQuery2, storing each delegate in a
 * field on first use so later calls reuse it. Each configurator in turn passes a caption setter,
 * cached the same way, for its ActiveDisplay column. Every caption setter applies the same
 * resource string, so the employer and physician paths differ only in entity type and columns.
 */
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets the column caption from resource 13842, the same text the employer and
            /// physician caption setters apply, so a caption change has to be made in each of them
            /// to keep the grids consistent.
            /// </summary>
            internal void ApplyContactLabel(GridColumnBuilder2<ContactDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Pairs the Gender value with its display text from EnumHelper, so the item carries
            /// both the text to show and the underlying enum value.
            /// </summary>
            internal EnumItem CreateGenderItem(Gender gender)
            {
                return new EnumItem(EnumHelper.ValueToString<Gender>(gender, true), gender);
            }

            /// <summary>
            /// This and the other id selectors below read Id directly, so a null entity throws
            /// NullReferenceException rather than mapping to a default id.
            /// </summary>
            internal int GetEmployerId(Employer employer)
            {
                return employer.Id;
            }

            internal int GetPhysicianId(Physician physician)
            {
                return physician.Id;
            }

            internal int GetPatientId(Patient patient)
            {
                return patient.Id;
            }

            internal int GetClientId(Client client)
            {
                return client.Id;
            }

            internal int GetAttorneyId(Attorney attorney)
            {
                return attorney.Id;
            }

            internal int GetSalesmanId(Salesman salesman)
            {
                return salesman.Id;
            }

            internal int GetReferenceLabId(ReferenceLaboratory referenceLab)
            {
                return referenceLab.Id;
            }

            internal int GetLocationId(Location location)
            {
                return location.Id;
            }

            internal int GetDepartmentId(Department department)
            {
                return department.Id;
            }

            /// <summary>
            /// Sorts descending by the columns AddEmployerSortKeys configures, then adds a
            /// secondary entry from AddEmployerDefaultSortKeys with ColumnSortOrder.None. Each ??
            /// assignment builds its delegate once and keeps it in the field, so repeated calls
            /// pass the same delegate instance instead of allocating a new one.
            /// </summary>
            internal void SortEmployers(IDtoQuery2<EmployerDTO> query)
            {
                query
                    .SortBy(EmployerCodeSortHandler ?? (EmployerCodeSortHandler = Instance.AddEmployerSortKeys), ColumnSortOrder.Descending)
                    .ThenSortBy(EmployerSortHandler ?? (EmployerSortHandler = Instance.AddEmployerDefaultSortKeys), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds Code, LongName, Phone and ActiveDisplay in that order; only ActiveDisplay gets
            /// a builder callback, and that callback sets its caption.
            /// </summary>
            internal void AddEmployerSortKeys(GridColumnConfigurator<EmployerDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(e => e.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(e => e.LongName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(e => e.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(e => e.ActiveDisplay,
                        EmployerActiveDisplayHandler ?? (EmployerActiveDisplayHandler = Instance.ApplyEmployerCodeLabel),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyEmployerCodeLabel(GridColumnBuilder2<EmployerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same four columns as AddEmployerSortKeys but caches its caption callback in
            /// a separate field, EmployerCodeSetup, so the two configurators keep independent
            /// delegates even though both produce the same caption.
            /// </summary>
            internal void AddEmployerDefaultSortKeys(GridColumnConfigurator<EmployerDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(e => e.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(e => e.LongName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(e => e.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(e => e.ActiveDisplay,
                        EmployerCodeSetup ?? (EmployerCodeSetup = Instance.ApplyEmployerSecondaryLabel),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyEmployerSecondaryLabel(GridColumnBuilder2<EmployerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Mirrors SortEmployers for physicians: descending on the columns AddPhysicianSortKeys
            /// configures, then a secondary entry with ColumnSortOrder.None, each delegate cached
            /// in its own field on first use.
            /// </summary>
            internal void SortPhysicians(IDtoQuery2<PhysicianDTO> query)
            {
                query
                    .SortBy(PhysicianFormatSetup ?? (PhysicianFormatSetup = Instance.AddPhysicianSortKeys), ColumnSortOrder.Descending)
                    .ThenSortBy(PhysicianSortSetup ?? (PhysicianSortSetup = Instance.ApplyPhysicianFilter), ColumnSortOrder.None);
            }

            /// <summary>
            /// Configures Code, LastName, FirstName and ActiveDisplay; as with employers, only
            /// ActiveDisplay receives a lazily cached caption callback.
            /// </summary>
            internal void AddPhysicianSortKeys(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay,
                        PhysicianActiveDisplayHandler ?? (PhysicianActiveDisplayHandler = Instance.ApplyPhysicianLabel),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyPhysicianLabel(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
