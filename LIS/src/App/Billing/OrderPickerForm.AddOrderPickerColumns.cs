/*
 * Registers the order picker grid's columns on a GridColumnBuilder5 of OrderPickerDTO through a
 * nested DelegateCache helper of the form. Every column is added as a text column bound to one DTO
 * property and passed a Configure method of DelegateCache. Some columns are also passed a Get
 * method of the same class.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// One shared instance, created with the class. Callers reach AddOrderPickerColumns
            /// through it instead of building their own DelegateCache.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Method
            /// <summary>
            /// Adds sixteen text columns to the builder, from Id through CollectedByFullName, in
            /// the sequence written below. It returns nothing, so the caller keeps working with the
            /// builder it passed in.
            /// </summary>
            internal void AddOrderPickerColumns(GridColumnBuilder5<OrderPickerDTO> builder)
            {
                // The calls chain, so each AddTextColumn is made on whatever the previous call
                // returned. Apart from the selector and configure method, the arguments are
                // identical in every call except the ninth. Nine columns, such as Code and Room,
                // pass a Get method there, while the other seven, such as Id and Status, pass
                // null.
                builder
                    .AddTextColumn(dto => dto.Id, ConfigureSortedOrderColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.PatientId, ConfigureOrderColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Code, ConfigureCodeColumn,
                        null, null, null, null, false, Priority2.None, GetCode, false)
                    .AddTextColumn(dto => dto.PatientLastName, ConfigurePatientLastNameColumn,
                        null, null, null, null, false, Priority2.None, GetPatientLastName, false)
                    .AddTextColumn(dto => dto.PatientFirstName, ConfigurePatientFirstNameColumn,
                        null, null, null, null, false, Priority2.None, GetPatientFirstName, false)
                    .AddTextColumn(dto => dto.PatientDob, ConfigureDateColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.ClientId, ConfigureSortedCountColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.ClientName, ConfigureClientNameColumn,
                        null, null, null, null, false, Priority2.None, GetClientName, false)
                    .AddTextColumn(dto => dto.Unit, ConfigureUnitColumn,
                        null, null, null, null, false, Priority2.None, GetUnit, false)
                    .AddTextColumn(dto => dto.Room, ConfigureRoomColumn,
                        null, null, null, null, false, Priority2.None, GetRoom, false)
                    .AddTextColumn(dto => dto.TestsDisplay, ConfigureTestsColumn,
                        null, null, null, null, false, Priority2.None, GetTestsDisplay, false)
                    .AddTextColumn(dto => dto.TagDisplay, ConfigureTagColumn,
                        null, null, null, null, false, Priority2.None, GetTagDisplay, false)
                    .AddTextColumn(dto => dto.Status, ConfigureStatusColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.BillingStatus, ConfigureBillingStatusColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.BillTo, ConfigureBillingTypeColumn,
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.CollectedByFullName, ConfigureCollectedByColumn,
                        null, null, null, null, false, Priority2.None, GetCollectedByFullName, false);
            }
            #endregion
        }
    }
}
