/*
 * Supplies cached delegates that set up grid columns, sort orders and captions for lists of tags,
 * additional fees and physicians, plus small accessors on toxicology orders. The two sort methods
 * pass column-configurator delegates to IDtoQuery2.SortBy and ThenSortBy. Each of those delegates
 * adds a Code, Name and ActiveDisplay column chain, and its last column gets a caption from a
 * caption delegate. Each delegate is created through Instance the first time it is needed and then
 * kept in a static field, so later calls reuse the same object. The Read methods return an order's
 * Id or PatientId, and CreateHl7ExportLog builds one export-log record for an order.
 */
using DevExpress.Data;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing {
    internal partial class ToxicologyOrderFilters : GridEditForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// These static fields start as null and are filled the first time the method that
            /// reads them runs, then reused. Their names do not always match the method they end up
            /// holding: TagCodeSortAction holds ApplyTagCodeFilter and TagCodeFilterAction holds
            /// ApplyTagNameSort.
            /// </summary>
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> FeeNameSortAction;
            public static Action<GridColumnConfigurator<TagDTO>> TagCodeFilterAction;
            public static Action<GridColumnConfigurator<TagDTO>> TagCodeSortAction;
            public static Action<GridColumnBuilder2<TagDTO, string>> TagDisplayAction;
            public static Action<GridColumnBuilder2<TagDTO, string>> TagNameAction;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> FeeCodeSortAction;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> FeeDisplayAction;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> FeeNameAction;
            internal void SortPhysiciansByName(GridBinder<PhysicianDTO, PhysicianGlassDTO> binder) {
                // Each AddColumn returns the binder that the next column is added to, so the grid
                // gets NPI, then LastName, then FirstName in that order; null is passed for the
                // four remaining parameters of each call.
                GridBinder<PhysicianDTO, PhysicianGlassDTO> npiColumn = binder.AddColumn<string>(physician => physician.NPI, null, null, null, null);
                GridBinder<PhysicianDTO, PhysicianGlassDTO> lastNameColumn = npiColumn.AddColumn<string>(physician => physician.LastName, null, null, null, null);
                lastNameColumn.AddColumn<string>(physician => physician.FirstName, null, null, null, null);
            }

            internal HL7ExportLogDTO CreateHl7ExportLog(ToxicologyOrderDTO order) {
                // Reading order.Id throws NullReferenceException if order is null. The record
                // starts active, with the toxicology order billing export type and the given
                // order's Id.
                return new HL7ExportLogDTO(){Active = true, ExportType = HL7ExportType.Toxicology_OrderBilling, OrderId = order.Id};
            }

            internal int ReadOrderId(ToxicologyOrderDTO order) {
                return order.Id;
            }

            /// <summary>
            /// Returns the same order.Id as ReadOrderId. Every ReadOrderIdFor method in this class
            /// does the same.
            /// </summary>
            internal int ReadOrderIdForSort(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForFilter(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal void ApplyTagCodeSort(IDtoQuery2<TagDTO> query) {
                // The delegate for the first sort key is created once and kept in
                // TagCodeSortAction. Later calls pass the same instance to SortBy.
                Action<GridColumnConfigurator<TagDTO>> codeColumn = TagCodeSortAction;
                if (codeColumn == null) {
                    codeColumn = new Action<GridColumnConfigurator<TagDTO>>(Instance.ApplyTagCodeFilter);
                    TagCodeSortAction = codeColumn;
                }

                // The first key is the column chain from ApplyTagCodeFilter and the second is the
                // one from ApplyTagNameSort, both descending. The second delegate is cached inline
                // through the null-coalescing assignment.
                query.SortBy(codeColumn, ColumnSortOrder.Descending).ThenSortBy(TagCodeFilterAction ?? (TagCodeFilterAction = new Action<GridColumnConfigurator<TagDTO>>(Instance.ApplyTagNameSort)), ColumnSortOrder.Descending);
            }

            internal void ApplyTagCodeFilter(GridColumnConfigurator<TagDTO> configurator) {
                // Each AddEditableColumn call is made on the configurator returned by the previous
                // one, so columns come in Code, Name, ActiveDisplay order. Only the last column
                // gets a builder callback.
                GridColumnConfigurator<TagDTO> codeColumn = configurator.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<TagDTO> nameColumn = codeColumn.AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // The caption callback for ActiveDisplay is cached in TagDisplayAction, separate
                // from the cache that ApplyTagNameSort uses.
                Action<GridColumnBuilder2<TagDTO, string>> displayAction = TagDisplayAction;
                if (displayAction == null) {
                    displayAction = new Action<GridColumnBuilder2<TagDTO, string>>(Instance.SetTagDisplayValue);
                    TagDisplayAction = displayAction;
                }

                nameColumn.AddEditableColumn<string>(tag => tag.ActiveDisplay, displayAction, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetTagDisplayValue(GridColumnBuilder2<TagDTO, string> builder) {
                // SetTagNameValue and ApplyFallbackText use the same resource id, so every
                // ActiveDisplay column built here gets the same caption text.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyTagNameSort(GridColumnConfigurator<TagDTO> configurator) {
                // This builds the same Code, Name, ActiveDisplay chain as ApplyTagCodeFilter. The
                // only difference is that its caption delegate is cached in TagNameAction.
                GridColumnConfigurator<TagDTO> codeColumn = configurator.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<TagDTO> nameColumn = codeColumn.AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<TagDTO, string>> nameAction = TagNameAction;
                if (nameAction == null) {
                    nameAction = new Action<GridColumnBuilder2<TagDTO, string>>(Instance.SetTagNameValue);
                    TagNameAction = nameAction;
                }

                nameColumn.AddEditableColumn<string>(tag => tag.ActiveDisplay, nameAction, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetTagNameValue(GridColumnBuilder2<TagDTO, string> builder) {
                // Same caption lookup as SetTagDisplayValue.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal int ReadOrderIdForGroup(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForCount(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForKey(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadPatientId(ToxicologyOrderDTO order) {
                // Returns the patient's id, not the order's Id. ReadPatientIdForSort does the
                // same.
                return order.PatientId;
            }

            internal int ReadPatientIdForSort(ToxicologyOrderDTO order) {
                return order.PatientId;
            }

            internal int ReadOrderIdForExport(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForPrint(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForLabel(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForReport(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForAudit(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForSummary(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForTotal(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForHistory(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForStatus(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal int ReadOrderIdForBilling(ToxicologyOrderDTO order) {
                return order.Id;
            }

            internal void ApplyFeeCodeSort(IDtoQuery2<AditionalFeeDTO> query) {
                // This is the fee counterpart of ApplyTagCodeSort. The first sort key's
                // configurator, ApplyFeeCodeFilter, is cached in FeeCodeSortAction.
                Action<GridColumnConfigurator<AditionalFeeDTO>> codeColumn = FeeCodeSortAction;
                if (codeColumn == null) {
                    codeColumn = new Action<GridColumnConfigurator<AditionalFeeDTO>>(Instance.ApplyFeeCodeFilter);
                    FeeCodeSortAction = codeColumn;
                }

                // Both keys sort descending. The second key comes from BuildSortExpression and is
                // cached in FeeNameSortAction.
                query.SortBy(codeColumn, ColumnSortOrder.Descending).ThenSortBy(FeeNameSortAction ?? (FeeNameSortAction = new Action<GridColumnConfigurator<AditionalFeeDTO>>(Instance.BuildSortExpression)), ColumnSortOrder.Descending);
            }

            internal void ApplyFeeCodeFilter(GridColumnConfigurator<AditionalFeeDTO> configurator) {
                // Adds fee Code, then Name, then ActiveDisplay, each on the configurator returned
                // by the previous call.
                GridColumnConfigurator<AditionalFeeDTO> codeColumn = configurator.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<AditionalFeeDTO> nameColumn = codeColumn.AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // The ActiveDisplay caption callback is cached in FeeDisplayAction on first use.
                Action<GridColumnBuilder2<AditionalFeeDTO, string>> displayAction = FeeDisplayAction;
                if (displayAction == null) {
                    displayAction = new Action<GridColumnBuilder2<AditionalFeeDTO, string>>(Instance.ApplyFallbackText);
                    FeeDisplayAction = displayAction;
                }

                nameColumn.AddEditableColumn<string>(fee => fee.ActiveDisplay, displayAction, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyFallbackText(GridColumnBuilder2<AditionalFeeDTO, string> builder) {
                // Uses the same resource id as the tag caption methods, so fee and tag
                // ActiveDisplay columns share one caption.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same Code, Name, ActiveDisplay column chain as ApplyFeeCodeFilter, but
            /// through a separate cached caption delegate, as ApplyTagNameSort does for tags.
            /// </summary>
            internal void BuildSortExpression(GridColumnConfigurator<AditionalFeeDTO> configurator) {
                GridColumnConfigurator<AditionalFeeDTO> codeColumn = configurator.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<AditionalFeeDTO> nameColumn = codeColumn.AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // FeeNameAction is also set to ApplyFallbackText. So FeeNameAction and
                // FeeDisplayAction end up as two delegate objects for the same method, and both
                // columns get the same caption.
                nameColumn.AddEditableColumn<string>(fee => fee.ActiveDisplay, FeeNameAction ?? (FeeNameAction = new Action<GridColumnBuilder2<AditionalFeeDTO, string>>(Instance.ApplyFallbackText)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
