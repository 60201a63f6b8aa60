using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class ContactFilterBuilder : GridForm
    {
        private sealed partial class ContactFilterCache
        {
            /// <summary>
            /// Adds four string columns in display order: last name, first name, phone, then the
            /// active-display column. Only the last one gets a setup callback; it is created from
            /// Instance on first use, stored in ActiveDisplayHandler, and reused on later calls.
            /// </summary>
            internal void ApplyContactTextFilters(GridColumnConfigurator<ContactDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay, ActiveDisplayHandler ?? (ActiveDisplayHandler = Instance.SetDisplayCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetDisplayCaption(GridColumnBuilder2<ContactDTO, string> columnBuilder)
            {
                // The caption comes from the resource string table rather than a literal.
                columnBuilder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same four columns as ApplyContactTextFilters, but caches the caption
            /// callback in ContactColumnSetter2 and points it at SetDefaultCaption.
            /// </summary>
            internal void ApplySearchFilters(GridColumnConfigurator<ContactDTO> configurator)
            {
                var withPhone = configurator
                    .AddEditableColumn<string>(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                // The cached delegate is read first, so repeated calls do not allocate a new
                // delegate each time.
                Action<GridColumnBuilder2<ContactDTO, string>> activeDisplaySetter = ContactColumnSetter2;
                if (activeDisplaySetter == null)
                {
                    // The delegate is bound to Instance, not to this object, and is stored back so
                    // later calls take the cached path.
                    activeDisplaySetter = Instance.SetDefaultCaption;
                    ContactColumnSetter2 = activeDisplaySetter;
                }

                // Chaining from the phone column keeps the active-display column last.
                withPhone.AddEditableColumn<string>(c => c.ActiveDisplay, activeDisplaySetter, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetDefaultCaption(GridColumnBuilder2<ContactDTO, string> columnBuilder)
            {
                // Uses the same resource id as SetDisplayCaption, so both paths give the column
                // the same caption.
                columnBuilder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }

        private sealed partial class FilterClosure
        {
            public ContactFilterBuilder FilterHost;

            public IQueryable<Physician> Physicians;

            /// <summary>
            /// Turns a physician query into a physician DTO query.
            /// </summary>
            public Func<IQueryable<Physician>, IQueryable<PhysicianDTO>> PhysicianProjection;

            public Action<EntityGrid<Physician, PhysicianDTO>> PhysicianMapping;

            /// <summary>
            /// Reaches the physician service through FilterHost, so FilterHost must be set before
            /// this is called, or it throws a NullReferenceException.
            /// </summary>
            internal IQueryable<Physician> GetAllPhysicians() => this.FilterHost.physicianService.GetAllEntities();
        }
    }
}
