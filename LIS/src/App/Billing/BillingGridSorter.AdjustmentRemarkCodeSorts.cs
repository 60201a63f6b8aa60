/*
 * Builds column layouts for the adjustment code, remark code and adjustment group code grids
 * inside the nested Callbacks class. Each Sort entry method gives a query two column-configuration
 * delegates, the first through OrderBy and the second through ThenOrderBy, both with
 * ColumnSortOrder.Descending. Those delegates, and the per-column caption callbacks handed to
 * AddEditableColumn or AddColumn, are kept in static fields. Each field is created from a method
 * on Instance the first time it is needed and reused after that. The caption methods read resource
 * string ids: Code columns share one id and Description columns share another.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing
{
    internal partial class BillingGridSorter : EntityEditForm
    {
        private sealed partial class Callbacks
        {
            /// <summary>
            /// Static delegate cache shared by every Callbacks object. Each field starts null and
            /// is assigned by the `??` expression where it is first used, so later calls pass the
            /// same delegate object instead of allocating a new one.
            /// </summary>
            public static Action<GridColumnConfigurator<AdjustmentCodeGlassDTO>> AdjustmentCodeDisabler;
            public static Action<GridColumnConfigurator<AdjustmentCodeGlassDTO>> AdjustmentCodeEnabler;
            public static Action<GridColumnConfigurator<AdjustmentGroupCodeGlassDTO>> GroupCodeDisabler;
            public static Action<GridColumnConfigurator<AdjustmentGroupCodeGlassDTO>> GroupCodeEnabler;
            public static Action<GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string>> GroupCodeNameResetter;
            public static Action<GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string>> GroupCodeNameSetter;
            public static Action<GridColumnConfigurator<RemarkCodeGlassDTO>> RemarkCodeDisabler;
            public static Action<GridColumnConfigurator<RemarkCodeGlassDTO>> RemarkCodeEnabler;
            public static Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>> RemarkCodeLabelSetter;
            public static Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>> RemarkCodeNameResetter;
            public static Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>> RemarkCodeNameSetter;
            public static Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>> RemarkCodeTextResetter;
            public static Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>> RemarkCodeTextSetter;
            #region Evaluators for Adjustment Codes
            /// <summary>
            /// Passes ApplyAdjustmentCodeColumnFilters to OrderBy and
            /// ApplyAdjustmentCodeColumnSorts to ThenOrderBy, both descending. The two delegates
            /// are cached in AdjustmentCodeEnabler and AdjustmentCodeDisabler on the first call.
            /// </summary>
            internal void SortAdjustmentCodes(IDtoQuery<AdjusmentCodeDTO, AdjustmentCodeGlassDTO> query)
            {
                query
                    .OrderBy(AdjustmentCodeEnabler ?? (AdjustmentCodeEnabler = new Action<GridColumnConfigurator<AdjustmentCodeGlassDTO>>(Instance.ApplyAdjustmentCodeColumnFilters)), ColumnSortOrder.Descending)
                    .ThenOrderBy(AdjustmentCodeDisabler ?? (AdjustmentCodeDisabler = new Action<GridColumnConfigurator<AdjustmentCodeGlassDTO>>(Instance.ApplyAdjustmentCodeColumnSorts)), ColumnSortOrder.Descending);
            }

            internal void ApplyAdjustmentCodeColumnFilters(GridColumnConfigurator<AdjustmentCodeGlassDTO> columns)
            {
                // Both columns pass null as the second argument, which is the caption callback
                // slot. Unlike the remark and group code grids, no caption callback is supplied
                // here.
                columns
                    .AddEditableColumn<string>(code => code.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(code => code.Description, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Adds the same Code and Description columns with the same arguments as
            /// ApplyAdjustmentCodeColumnFilters. SortAdjustmentCodes uses this one as the
            /// ThenOrderBy step.
            /// </summary>
            internal void ApplyAdjustmentCodeColumnSorts(GridColumnConfigurator<AdjustmentCodeGlassDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(code => code.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(code => code.Description, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Binds only the Code column, with no caption callback. Its remark code counterpart,
            /// ConfigureRemarkCodeFilter, does set a caption.
            /// </summary>
            internal void BuildAdjustmentCodeLookup(GridBinder<AdjusmentCodeDTO, AdjustmentCodeGlassDTO> binder)
            {
                binder.AddColumn<string>(code => code.Code, null, null, null, null);
            }
            #endregion Evaluators for Adjustment Codes

            #region Evaluators for Remark Codes
            /// <summary>
            /// Same two-step pattern as SortAdjustmentCodes. ConfigureRemarkCodeColumns goes to
            /// OrderBy and ConfigureRemarkCodeDescriptionSort goes to ThenOrderBy, cached in
            /// RemarkCodeEnabler and RemarkCodeDisabler.
            /// </summary>
            internal void SortRemarkCodes(IDtoQuery<RemarkCodeDTO, RemarkCodeGlassDTO> query)
            {
                query
                    .OrderBy(RemarkCodeEnabler ?? (RemarkCodeEnabler = new Action<GridColumnConfigurator<RemarkCodeGlassDTO>>(Instance.ConfigureRemarkCodeColumns)), ColumnSortOrder.Descending)
                    .ThenOrderBy(RemarkCodeDisabler ?? (RemarkCodeDisabler = new Action<GridColumnConfigurator<RemarkCodeGlassDTO>>(Instance.ConfigureRemarkCodeDescriptionSort)), ColumnSortOrder.Descending);
            }

            internal void ConfigureRemarkCodeColumns(GridColumnConfigurator<RemarkCodeGlassDTO> columns)
            {
                // Each column's second argument is a caption callback. Code uses the one cached in
                // RemarkCodeNameSetter and Description the one in RemarkCodeNameResetter, and each
                // is created from Instance on the first call.
                columns
                    .AddEditableColumn<string>(code => code.Code, RemarkCodeNameSetter ?? (RemarkCodeNameSetter = new Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>>(Instance.SortRemarkCodeByCodeAscending)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(code => code.Description, RemarkCodeNameResetter ?? (RemarkCodeNameResetter = new Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>>(Instance.SortRemarkCodeByDescriptionAscending)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Only sets the caption, reading resource id 160893. Every Code column caption in this
            /// file uses that same id.
            /// </summary>
            internal void SortRemarkCodeByCodeAscending(GridColumnBuilder2<RemarkCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Sets the Description caption from resource id 160931. The Description column in
            /// ConfigureRemarkCodeDescriptionSort uses the same id.
            /// </summary>
            internal void SortRemarkCodeByDescriptionAscending(GridColumnBuilder2<RemarkCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ConfigureRemarkCodeDescriptionSort(GridColumnConfigurator<RemarkCodeGlassDTO> columns)
            {
                // Adds the same columns as ConfigureRemarkCodeColumns, but the callbacks come from
                // the RemarkCodeTextSetter and RemarkCodeTextResetter caches. Those callbacks set
                // ids 160893 and 160931 too, so both ordering steps end up with identical
                // captions.
                columns
                    .AddEditableColumn<string>(code => code.Code, RemarkCodeTextSetter ?? (RemarkCodeTextSetter = new Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>>(Instance.SortRemarkDescriptionByCode)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(code => code.Description, RemarkCodeTextResetter ?? (RemarkCodeTextResetter = new Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>>(Instance.SortRemarkCodeByDescriptionThen)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Code caption for the ThenOrderBy layout. It matches SortRemarkCodeByCodeAscending.
            /// </summary>
            internal void SortRemarkDescriptionByCode(GridColumnBuilder2<RemarkCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Description caption for the ThenOrderBy layout. It matches
            /// SortRemarkCodeByDescriptionAscending.
            /// </summary>
            internal void SortRemarkCodeByDescriptionThen(GridColumnBuilder2<RemarkCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Binds only the Code column. Its caption callback is cached in RemarkCodeLabelSetter
            /// the first time this runs.
            /// </summary>
            internal void ConfigureRemarkCodeFilter(GridBinder<RemarkCodeDTO, RemarkCodeGlassDTO> binder)
            {
                binder.AddColumn<string>(code => code.Code, RemarkCodeLabelSetter ?? (RemarkCodeLabelSetter = new Action<GridColumnBuilder2<RemarkCodeGlassDTO, string>>(Instance.SortRemarkCodeByCodeOnly)), null, null, null);
            }

            /// <summary>
            /// Gives the single bound Code column the shared Code caption id, 160893.
            /// </summary>
            internal void SortRemarkCodeByCodeOnly(GridColumnBuilder2<RemarkCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
            #endregion Evaluators for Remark Codes

            #region Evaluators for AdjustmentGroupCodes
            /// <summary>
            /// Hands ConfigureAdjustmentGroupCodeColumns to OrderBy and BindFilterExpressions to
            /// ThenOrderBy, both descending. They are cached in GroupCodeEnabler and
            /// GroupCodeDisabler.
            /// </summary>
            internal void SortAdjustmentGroupCodes(IDtoQuery<AdjustmentGroupCodeDTO, AdjustmentGroupCodeGlassDTO> query)
            {
                query
                    .OrderBy(GroupCodeEnabler ?? (GroupCodeEnabler = new Action<GridColumnConfigurator<AdjustmentGroupCodeGlassDTO>>(Instance.ConfigureAdjustmentGroupCodeColumns)), ColumnSortOrder.Descending)
                    .ThenOrderBy(GroupCodeDisabler ?? (GroupCodeDisabler = new Action<GridColumnConfigurator<AdjustmentGroupCodeGlassDTO>>(Instance.BindFilterExpressions)), ColumnSortOrder.Descending);
            }

            internal void ConfigureAdjustmentGroupCodeColumns(GridColumnConfigurator<AdjustmentGroupCodeGlassDTO> columns)
            {
                // Group codes use Name rather than Description as the second column. Its callback
                // is InitializeDefaults, cached in GroupCodeNameResetter, while the Code column
                // gets SortAdjustmentGroupCodeByCode through GroupCodeNameSetter.
                columns
                    .AddEditableColumn<string>(group => group.Code, GroupCodeNameSetter ?? (GroupCodeNameSetter = new Action<GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string>>(Instance.SortAdjustmentGroupCodeByCode)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(group => group.Name, GroupCodeNameResetter ?? (GroupCodeNameResetter = new Action<GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string>>(Instance.InitializeDefaults)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Gives the group Code column resource id 160893, the same caption id as the remark
            /// Code columns.
            /// </summary>
            internal void SortAdjustmentGroupCodeByCode(GridColumnBuilder2<AdjustmentGroupCodeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
            #endregion Evaluators for AdjustmentGroupCodes
        }
    }
}
