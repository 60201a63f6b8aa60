/*
 * Gathers small delegate-shaped methods that read one field of a billing transaction DTO and
 * either return it or compare it to fixed enum values, plus one method that starts a code search
 * on the thread pool. None of the methods keeps state, so they can be called in any order. Status
 * tests read the nullable InvoiceStatus in two ways: GetValueOrDefault turns null into 0, while a
 * HasValue check lets an explicit 0 be told apart from null, and several results hinge on that
 * difference. The nested FilterBuilder only carries a service and a controller reference.
 */
using CsvHelper;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Linq;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns Id as an int key; every GetIdFor... method below reads the same property, so
            /// all of them yield the same value for a given transaction.
            /// </summary>
            internal int GetTransactionId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// True only when the string has at least one non-whitespace character; null, empty and
            /// whitespace-only input such as "  " gives false, so a string that passes can go to
            /// TrimText without a null dereference.
            /// </summary>
            internal bool IsNotBlank(string value)
            {
                return !string.IsNullOrWhiteSpace(value);
            }
            /// <summary>
            /// Calls Trim directly, so a null argument throws NullReferenceException; only leading
            /// and trailing whitespace is removed, for example " A12 " becomes "A12".
            /// </summary>
            internal string TrimText(string value)
            {
                return value.Trim();
            }
            /// <summary>
            /// Runs the work on a thread pool thread through Task.Run and returns the task without
            /// awaiting it, so the caller decides when to wait, and an exception thrown by the
            /// search surfaces when the task is awaited. Each call builds a fresh PendingSearch
            /// holding the given codes, so overlapping calls do not share a search object.
            /// </summary>
            internal Task<List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>> SearchTransactionsAsync(IEnumerable<string> codes)
            {
                Task<List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>> task = System.Threading.Tasks.Task.Run<List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>>(new BillingController.PendingSearch() { TransactionCodes = codes }.FetchTransactionsByCode);
                return task;
            }
            /// <summary>
            /// Returns the same list instance typed as IEnumerable; nothing is copied or filtered,
            /// so later changes to the list show through the result.
            /// </summary>
            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> AsSearchResults(System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> results)
            {
                return results;
            }
            /// <summary>
            /// GetIdForOrdering, GetIdForSelection, GetIdForGrouping and GetIdForProjection all
            /// return Id unchanged; the names differ, the value does not.
            /// </summary>
            internal int GetIdForOrdering(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            internal int GetIdForSelection(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            internal int GetIdForGrouping(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            internal int GetIdForProjection(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// An explicit status of 0 returns false at once. Every other case, null included,
            /// compares GetValueOrDefault with 2, and since null reads as 0 there, null returns
            /// true. Trace: 0 gives false, 2 gives false, null gives true, 3 gives true.
            /// </summary>
            internal bool IsInvoiceStatusExcluded(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> status = transaction.InvoiceStatus;
                MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus firstStatus = 0;
                // The & operator evaluates both sides, and the condition is true only when the
                // status is present and equal to 0; a null status fails HasValue and enters the
                // branch.
                if (!(status.GetValueOrDefault() == firstStatus & status.HasValue))
                {
                    status = transaction.InvoiceStatus;
                    // Reached for null or any nonzero value; null reads as 0 here, which is not 2,
                    // so it returns true.
                    return !(status.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)2);
                }
                return false;
            }
            internal int GetIdForFilter(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// Key selector by transaction type; the IGrouping predicates below compare keys of
            /// this same enum.
            /// </summary>
            internal MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType GetTransactionType(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Type;
            }
            /// <summary>
            /// True for the group whose key is the zero value of BillingTransactionType;
            /// IsUntypedGroupTotal, IsUntypedGroupBalance and IsUntypedGroupMatch repeat the same
            /// test.
            /// </summary>
            internal bool IsUntypedGroup(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == 0;
            }
            /// <summary>
            /// Amount is a non-nullable decimal, unlike Balance, so this never returns null.
            /// </summary>
            internal decimal GetAmount(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            internal bool IsUntypedGroupTotal(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == 0;
            }
            /// <summary>
            /// Returns the nullable balance unchanged, so a missing balance stays null rather than
            /// becoming 0.
            /// </summary>
            internal decimal? GetBalance(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Balance;
            }
            internal bool IsUntypedGroupBalance(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == 0;
            }
            /// <summary>
            /// Compares through GetValueOrDefault, so a null status reads as 0 and returns false;
            /// only an explicit 4 gives true.
            /// </summary>
            internal bool IsInvoiceStatusFourth(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)4;
            }
            internal decimal GetAmountForMatch(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            internal bool IsUntypedGroupMatch(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == 0;
            }
            /// <summary>
            /// Same pattern with 3: null reads as 0 and gives false; IsStatusThreeInvoice performs
            /// the identical test.
            /// </summary>
            internal bool IsInvoiceStatusThird(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)3;
            }
            internal decimal GetAmountForThird(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            /// <summary>
            /// The group predicates for keys 1, 6, 5 and 4 each compare the group key with one
            /// fixed enum value, and each paired GetAmountFor... method returns the same
            /// non-nullable Amount.
            /// </summary>
            internal bool IsTypeOneGroup(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)1;
            }
            internal decimal GetAmountForTypeOne(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            internal bool IsTypeSixGroup(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)6;
            }
            internal decimal GetAmountForTypeSix(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            internal bool IsTypeFiveGroup(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)5;
            }
            internal decimal GetAmountForTypeFive(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            internal bool IsTypeFourGroup(System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> group)
            {
                return group.Key == (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)4;
            }
            internal decimal GetAmountForTypeFour(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
            /// <summary>
            /// True for any type other than the zero value; HasTypeAssigned performs the identical
            /// test and IsUntypedTransaction is its complement.
            /// </summary>
            internal bool HasNonZeroType(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Type != 0;
            }
            internal bool IsStatusThreeInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)3;
            }
            internal bool HasTypeAssigned(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Type != 0;
            }
            internal int GetIdForMatch(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// Key selector for document DTOs, separate from the transaction Id getters because its
            /// parameter type differs.
            /// </summary>
            internal int GetDocumentId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionDocumentDTO document)
            {
                return document.Id;
            }
            internal int GetIdForLookup(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// Key selector for case DTOs, returning the case's own Id.
            /// </summary>
            internal int GetCaseId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionCaseDTO transactionCase)
            {
                return transactionCase.Id;
            }
            internal int GetIdForKey(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// GetClientId reads ClientId.Value, which throws InvalidOperationException when
            /// ClientId is null, so a transaction should pass this check before it reaches
            /// GetClientId; HasClientAssigned is the same test.
            /// </summary>
            internal bool HasClientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.ClientId.HasValue;
            }
            /// <summary>
            /// Precondition: ClientId must hold a value, or reading Value throws
            /// InvalidOperationException.
            /// </summary>
            internal int GetClientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.ClientId.Value;
            }
            /// <summary>
            /// Guard for GetPatientId and GetPatientIdValue, which read PatientId.Value and throw
            /// when it is null.
            /// </summary>
            internal bool HasPatientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.PatientId.HasValue;
            }
            internal int GetPatientId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.PatientId.Value;
            }
            /// <summary>
            /// True for every BillingType other than 1, including 0 and 2; IsBillToOne is its exact
            /// complement.
            /// </summary>
            internal bool IsNotBillToOne(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return !(transaction.BillTo == (MIVITIX.Core.Shared.Enums.BillingType)1);
            }
            internal bool HasClientAssigned(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.ClientId.HasValue;
            }
            /// <summary>
            /// Same read as GetClientId, with the same non-null precondition.
            /// </summary>
            internal int GetClientIdValue(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.ClientId.Value;
            }
            internal bool IsBillToOne(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.BillTo == (MIVITIX.Core.Shared.Enums.BillingType)1;
            }
            /// <summary>
            /// Reads PatientId.Value with no check of its own; BillTo plays no part here, only
            /// whether PatientId is set.
            /// </summary>
            internal int GetPatientIdValue(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.PatientId.Value;
            }
            /// <summary>
            /// GetIdForSorting, GetIdForFiltering, GetIdForCounting and GetIdForPaging also return
            /// Id unchanged.
            /// </summary>
            internal int GetIdForSorting(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            internal int GetIdForFiltering(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            internal int GetIdForCounting(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            internal int GetIdForPaging(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// True only for the zero type value, the opposite of HasNonZeroType.
            /// </summary>
            internal bool IsUntypedTransaction(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Type == 0;
            }
            /// <summary>
            /// Walks the accepted values in turn: 0 and 1 return true at the first test, then 4,
            /// then 6, and last the result is whether the type is 2. So types 0, 1, 2, 4 and 6 give
            /// true and any other value, such as 3 or 5, gives false.
            /// </summary>
            internal bool IsAllowedType(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                if (transaction.Type != 0 && transaction.Type != (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)1)
                {
                    if (transaction.Type != (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)4)
                    {
                        if (transaction.Type != (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)6)
                        {
                            return transaction.Type == (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)2;
                        }
                    }
                }
                return true;
            }
            /// <summary>
            /// True for every type except 4, the zero value included.
            /// </summary>
            internal bool IsNotTypeFour(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return !(transaction.Type == (MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType)4);
            }
            /// <summary>
            /// Same structure as IsInvoiceStatusExcluded with the result flipped: an explicit 0
            /// returns true, otherwise the status must equal 2. Null reads as 0 in that comparison,
            /// which is not 2, so null returns false. Trace: 0 and 2 give true; null and 1 give
            /// false.
            /// </summary>
            internal bool IsInvoiceStatusZeroOrTwo(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> status = transaction.InvoiceStatus;
                MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus firstStatus = 0;
                if (!(status.GetValueOrDefault() == firstStatus & status.HasValue))
                {
                    status = transaction.InvoiceStatus;
                    return status.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)2;
                }
                return true;
            }
            /// <summary>
            /// First narrows by status: an explicit 0 goes on, otherwise the status must be 2 or
            /// the method returns false, and null reads as 0 there and stops. Then Amount must
            /// equal a present Balance. Example: status 2, Amount 50, Balance 50 gives true;
            /// Balance null gives false; status 1 gives false.
            /// </summary>
            internal bool IsAmountEqualsBalance(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> status = transaction.InvoiceStatus;
                MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus firstStatus = 0;
                if (!(status.GetValueOrDefault() == firstStatus & status.HasValue))
                {
                    status = transaction.InvoiceStatus;
                    if (status.GetValueOrDefault() != (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)2)
                    {
                        return false;
                    }
                }
                decimal amount = transaction.Amount;
                decimal? balance = transaction.Balance;
                // The & with HasValue keeps a null balance from matching an Amount of 0, since
                // GetValueOrDefault alone would turn null into 0.
                return amount == balance.GetValueOrDefault() & balance.HasValue;
            }
            /// <summary>
            /// Same logic as IsInvoiceStatusZeroOrTwo: true for a status of 0 or 2, false for null
            /// and every other value.
            /// </summary>
            internal bool IsInvoiceStatusTwo(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> status = transaction.InvoiceStatus;
                MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus firstStatus = 0;
                if (!(status.GetValueOrDefault() == firstStatus & status.HasValue))
                {
                    status = transaction.InvoiceStatus;
                    return status.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)2;
                }
                return true;
            }
            /// <summary>
            /// Accepts three values: an explicit 0 returns true first, a status of 2 skips the
            /// inner test and falls through to true, and any other status returns whether it is 1.
            /// Null reads as 0 in the inner comparison, which is not 1, so null returns false.
            /// Trace: 0, 1 and 2 give true; null and 3 give false.
            /// </summary>
            internal bool IsInvoiceStatusNotTwoOrOne(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> status = transaction.InvoiceStatus;
                MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus firstStatus = 0;
                if (!(status.GetValueOrDefault() == firstStatus & status.HasValue))
                {
                    status = transaction.InvoiceStatus;
                    if (status.GetValueOrDefault() != (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)2)
                    {
                        status = transaction.InvoiceStatus;
                        return status.GetValueOrDefault() == (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)1;
                    }
                }
                return true;
            }
            /// <summary>
            /// Both BillTo and Type must be their zero values; &amp;&amp; stops before reading Type
            /// when BillTo differs.
            /// </summary>
            internal bool IsBillToZeroAndUntyped(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.BillTo == 0 && transaction.Type == 0;
            }
            /// <summary>
            /// BillTo 2 combined with the zero Type value.
            /// </summary>
            internal bool IsBillToTwoAndUntyped(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.BillTo == (MIVITIX.Core.Shared.Enums.BillingType)2 && transaction.Type == 0;
            }
            internal int GetIdForCheck(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
            /// <summary>
            /// Written as an if but equal to BillTo == 1 &amp;&amp; Type == 0; the three
            /// BillTo...Untyped methods test BillTo 0, 2 and 1, each only with the zero Type.
            /// </summary>
            internal bool IsBillToOneAndUntyped(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                if (transaction.BillTo == (MIVITIX.Core.Shared.Enums.BillingType)1)
                {
                    return transaction.Type == 0;
                }
                return false;
            }
            /// <summary>
            /// Another Id reader, returning the same value as GetTransactionId.
            /// </summary>
            internal int GetIdForValidation(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
        }
        sealed partial class FilterBuilder
        {
            /// <summary>
            /// Public field holding a TransactionService; as a reference-type field it stays null
            /// until something assigns it.
            /// </summary>
            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService TransactionService2;
            /// <summary>
            /// Reference to a BillingController instance, likewise null until assigned.
            /// </summary>
            public BillingController form;
        }
    }
}
