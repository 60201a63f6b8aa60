/*
 * Backs an invoice batch form by loading the selected invoices' charges from an invoice service on
 * a worker thread and attaching them to the grid rows, then rebuilding the charge grid with its
 * filters. The nested classes hold captured ids, remarks and service instances, so that service
 * calls can run as parameterless delegates or predicates, for example through Task.Run. Each one
 * keeps its state in public fields that the caller fills before the delegate runs.
 */
namespace App.Billing
{
internal partial class InvoiceBatchProcessor : ScannerForm
{
private async void LoadInvoicePatients(object sender, object e)
{
SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, (DevExpress.XtraSplashScreen.ParentFormState)1);
// The context carries the service and the order ids into FetchInvoices, which runs through
// Task.Run.
InvoiceFetchContext fetchContext = new InvoiceFetchContext();
// A new service is created for each load and disposed in the finally block, whether the fetch
// succeeds or throws.
fetchContext.InvoiceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientService>();
try
{
// The row ids are read before the await, on the calling thread, so the background fetch never
// touches the grid.
fetchContext.OrderIds = System.Linq.Enumerable.ToList<int>(fieldAccess.GetRowIds());
System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> fetchedInvoices = await System.Threading.Tasks.Task.Run<System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>>(new System.Func<System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>>(fetchContext.FetchInvoices));
// The rows are read again after the fetch, and each row's Charges list is replaced by the one on
// the first fetched invoice that IsSameInvoice accepts for it.
System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoices = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>(this.fieldAccess.GetRows());
foreach (MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice in invoices)
{
InvoiceBatchProcessor.InvoiceMatchContext matchContext = new InvoiceBatchProcessor.InvoiceMatchContext();
matchContext.SelectedInvoice = invoice;
// List.Find returns the first match or null, and the result's Charges is read directly.
System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> charges = fetchedInvoices.Find(new System.Predicate<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>(matchContext.IsSameInvoice)).Charges;
matchContext.SelectedInvoice.Charges = charges;
}
// LoadCharges receives the same row objects, which now carry the fetched charges.
this.LoadCharges(invoices);
SplashHelper.CloseSplash(true);
}
finally
{
// The null check covers a Create call that returned no service, since a throwing Create never
// reaches the try block.
if (fetchContext.InvoiceService != null)
{
((System.IDisposable)fetchContext.InvoiceService).Dispose();
}
}
}
private async System.Threading.Tasks.Task ReloadAsync(bool shouldReload)
{
// The context gives ApplyFilter the owning form and a snapshot of the current rows.
ChargeRefreshContext refreshContext = new ChargeRefreshContext();
refreshContext.Owner = this;
refreshContext.invoices = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>(fieldAccess.GetRows());
// The delegate is created on first use and cached in DelegateCache, so later reloads reuse the
// same instance.
System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> invoiceIsClosed = DelegateCache.InvoiceIsClosed ?? (DelegateCache.InvoiceIsClosed = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool>(DelegateCache.Instance.IsInvoiceClosed));
// The background ApplyFilter step runs only when IsInvoiceClosed is true for at least one row.
if (System.Linq.Enumerable.Any(refreshContext.invoices, invoiceIsClosed))
{
await System.Threading.Tasks.Task.Run(new System.Action(refreshContext.ApplyFilter));
}
System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> chargesSelector = DelegateCache.InvoiceChargesSelector ?? (DelegateCache.InvoiceChargesSelector = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>>(DelegateCache.Instance.GetCharges));
// Flattens every invoice's charges into one list. For example, two invoices with 3 and 2 charges
// give 5 rows.
System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> charges = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(System.Linq.Enumerable.SelectMany<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>(refreshContext.invoices, chargesSelector));
this.chargeBinding.BindRows(charges);
// Filters are added after BindRows and before RefreshView, so the refreshed view shows the
// filtered and, when requested, reordered rows.
this.chargeBinding.AddFilters(new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool>[] { this.chargeFilter });
if (shouldReload)
{
this.ReorderInvoiceCharges();
}
this.chargeBinding.RefreshView();
// The column key comes from the Status property expression, so it follows a rename of that
// property.
string statusField = ExpressionHelper.GetExpressionPath<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string>(g => g.Status);
// The filter text joins resource fragments around the Status path and the upper-cased enum name of
// BillingChargeStatus value 1.
string statusFilter = string.Concat(new string[] { ResourceStrings.GetString2(263271), statusField, ResourceStrings.GetString2(338740), ((MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus)1).ToString().ToUpper(), ResourceStrings.GetString2(329880) });
this.chargeBinding.GetGridView().Columns[statusField].FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(statusFilter);
// Clears the grid selection after the rebuild.
this.chargeGrid.UnSelectAllRow();
}
/// <summary>
/// Holds the charge ids, remarks and location passed together to ProcessRequisitionsInParallel.
/// </summary>
private sealed class CommentDialogModel
{
public CommentDialogModel() {}
internal void UpdateLocation()
{
ChargeLocationService.ProcessRequisitionsInParallel(ChargeIds, Remarks, Location);
}
public System.Collections.Generic.IEnumerable<int> ChargeIds;
public string Remarks;
public MIVITIX.Core.Shared.Enums.LocationType Location;
public OrderBillingUpdater ChargeLocationService;
}
private sealed class PatientIdFilter2
{
public PatientIdFilter2() {}
/// <summary>
/// Compares invoice.Id with PatientIds using a linear List.Contains.
/// </summary>
internal bool MatchesPatient(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
{
return PatientIds.Contains(invoice.Id);
}
public System.Collections.Generic.List<int> PatientIds;
}
/// <summary>
/// Holds the id list that AdditionalFeeQuery's query expression reads.
/// </summary>
private sealed class PatientIdSet
{
public PatientIdSet() {}
public System.Collections.Generic.List<int> PatientIds;
}
private sealed class AdditionalFeeQuery
{
public AdditionalFeeQuery() {}
internal MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees.BillingAditionalFee[] QueryAdditionalFees()
{
System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees.BillingAditionalFee> fees = AdditionalFeeService.GetAllEntities();
// Keeps the fees whose Id is in PatientFilter.PatientIds, and ToArray runs the query right away
// instead of deferring it.
return System.Linq.Enumerable.ToArray<MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees.BillingAditionalFee>(System.Linq.Queryable.Where<MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees.BillingAditionalFee>(fees, fee => PatientFilter.PatientIds.Contains(fee.Id)));
}
public MIVITIX.Core.BusinessLogic.Services.Billing.AditionalFeeService AdditionalFeeService;
public InvoiceBatchProcessor.PatientIdSet PatientFilter;
}
/// <summary>
/// Holds the patients, the fees and the service for one AddAdditionalFeeCharge call.
/// </summary>
private sealed class AddAdditionalFeeClosure
{
public AddAdditionalFeeClosure() {}
internal void AddAdditionalFeeCharges()
{
InvoiceService.AddAdditionalFeeCharge(Patients, AdditionalFees);
}
public System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> Patients;
public MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees.BillingAditionalFee[] AdditionalFees;
public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientService InvoiceService;
}
/// <summary>
/// Shares the services and id lists among two service calls and one predicate.
/// </summary>
private sealed class ChargeSelection
{
public ChargeSelection() {}
internal void ApplyChargeStatus()
{
// Sets BillingChargeStatus value 4 on every id in ChargeIds.
ChargeService.UpdateStatus(ChargeIds, (MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus)4);
}
internal void UpdateBillingStatus()
{
BillingOrderService.UpdateBillingStatus(OrderIds);
}
internal bool MatchesOrder(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
{
// Matches when the invoice's Id appears in OrderIds.
return OrderIds.Contains(invoice.Id);
}
public MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService ChargeService;
public MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService BillingOrderService;
public System.Collections.Generic.List<int> ChargeIds;
public System.Collections.Generic.List<int> OrderIds;
}
/// <summary>
/// Carries the order ids and the charge list passed to UpdateOrderCharges.
/// </summary>
private sealed class SplashOptions
{
public SplashOptions() {}
internal void UpdateOrderCharges()
{
InvoiceService.UpdateOrderCharges(OrderIds, Charges);
}
public System.Collections.Generic.List<int> OrderIds;
public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> Charges;
public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientService InvoiceService;
}
/// <summary>
/// Holds the charge ids and the diagnosis ids for one AddDiagnosisToOrder call.
/// </summary>
private sealed class AddDiagnosisClosure
{
public AddDiagnosisClosure() {}
internal void AddDiagnosis()
{
DiagnosisService.AddDiagnosisToOrder(ChargeIds, DiagnosisIds);
}
public System.Collections.Generic.List<int> ChargeIds;
public System.Collections.Generic.List<int> DiagnosisIds;
public MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService DiagnosisService;
}
}
}
