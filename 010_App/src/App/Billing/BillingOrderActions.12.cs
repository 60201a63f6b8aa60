using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Registers one grid column per BillingOrderSearchDTO property through a single fluent
            /// chain on the builder it is given. Every column is registered here, so a property
            /// added to the DTO has no column until a call is added to this chain. Each column
            /// pairs a property selector with the configure method named beside it. Those pairings
            /// are not uniform by type, so match a new column to the configure method whose body
            /// suits it, not to one with a similar name.
            /// </summary>
            internal void BuildColumnFilters(GridColumnBuilder5<BillingOrderSearchDTO> builder)
            {
                // Each call returns the builder, so the chain ends with a single semicolon after
                // the last column. Any column inserted or removed must keep that shape. Most
                // columns pass null or the same defaults for every optional argument. Only a few
                // differ. The final flag is true for OrderBillTo, OrderStatus, OrderBillingStatus,
                // PatientMiddleName and EligibilityCheckStatus, so keep it when reordering.
                // PatientPhone is the only column with a fourth argument, Owner.NormalizeText.
                // DiagnosisCodes is the only one with a ninth argument,
                // Owner.BuildDiagnosisDescriptions. Both delegates belong to Owner, so that
                // instance must be set before this method runs. Arguments are passed by position,
                // not by name, so a shifted value changes meaning without a compile error when the
                // parameter types match. Count positions carefully when copying a line.
                builder
                    .AddTextColumn(c => c.Id, ConfigureIdColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderCode, ConfigureTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientId, ConfigureCountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientLastName, ConfigureCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientFirstName, ConfigureNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientDoB, ConfigureNullableDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientGender, ConfigureReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.ClientId, ConfigureAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Client, ConfigureDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Unit, ConfigureNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.RoomBed, ConfigureHiddenTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.TestNames, ConfigureFilterableColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Tags, ConfigureTitleColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderBillTo, ConfigureBillingTypeColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.BillTypeId, ConfigureNullableIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.BillType, ConfigureWideTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PayerId, ConfigureNullableCountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Payer, ConfigureTagColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderStatus, ConfigureOrderStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.OrderBillingStatus, ConfigureBillingStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.PatientMiddleName, ConfigureLookupColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.OrderDate, ConfigureDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderCollectionDate, ConfigureNullableDateRangeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderReceivedDate, ConfigureDateRangeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientAddress, ConfigureSearchColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientCityId, ConfigureNullableSortColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientCity, ConfigureAccountNumber, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientStateId, ConfigureSequence, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientState, ConfigurePatientName, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientZipCodeId, ConfigureVisitId, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientZipCode, ConfigureProviderName, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientZipCodeExtra, ConfigureClaimNumber, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderingPhysicians, ConfigureServiceDate, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.InsuranceId, ConfigureNoteColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.DiagnosisCodes, ConfigureInsurer, null, null, null, null, false, Priority2.None, Owner.BuildDiagnosisDescriptions, false)
                    .AddTextColumn(c => c.AditionalFee, ConfigureInsurerWidth, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.TravelFee, ConfigureBatchNumber, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientPhone, ConfigureAmountDue, null, Owner.NormalizeText, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Payer2, ConfigureProcedureCode, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Payer3, ConfigureModifierCode, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.InsuranceId2, ConfigureFacilityName, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.InsuranceId3, ConfigureReferringProvider, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.ClientNPI, ConfigureStatusNote, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.EligibilityCheckStatus, ConfigureEligibilityStatus, null, null, null, null, false, Priority2.None, null, true);
            }
        }
    }
}
