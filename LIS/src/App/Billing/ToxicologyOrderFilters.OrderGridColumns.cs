/*
 * Defines the columns of a grid over toxicology order records by registering text columns on a
 * column builder, one per order property. BuildFilters is the only member here. It chains
 * AddTextColumn calls, and each call pairs a property selector with a configuration delegate held
 * by DelegateCache. The callers of BuildFilters and the code that uses the finished builder are
 * outside this file.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;


namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Registers exactly 24 text columns on the given builder and returns nothing. The
            /// builder is changed in place, so the caller must pass the instance that the grid will
            /// later read. A null builder fails on the first call.
            /// </summary>
            internal void BuildFilters(GridColumnBuilder5<ToxicologyOrderDTO> builder)
            {
                // Each AddTextColumn result is used as the receiver for the next call, so the
                // whole list runs as one statement. Every property is paired with the delegate
                // written on the same line; the delegate names do not always match the property,
                // so check the pairing line by line before changing it. Every call passes the same
                // optional arguments except the last one. That argument is true for five columns
                // only: BillTo, Status, OrderBillingStatus, Medications and PatientMedications.
                // For the other 19 it is false.
                builder
                    .AddTextColumn(x => x.Id, ConfigureIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Code, ConfigureWidthColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Priority, HideColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CollectionDate, ConfigureDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientLastName, ConfigureNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientFirstName, ConfigureCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientBirthDate, ConfigureDateColumnAlt, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientGender, ConfigureTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Client, ConfigureStatusTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Unit, ConfigureRemarkColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.RoomBed, ConfigureRemarkColumnWithFilter, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.TestNames, ConfigureFirstColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CollectedBy, ConfigureCommentColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CreatedDate, ConfigureDueDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BillTo, ConfigureBillingTypeColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(x => x.Tags, ConfigureSelectableColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Status, ConfigureOrderStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(x => x.OrderBillingStatus, ConfigureBillingStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(x => x.PatientMiddleName, HideSelectableColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderDate, ConfigureCreatedDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.ReceivedDate, ConfigureNullableDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CollectionTime, ConfigureReceivedDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Medications, ConfigureSpecimenColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(x => x.PatientMedications, ConfigureNoteColumn, null, null, null, null, false, Priority2.None, null, true);
            }
        }
    }
}
