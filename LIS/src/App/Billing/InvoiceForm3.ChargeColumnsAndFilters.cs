/*
 * Provides the callbacks that the invoice form's charge grid and invoice lists use as delegates.
 * It has three kinds of method: column builders that set captions from ResourceStrings,
 * visibility, sort order, width and number format for ChargeClientPatientDTO columns; predicates
 * that test charges by status, price or amount and test invoices by address completeness and
 * loaded charges; and selectors that return an invoice's Id, PatientID, ClientId or charge lists.
 * Some predicates and sort actions are built once from Instance and stored in the ChargePredicate
 * and TagCollectionAction fields with the ?? pattern. Later calls then reuse the same delegate
 * object instead of allocating a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Hidden key column with a caption, also removed from customization so it cannot be
            /// brought back into view.
            /// </summary>
            internal void ConfigureIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void SortIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> builder)
            {
                // The column stays hidden but carries an ascending sort, so rows are ordered by
                // this value even though the user never sees it.
                builder.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ReadChargeCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(350069));
            }

            internal void ConfigureCodeColumnMaxLength(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                // Fixed width keeps the column at 150 so resizing other columns does not change
                // it.
                builder.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            internal void ReadNoteColumn2(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(32972));
            }

            internal void HideNoteColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(344888));
            }

            internal void ReadDescriptionColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void ReadPriceColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(283215));
            }

            internal void ReadQuantityColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(408687));
            }

            internal void FormatAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> builder)
            {
                // Sets no caption, only a right-aligned header and a numeric display format read
                // from resources, so amount values line up to the right.
                builder.WithHeaderAlignment(HorzAlignment.Far).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureDisplayColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void GetChargeTypeFilter(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> builder)
            {
                // Stays hidden and out of customization, so it is present for filtering but never
                // shown.
                builder.WithVisible(false).HideFromCustomization();
            }

            internal void ReadNullableIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void FilterChargeStatus(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> builder)
            {
                builder.WithVisible(false).HideFromCustomization();
            }

            internal EnumItem CreateChargesFilterItem(ChargesFilters filter)
            {
                // Pairs the display text from EnumHelper.ValueToString with the enum value itself,
                // so a filter list shows text while handing back the ChargesFilters member.
                return new EnumItem(EnumHelper.ValueToString<ChargesFilters>(filter, false), filter);
            }

            internal int GetInvoiceLisIdKey(InvoiceClientPatientDTO invoice)
            {
                // This and the other invoice selectors that return invoice.Id give the same value,
                // each under its own delegate.
                return invoice.Id;
            }

            internal int GetInvoiceLisIdKeyOfCharge(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal bool AlwaysIncludeCharge(ChargeClientPatientDTO charge)
            {
                // Accepts every charge, so a filter that uses it passes all rows through.
                return true;
            }

            internal bool IsChargedWithPrice(ChargeClientPatientDTO charge)
            {
                // Both conditions must hold. Price 12.50 with status Received gives true, while
                // price 12.50 with status Excluded gives false because only Received charges
                // count.
                if (charge.ChargeStatus == BillingChargeStatus.Received)
                {
                    return charge.Price != decimal.Zero;
                }
                return false;
            }

            internal bool IsChargedWithZeroPrice(ChargeClientPatientDTO charge)
            {
                // The counterpart of IsChargedWithPrice: a Received charge with Price exactly
                // zero. It tests Price, not Amount.
                return charge.ChargeStatus == BillingChargeStatus.Received && charge.Price == decimal.Zero;
            }

            internal bool AlwaysIncludeInvoice(InvoiceClientPatientDTO invoice)
            {
                return true;
            }

            internal bool HasCompleteAddressWithCharges(InvoiceClientPatientDTO invoice)
            {
                // Address, City, State and ZipCode must all be non-empty, and Charges must be
                // non-null and non-empty, before the charges are inspected at all.
                if (!String.IsNullOrEmpty(invoice.Address))
                {
                    if (!String.IsNullOrEmpty(invoice.City) && !String.IsNullOrEmpty(invoice.State))
                    {
                        if (!String.IsNullOrEmpty(invoice.ZipCode))
                        {
                            if (invoice.Charges != null)
                            {
                                if (invoice.Charges.Any<ChargeClientPatientDTO>())
                                {
                                    // With a complete address and a non-empty list, the result is
                                    // true only if at least one Received charge has Amount zero.
                                    return invoice.Charges.Any<ChargeClientPatientDTO>(ChargePredicate4 ?? (ChargePredicate4 = new Func<ChargeClientPatientDTO, bool>(Instance.IsChargedWithZeroAmount)));
                                }
                            }
                        }
                    }
                }
                return true;
            }

            internal bool IsChargedWithZeroAmount(ChargeClientPatientDTO charge)
            {
                // Tests Amount, not Price. Any status other than Received gives false whatever the
                // amount.
                if (charge.ChargeStatus == BillingChargeStatus.Received)
                {
                    return charge.Amount == decimal.Zero;
                }
                return false;
            }

            internal bool HasAddressWithoutZeroCharges(InvoiceClientPatientDTO invoice)
            {
                // Needs the same four address fields and a non-empty charge list as
                // HasCompleteAddressWithCharges, but gives false when any check fails.
                if (!String.IsNullOrEmpty(invoice.Address))
                {
                    if (!String.IsNullOrEmpty(invoice.City))
                    {
                        if (!String.IsNullOrEmpty(invoice.State))
                        {
                            if (!String.IsNullOrEmpty(invoice.ZipCode) && invoice.Charges != null)
                            {
                                if (invoice.Charges.Any<ChargeClientPatientDTO>())
                                {
                                    // Negated Any: a list with a Received charge of amount 10
                                    // gives true, a list that also holds a Received charge of
                                    // amount 0 gives false, and an empty list never reaches this
                                    // line, so it gives false.
                                    return !invoice.Charges.Any<ChargeClientPatientDTO>(ChargePredicate5 ?? (ChargePredicate5 = new Func<ChargeClientPatientDTO, bool>(Instance.IsZeroAmountCharge)));
                                }
                            }
                        }
                    }
                }
                return false;
            }

            internal bool IsZeroAmountCharge(ChargeClientPatientDTO charge)
            {
                // Same test as IsChargedWithZeroAmount, stored in its own cached delegate,
                // ChargePredicate5.
                if (charge.ChargeStatus == BillingChargeStatus.Received)
                {
                    return charge.Amount == decimal.Zero;
                }
                return false;
            }

            internal bool IsOrderJobCompleted(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.Completed;
            }

            internal bool HasLoadedCharges(InvoiceClientPatientDTO invoice)
            {
                // True only when a Charges list exists and the LoadCharges flag is also set. A
                // null list gives false whatever the flag says.
                if (invoice.Charges != null)
                {
                    return invoice.LoadCharges;
                }
                return false;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetInvoiceCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsChargesNotLoaded(InvoiceClientPatientDTO invoice)
            {
                return !invoice.LoadCharges;
            }

            internal bool HasChargesList(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargesOfInvoice(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsNotCancelledCharge(ChargeClientPatientDTO charge)
            {
                // A null charge gives false instead of throwing. Any status other than Excluded
                // counts as not cancelled.
                if (charge != null)
                {
                    return charge.ChargeStatus != BillingChargeStatus.Excluded;
                }
                return false;
            }

            internal decimal GetChargeAmount(ChargeClientPatientDTO charge)
            {
                return charge.Amount;
            }

            internal int GetChargeOrderId(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            internal bool IsCancelledCharge(ChargeClientPatientDTO charge)
            {
                // Unlike IsNotCancelledCharge, this reads ChargeStatus without a null check, so
                // the charge must not be null.
                return charge.ChargeStatus == BillingChargeStatus.Excluded;
            }

            internal bool IsBilledCharge(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Received;
            }

            internal int GetInvoicePatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceRecordId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRecordIdOfInvoice(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetInvoiceChargeSource(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsServiceCharge(ChargeClientPatientDTO charge)
            {
                // Matches only charges whose ChargeType is Professional.
                return charge.ChargeType == BillingCharge.Professional;
            }

            internal int GetChargeIdentifier(ChargeClientPatientDTO charge)
            {
                return charge.ChargeId;
            }

            internal int GetInvoicePatientKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceLisIdValue(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal ClientKey<int> CreateClientKey(InvoiceClientPatientDTO invoice)
            {
                // Wraps the invoice's ClientId in a ClientKey<int> rather than returning the bare
                // int.
                return new ClientKey<int>(invoice.ClientId);
            }

            internal int GetInvoicePatientIdValue(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceRecordIdValue(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetChargeRecordId(ChargeClientPatientDTO charge)
            {
                return charge.Id;
            }

            internal bool AreAllChargesSettled(InvoiceClientPatientDTO invoice)
            {
                // Charges must not be null here, because Enumerable.All throws
                // ArgumentNullException on a null source.
                IList<ChargeClientPatientDTO> charges = invoice.Charges;

                Func<ChargeClientPatientDTO, bool> predicate;
                // Builds the IsChargeNotPending delegate on the first call and reuses it
                // afterwards.
                if ((predicate = ChargePredicate10) == null)
                {
                    predicate = (ChargePredicate10 = new Func<ChargeClientPatientDTO, bool>(Instance.IsChargeNotPending));
                }

                // All on an empty list returns true, so an invoice with no charges counts as
                // settled. A single Received charge makes the result false.
                return charges.All(predicate);
            }

            internal bool IsChargeNotPending(ChargeClientPatientDTO charge)
            {
                // Anything except Received passes, including Excluded.
                return charge.ChargeStatus != BillingChargeStatus.Received;
            }

            internal int GetInvoiceLisKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceOrderKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRecordKey(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal void SortTagsDescending(IDtoQuery2<TagDTO> query)
            {
                // Sorts tags descending by the OrderTagsByCode configurator, then breaks ties
                // descending by OrderTagsByCodeThenName. Both delegates are cached in fields on
                // first use.
                query.SortBy(TagCollectionAction1 ?? (TagCollectionAction1 = new Action<GridColumnConfigurator<TagDTO>>(Instance.OrderTagsByCode)), ColumnSortOrder.Descending).ThenSortBy(TagCollectionAction2 ?? (TagCollectionAction2 = new Action<GridColumnConfigurator<TagDTO>>(Instance.OrderTagsByCodeThenName)), ColumnSortOrder.Descending);
            }
        }
    }
}
