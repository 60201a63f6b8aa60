/*
 * Fetches transaction-search rows from a billing TransactionService and hands them back as a list.
 * The form also gets a nested DelegateCache. Its many static delegate fields are typed for grid
 * column setup, lookup panels, query filters, and selectors or predicates over
 * TransactionSearchDTO rows and their groupings. A static delegate field holds null until some
 * code assigns it, so invoking one that was never set throws a NullReferenceException. A single
 * static Instance carries the two instance helpers, IdentityFilter and GetTrimmedText, whose
 * shapes match the FilterTransactionViews and GetTextEditText slots.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
namespace App.Billing {
    internal partial class BillingTransactionsForm : GridForm {
        
        /// <summary>
        /// Builds a new service for each call, asks it for all search rows, and copies them into a
        /// List before the service is disposed. Callers therefore get an in-memory list that does
        /// not depend on the service. No connection or context stays open between calls. An empty
        /// result gives an empty list, not null.
        /// </summary>
        private System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> LoadTransactionSearches() {
            // Creation happens before the try block, so if Create throws there is no service yet
            // and the finally block never runs. Each call to LoadTransactionSearches gets its own
            // service instance from providerService.
            MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService b = providerService.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService>();
            try {
                // ToList runs the whole enumeration here, while the service is still alive. If the
                // sequence were returned as is and enumerated later, any deferred work would run
                // against a service that the finally block had already disposed.
                return System.Linq.Enumerable.ToList(b.GetAllTransactionSearch());
            }
            finally {
                // The null guard matches the shape of a using statement. If Create returned null,
                // the call inside the try would already have thrown. The guard stops the finally
                // block from throwing a second NullReferenceException that would hide that first
                // exception.
                if ((b != null)) {
                    b.Dispose();
                }
            }
        }
        
        [System.Serializable()]
        private sealed partial class DelegateCache {
            
            /// <summary>
            /// Takes a query over the vwTransactions view and returns a query of the same type, so
            /// filters can be chained without running the query. IdentityFilter on Instance has
            /// exactly this signature and returns its input unchanged.
            /// </summary>
            public static System.Func<System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions>, System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions>> FilterTransactionViews;
            
            /// <summary>
            /// Reads a string out of a DevExpress TextEdit. GetTrimmedText on Instance has this
            /// shape and returns the control's text with outer whitespace removed.
            /// </summary>
            public static System.Func<DevExpress.XtraEditors.TextEdit, string> GetTextEditText;
            
            /// <summary>
            /// Turns a DateTimeSelector into a single DateTime value, for example a bound of a date
            /// range taken from the form's date picker.
            /// </summary>
            public static System.Func<DateTimeSelector, System.DateTime> SelectDateValue;
            
            /// <summary>
            /// A Converter from a boxed object to BillingTransactionType. Its signature suits
            /// turning the untyped values of a checked list, such as items of a
            /// CheckedComboBoxEdit, into the enum.
            /// </summary>
            public static System.Converter<object, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType> ConvertToTransactionType;
            
            /// <summary>
            /// Produces the BillingTransactionType values from a CheckedComboBoxEdit as a sequence.
            /// Zero checked items would give an empty sequence rather than null, if the delegate is
            /// built on LINQ.
            /// </summary>
            public static System.Func<DevExpress.XtraEditors.CheckedComboBoxEdit, System.Collections.Generic.IEnumerable<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType>> GetCheckedTransactionTypes2;
            
            /// <summary>
            /// Reads integer ids out of a LookupPanel. This slot and the next have the same
            /// signature, so either can be passed wherever a LookupPanel-to-ids function is
            /// expected.
            /// </summary>
            public static System.Func<LookupPanel, System.Collections.Generic.IEnumerable<int>> GetCheckedIds;
            
            public static System.Func<LookupPanel, System.Collections.Generic.IEnumerable<int>> GetSelectedIds;
            
            /// <summary>
            /// This slot and the ones down to SetSearchDtoSendingStatus take a GridColumnBuilder2
            /// typed by the DTO and by one column's value type. Each configures a single column of
            /// the TransactionSearchDTO grid, and the second type argument fixes the value kind
            /// that column binds to.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>> SetSearchDtoText;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, MIVITIX.Core.Shared.Enums.BillingType>> SetSearchDtoBillingType;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>> SetSearchDtoNote;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.DateTime>> SetSearchDtoDate;
            
            /// <summary>
            /// Formats a DateTime as display text. Its signature lets a date column, such as the
            /// one SetSearchDtoDate configures, show a custom string instead of the default format.
            /// </summary>
            public static System.Func<System.DateTime, string> FormatDate;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType>> SetSearchDtoTransactionType;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal>> SetSearchDtoAmount;
            
            /// <summary>
            /// The value type is a nullable PaymentMethod, so this column has to cope with rows
            /// that carry no payment method.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod>>> SetSearchDtoPaymentMethod;
            
            /// <summary>
            /// Nullable decimal: a missing balance stays null here and is not turned into zero, so
            /// an empty cell and a zero balance stay apart in the grid.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<decimal>>> SetSearchDtoBalance;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus>>> SetSearchDtoInvoiceStatus;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>> SetSearchDtoReference;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>> SetSearchDtoPatientName;
            
            /// <summary>
            /// Nullable DateTime: rows without a due date bind as null, not as DateTime.MinValue.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<System.DateTime>>> SetSearchDtoDueDate;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool>> SetSearchDtoIsActive;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, string>> SetSearchDtoCode;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus>>> SetSearchDtoSendingStatus;
            
            /// <summary>
            /// A string-to-bool test. Paired with TrimText below, it fits a filter-then-map chain
            /// over user-entered text, for example trimming "  A1 " to "A1" after dropping blank
            /// entries.
            /// </summary>
            public static System.Func<string, bool> IsNonEmptyText;
            
            public static System.Func<string, string> TrimText;
            
            /// <summary>
            /// Maps a sequence of strings to a Task that yields a List of ints. The caller must
            /// await it, and the list exists only after the task completes.
            /// </summary>
            public static System.Func<System.Collections.Generic.IEnumerable<string>, System.Threading.Tasks.Task<System.Collections.Generic.List<int>>> LoadIdsAsync;
            
            /// <summary>
            /// Converts the List&lt;int&gt; from LoadIdsAsync back into a plain
            /// IEnumerable&lt;int&gt;, so the result can be passed where only a sequence is
            /// expected.
            /// </summary>
            public static System.Func<System.Collections.Generic.List<int>, System.Collections.Generic.IEnumerable<int>> ToIdSequence;
            
            /// <summary>
            /// This selector and GetSearchDtoNumber read an int key from a search row, the kind of
            /// function LINQ OrderBy, ToDictionary or Select take.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoNumber;
            
            /// <summary>
            /// This slot and the next five configure a lookup grid of BillTypeDTO rows. There are
            /// two column builders and two sort configurators, one of them named descending.
            /// LoadBillType takes an IDtoQuery2 for the data, and RemoveBillType acts on the
            /// GridConfigurator.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> BillTypeNameAction;
            
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> BillTypeSortAction;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> BillTypeCodeSelector;
            
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> BillTypeDescendingSortAction;
            
            public static System.Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> LoadBillType;
            
            public static System.Action<GridConfigurator<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> RemoveBillType;
            
            /// <summary>
            /// The same six-slot arrangement as the bill-type group, typed for PayerDTO. There are
            /// two string columns, two order configurators, a query slot and a grid-configurator
            /// slot.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> PayerDisplaySelector;
            
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> PayerCodeOrder;
            
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> PayerDisplayNameSelector;
            
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> PayerNameOrder;
            
            public static System.Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> LoadPayer;
            
            public static System.Action<GridConfigurator<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> RemovePayer;
            
            /// <summary>
            /// The same arrangement again, typed for ClientSummary rows.
            /// </summary>
            public static System.Action<GridColumnBuilder2<ClientSummary, string>> GridRowDisplaySelector;
            
            public static System.Action<GridColumnConfigurator<ClientSummary>> GridRowCodeOrder;
            
            public static System.Action<GridColumnBuilder2<ClientSummary, string>> SetItemRecordCode;
            
            public static System.Action<GridColumnConfigurator<ClientSummary>> GridRowNameOrder;
            
            public static System.Action<IDtoQuery2<ClientSummary>> LoadItemRecord;
            
            public static System.Action<GridConfigurator<ClientSummary>> RemoveItemRecord;
            
            /// <summary>
            /// The slots down to SetPatientNotes are column builders for a PatientModel2 grid. Most
            /// columns are string, while the birth and admit date columns are nullable DateTime, so
            /// patients without those dates bind as null.
            /// </summary>
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientFirstName;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientLastName;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientMiddleName;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>>> SetPatientBirthDate;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientPhone;
            
            /// <summary>
            /// Acts on the column configurator of the PatientModel2 grid, not on a single column
            /// builder.
            /// </summary>
            public static System.Action<GridColumnConfigurator<PatientModel2>> SavePatient;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientEmail;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientAddress;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientCity;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>>> SetPatientAdmitDate;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> SetPatientNotes;
            
            public static System.Action<GridColumnConfigurator<PatientModel2>> ResetPatient;
            
            /// <summary>
            /// IDtoQuery takes two type arguments, PatientDTO and PatientModel2. It pairs the
            /// source DTO with the row model shown in the grid, unlike the single-type IDtoQuery2
            /// used by the other lookups.
            /// </summary>
            public static System.Action<IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2>> SetPatientRecordValue;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> CodeSortHandler;
            
            public static System.Action<GridColumnBuilder2<PatientModel2, string>> NameSortHandler;
            
            /// <summary>
            /// A GridBinder over the same PatientDTO to PatientModel2 pair. It handles the binding
            /// step, while SetPatientRecordValue handles the query step.
            /// </summary>
            public static System.Action<GridBinder<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2>> SetPatientRecordDate;
            
            /// <summary>
            /// From here on, most fields are selectors or predicates over a single
            /// TransactionSearchDTO. These are the shapes LINQ Where, Select, OrderBy and Sum take
            /// over the list that LoadTransactionSearches returns.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoActive;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoRowId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType> GetSearchDtoTransactionType;
            
            /// <summary>
            /// Tests a whole group of search rows keyed by BillingTransactionType, the element type
            /// GroupBy yields. The paired decimal selectors that follow fit Sum over the rows of a
            /// group that passes.
            /// </summary>
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupMatch;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoTotal;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupPaid;
            
            /// <summary>
            /// Nullable decimal. Enumerable.Sum over nullable decimals skips null values, so rows
            /// without a balance add nothing to a total built this way.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, System.Nullable<decimal>> GetSearchDtoNullableBalance;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupOpen;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoPaid;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoPaidAmount;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupVoided;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoVoided;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoBalanceDue;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupRefunded;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoCredit;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupAdjusted;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoDiscount;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupWritten;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoTax;
            
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, bool> IsTransactionTypeGroupPending;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, decimal> GetSearchDtoFee;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoBilled;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoSent;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoInvoiceNumber;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoPrinted;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoReviewed;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoPatientId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoEligible;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoProviderId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoCollectable;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoPayerId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoRefundable;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoAdjustable;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoWritable;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, MIVITIX.Core.Shared.Enums.BillingType> GetSearchDtoBillingType;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoGroupId;
            
            /// <summary>
            /// Projects a group keyed by BillingType into a BillingGroup whose payload is a
            /// sequence of ints, such as the ids in that group. The predicates and id extractors
            /// down to GetBillingTypeGroupOpenIds then work on that projected form, not on the raw
            /// grouping.
            /// </summary>
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.BillingType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>, BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>> GroupByBillingType;
            
            public static System.Func<BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>, bool> IsBillingTypeGroupMatch;
            
            /// <summary>
            /// Pulls the int sequence back out of a BillingGroup. The paid and open variants below
            /// have the same shape, so a caller can filter groups with one predicate and then
            /// flatten ids with the matching extractor.
            /// </summary>
            public static System.Func<BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>, System.Collections.Generic.IEnumerable<int>> GetBillingTypeGroupIds;
            
            public static System.Func<BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>, bool> IsBillingTypeGroupPaid;
            
            public static System.Func<BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>, System.Collections.Generic.IEnumerable<int>> GetBillingTypeGroupPaidIds;
            
            public static System.Func<BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>, bool> IsBillingTypeGroupOpen;
            
            public static System.Func<BillingGroup<MIVITIX.Core.Shared.Enums.BillingType, System.Collections.Generic.IEnumerable<int>>, System.Collections.Generic.IEnumerable<int>> GetBillingTypeGroupOpenIds;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoSequence;
            
            /// <summary>
            /// Reads the id of a TransactionDocumentDTO rather than a search row. Paired with the
            /// search-row selectors, it has the right shape for a LINQ join between documents and
            /// search rows on an int key. GetSearchDtoCaseId and GetCaseDtoId below do the same for
            /// case rows.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionDocumentDTO, int> GetDocumentDtoId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoCaseId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionCaseDTO, int> GetCaseDtoId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoVisitId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoEncounterId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoHeld;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoDisputed;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoSortOrder;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, MIVITIX.Core.Shared.Enums.BillingType> GetSearchDtoBillingCategory;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoSelected;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoRank;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoBatchId;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoLineCount;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoOverdue;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoAgeDays;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoRevision;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoArchived;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoVersion;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoCreatedById;
            
            /// <summary>
            /// The predicates down to IsSelfPayChargePredicate are single-row filters. Chained in
            /// separate Where calls, they combine with logical AND.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsTypeZeroPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> MatchesTransactionTypePredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> HasInvoiceSentPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> HasNoSendingStatusPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsNotPaymentPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoEmailed;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> MatchesBillToPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> MatchesOpenInvoicePredicate;
            
            /// <summary>
            /// A row-level test. Its name points to comparing two decimal properties of the same
            /// row, which a Where over the search list could use.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> HasBalanceEqualToAmountPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> MatchesInvoiceStatusPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> MatchesInvoiceStatusOrUnpaidPredicate;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSelfPayChargePredicate;
            
            /// <summary>
            /// Takes an object, not a DTO. It pairs with CastToSearchDto below, so untyped values,
            /// such as grid row objects, can be tested and then converted to TransactionSearchDTO
            /// in a Where-then-Select chain.
            /// </summary>
            public static System.Func<object, bool> IsObjectSearchDto;
            
            /// <summary>
            /// Converts an object to a TransactionSearchDTO. Running it after IsObjectSearchDto has
            /// filtered the sequence means only objects that passed that test reach the conversion.
            /// </summary>
            public static System.Func<object, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> CastToSearchDto;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoPending;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoOrdinal;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoAssigned;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoPriority;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoFlagged;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoLevel;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, bool> IsSearchDtoQueued;
            
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO, int> GetSearchDtoStatusCode;
            
            /// <summary>
            /// Created once when the type is initialized and shared by all callers. IdentityFilter
            /// and GetTrimmedText are instance methods, so delegates or calls to them go through
            /// this object. Because the field is readonly, the reference cannot be replaced after
            /// initialization.
            /// </summary>
            public static readonly BillingTransactionsForm.DelegateCache Instance = new BillingTransactionsForm.DelegateCache();
            
            /// <summary>
            /// Returns the same IQueryable it receives, without adding any operator or running the
            /// query. When used as the FilterTransactionViews step, the view query continues
            /// exactly as it was built, so all rows the query already selects remain.
            /// </summary>
            internal System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions> IdentityFilter(System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions> query) {
                return query;
            }
            
            /// <summary>
            /// Returns the control's Text with leading and trailing whitespace removed by
            /// string.Trim. For example "  12345 " becomes "12345", and text made only of spaces
            /// becomes an empty string. A null edit throws a NullReferenceException before Trim is
            /// reached.
            /// </summary>
            internal string GetTrimmedText(DevExpress.XtraEditors.TextEdit edit) {
                return edit.Text.Trim();
            }
        }
    }
}
