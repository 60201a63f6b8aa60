/*
 * Builds and caches the delegates that the permitted-diagnosis grid uses to lay out columns and to
 * sort queries over ClientSummary and DiagnosisDTO rows. Each sort entry point takes a query and
 * chains a primary and a secondary sort. Each sort is described by a column-configurator delegate
 * that adds Code, Name and ActiveDisplay columns in that order. Delegates are built from Instance
 * methods on first use and stored in handler fields, so later calls reuse the same delegate
 * objects. The small Id and Position accessors expose single keys from billing entities and link
 * DTOs.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sorts client summaries with two keys. The primary key is configured by
            /// SortByCodeThenName in descending order. The secondary key is configured by
            /// SortByCodeOrName, also descending.
            /// </summary>
            internal void ApplyCodeSort(IDtoQuery2<ClientSummary> query)
            {
                // Lazy caching: when CodeSortHandler is still null, a delegate bound to
                // Instance.SortByCodeThenName is created and stored. Any later call finds the
                // field set and reuses that delegate.
                Action<GridColumnConfigurator<ClientSummary>> codeSort = CodeSortHandler;
                if (codeSort == null)
                {
                    codeSort = new Action<GridColumnConfigurator<ClientSummary>>(Instance.SortByCodeThenName);
                    CodeSortHandler = codeSort;
                }
                // The ?? with an assignment inside applies the same lazy caching inline for
                // ItemModelSortHandler. SortBy must come first, because ThenSortBy adds to the
                // ordering that SortBy set up.
                IDtoQuery2<ClientSummary> result = query
                    .SortBy(codeSort, ColumnSortOrder.Descending)
                    .ThenSortBy(ItemModelSortHandler ?? (ItemModelSortHandler =
                        new Action<GridColumnConfigurator<ClientSummary>>(Instance.SortByCodeOrName)),
                        ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Each AddEditableColumn returns a configurator that the next call extends, so the
            /// columns are added in the order Code, Name, ActiveDisplay. Reordering these calls
            /// changes the column order.
            /// </summary>
            internal void SortByCodeThenName(GridColumnConfigurator<ClientSummary> configurator)
            {
                GridColumnConfigurator<ClientSummary> withCode = configurator.AddEditableColumn<string>(
                    x => x.Code, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<ClientSummary> withName = withCode.AddEditableColumn<string>(
                    x => x.Name, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                // The builder for the ActiveDisplay column is cached in ActiveDisplayKeyHandler in
                // the same way as the sort handlers.
                Action<GridColumnBuilder2<ClientSummary, string>> action = ActiveDisplayKeyHandler;
                if (action == null)
                {
                    action = new Action<GridColumnBuilder2<ClientSummary, string>>(Instance.ApplyActiveDisplayKey);
                    ActiveDisplayKeyHandler = action;
                }
                // Only the ActiveDisplay column receives a builder action. The Code and Name
                // columns pass null for it and get no extra setup.
                withName.AddEditableColumn<string>(x => x.ActiveDisplay, action, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the ActiveDisplay column from the resource string with id 13842.
            /// </summary>
            internal void ApplyActiveDisplayKey(GridColumnBuilder2<ClientSummary, string> builder)
            {
                GridColumnBuilder2<ClientSummary, string> arg =
                    builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as SortByCodeThenName. It keeps its own cached
            /// ActiveDisplay builder, stored in ActiveDisplayThenKeyHandler, which points to
            /// ApplyActiveDisplayOrder.
            /// </summary>
            internal void SortByCodeOrName(GridColumnConfigurator<ClientSummary> configurator)
            {
                GridColumnConfigurator<ClientSummary> withCode = configurator.AddEditableColumn<string>(
                    x => x.Code, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<ClientSummary> withName = withCode.AddEditableColumn<string>(
                    x => x.Name, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<ClientSummary, string>> action = ActiveDisplayThenKeyHandler;
                if (action == null)
                {
                    action = new Action<GridColumnBuilder2<ClientSummary, string>>(Instance.ApplyActiveDisplayOrder);
                    ActiveDisplayThenKeyHandler = action;
                }
                GridColumnConfigurator<ClientSummary> result = withName.AddEditableColumn<string>(
                    x => x.ActiveDisplay, action, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same resource id, 13842, as ApplyActiveDisplayKey, so both ActiveDisplay
            /// columns get the same caption.
            /// </summary>
            internal void ApplyActiveDisplayOrder(GridColumnBuilder2<ClientSummary, string> builder)
            {
                GridColumnBuilder2<ClientSummary, string> arg =
                    builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds plain Code and Name columns through AddColumn with four null arguments each.
            /// Unlike the sort configurators, it adds no ActiveDisplay column and no editable
            /// flags.
            /// </summary>
            internal void ThenByCodeName(GridConfigurator<ClientSummary> configurator)
            {
                GridConfigurator<ClientSummary> withCode = configurator.AddColumn<string>(
                    x => x.Code, null, null, null, null);
                withCode.AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Key accessor. Returns the DTO's Id as is.
            /// </summary>
            internal int GetPermittedDiagnosisId(PermittedDiagnosisDTO permittedDiagnosis)
            {
                return permittedDiagnosis.Id;
            }

            internal int GetBillTypeId(BillingBillType billType)
            {
                return billType.Id;
            }

            internal int GetPayerId(BillingPayer payer)
            {
                return payer.Id;
            }

            internal int GetClientId(Client client)
            {
                return client.Id;
            }

            /// <summary>
            /// Reads the diagnosis id from the many-to-many link entity. The overload at
            /// GetDiagnosisBillingDiagnosisId reads the same property from the link DTO.
            /// </summary>
            internal int GetBillingDiagnosisId(M2MBillingPermittedDiagnosisBillingDiagnosis link)
            {
                return link.BillingDiagnosisId;
            }

            /// <summary>
            /// Returns the stored Position of a diagnosis within its link DTO, with no range check.
            /// </summary>
            internal int GetDiagnosisPosition(M2MBillingPermittedDiagnosisBillingDiagnosisDTO link)
            {
                return link.Position;
            }

            internal int GetDiagnosisBillingDiagnosisId(M2MBillingPermittedDiagnosisBillingDiagnosisDTO link)
            {
                return link.BillingDiagnosisId;
            }

            /// <summary>
            /// Diagnosis counterpart of ApplyCodeSort. The primary sort is configured by
            /// SortDiagnosisByCodeThenName, descending. The secondary sort, from
            /// ThenByDiagnosisCodeName, is passed ColumnSortOrder.None, not Descending.
            /// </summary>
            internal void ApplyDiagnosisCodeSort(IDtoQuery2<DiagnosisDTO> query)
            {
                Action<GridColumnConfigurator<DiagnosisDTO>> codeSort = DiagnosisCodeSortHandler;
                if (codeSort == null)
                {
                    codeSort = new Action<GridColumnConfigurator<DiagnosisDTO>>(Instance.SortDiagnosisByCodeThenName);
                    DiagnosisCodeSortHandler = codeSort;
                }
                // Both handlers are created on first use. DiagnosisNameThenSortHandler is cached
                // through the inline ?? assignment before ThenSortBy receives it.
                IDtoQuery2<DiagnosisDTO> result = query
                    .SortBy(codeSort, ColumnSortOrder.Descending)
                    .ThenSortBy(DiagnosisNameThenSortHandler ?? (DiagnosisNameThenSortHandler =
                        new Action<GridColumnConfigurator<DiagnosisDTO>>(Instance.ThenByDiagnosisCodeName)),
                        ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds the DiagnosisDTO columns in the order Code, Name, ActiveDisplay. Only
            /// ActiveDisplay gets a builder, cached in DiagnosisActiveDisplayKeyHandler.
            /// </summary>
            internal void SortDiagnosisByCodeThenName(GridColumnConfigurator<DiagnosisDTO> configurator)
            {
                GridColumnConfigurator<DiagnosisDTO> withCode = configurator.AddEditableColumn<string>(
                    x => x.Code, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<DiagnosisDTO> withName = withCode.AddEditableColumn<string>(
                    x => x.Name, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<DiagnosisDTO, string>> action = DiagnosisActiveDisplayKeyHandler;
                if (action == null)
                {
                    action = new Action<GridColumnBuilder2<DiagnosisDTO, string>>(Instance.ApplyDiagnosisActiveDisplayKey);
                    DiagnosisActiveDisplayKeyHandler = action;
                }
                withName.AddEditableColumn<string>(x => x.ActiveDisplay, action, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the diagnosis ActiveDisplay column from resource id 13842, the
            /// same id the client grid uses.
            /// </summary>
            internal void ApplyDiagnosisActiveDisplayKey(GridColumnBuilder2<DiagnosisDTO, string> builder)
            {
                GridColumnBuilder2<DiagnosisDTO, string> arg =
                    builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as SortDiagnosisByCodeThenName. Its ActiveDisplay
            /// builder is cached in a separate field, DiagnosisActiveDisplayThenKeyHandler.
            /// </summary>
            internal void ThenByDiagnosisCodeName(GridColumnConfigurator<DiagnosisDTO> configurator)
            {
                GridColumnConfigurator<DiagnosisDTO> withCode = configurator.AddEditableColumn<string>(
                    x => x.Code, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<DiagnosisDTO> withName = withCode.AddEditableColumn<string>(
                    x => x.Name, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<DiagnosisDTO, string>> action = DiagnosisActiveDisplayThenKeyHandler;
                if (action == null)
                {
                    action = new Action<GridColumnBuilder2<DiagnosisDTO, string>>(Instance.ApplyDiagnosisActiveDisplayOrder);
                    DiagnosisActiveDisplayThenKeyHandler = action;
                }
                withName.AddEditableColumn<string>(x => x.ActiveDisplay, action, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Applies the same caption, from resource id 13842, to the ActiveDisplay column of the
            /// secondary diagnosis sort.
            /// </summary>
            internal void ApplyDiagnosisActiveDisplayOrder(GridColumnBuilder2<DiagnosisDTO, string> builder)
            {
                GridColumnBuilder2<DiagnosisDTO, string> arg =
                    builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
