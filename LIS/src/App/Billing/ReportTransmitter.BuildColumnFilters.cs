/*
 * Builds the order grid's text columns for this form and clears selections when a refresh is
 * requested. Each of the thirteen columns is bound to one order field, and ten of them also take a
 * shared delegate from the delegate cache; Client, LastName and FirstName take none.
 */
using System;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private void BuildColumnFilters(GridColumnBuilder5<OrderDTO> builder)
        {
            // The chain order sets the column order. Comments is the only column that passes
            // GetOrderCommentText as its fourth argument and uses Priority2.Urgent. Status is the
            // only column that passes true as its last argument.
            builder
                .AddTextColumn(dto => dto.Id, DelegateCache.Instance.ConfigureOrderIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Code, DelegateCache.Instance.ConfigureOrderTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Client, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Unit, DelegateCache.Instance.LimitNumberLength, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.LastName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.FirstName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.BirthDate, DelegateCache.Instance.FormatReleasedDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.OrderDate, DelegateCache.Instance.FormatDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Tests, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Comments, DelegateCache.Instance.ConfigureCustomerColumn, null, GetOrderCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(dto => dto.PatientCode, DelegateCache.Instance.ConfigureStatusTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Status, DelegateCache.Instance.AlignOrderStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                .AddTextColumn(dto => dto.CollectionDate, DelegateCache.Instance.ConfigureShippedDateColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            // The refresh handler only clears selections and leaves the columns built above
            // unchanged.
            ClearSelections();
        }
    }
}
