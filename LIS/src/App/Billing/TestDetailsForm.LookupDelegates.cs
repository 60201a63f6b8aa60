/*
 * Supplies the small callbacks that TestDetailsForm's lookup grids, enum pickers and sorted
 * queries are built from. Nearly every method here does one step: it sets a column caption, reads
 * a key or display value, turns an enum value into an EnumItem, or tests a ResultType or TestType.
 * The client and antibiotic-group sort methods chain column-layout builders, and those builders
 * attach the caption callbacks. Each such callback is turned into a delegate on first use and kept
 * in a static field. Every cached delegate is bound to the one shared Instance.
 */
using DevExpress.Data;

using LIS.Express.Forms.MasterFiles.Tests;
using LIS.Express.ViewModels;

using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These static delegate fields start null and are filled by the `field ?? (field =
            /// Instance.Method)` pattern at their point of use, so each one is created once and
            /// then shared by every form instance.
            /// </summary>
            public static System.Action<GridColumnConfigurator<AntibioticGroupDTO>> AntibioticGroupAlternateSort;
            public static System.Action<GridColumnConfigurator<AntibioticGroupDTO>> AntibioticGroupClearAction;
            public static System.Action<GridColumnBuilder2<AntibioticGroupDTO, string>> AntibioticGroupNameSetter;
            public static System.Action<GridColumnConfigurator<ClientGlassDTO>> ClientAlternateSort;
            public static System.Action<GridColumnConfigurator<ClientGlassDTO>> ClientDefaultSort;
            public static System.Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientGlassNameSetter;
            public static System.Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientGlassNoteSetter;
            /// <summary>
            /// The single object that all the cached delegates are bound to, so the instance
            /// methods can be used as delegate targets without creating a new cache object per
            /// call.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// All the caption appliers use the same resource id, so these lookup columns get one
            /// shared caption text.
            /// </summary>
            internal void ApplyCaption(GridColumnBuilder2<MedicationModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Key selector that returns the grid row's Id unchanged; GetTestGridIdForSort returns
            /// the same value.
            /// </summary>
            internal int GetTestGridId(TestGrid grid)
            {
                return grid.Id;
            }

            /// <summary>
            /// Applies two descending orders: the primary one comes from the columns
            /// BuildClientDefaultSort adds, and the secondary one from BuildClientAlternateSort.
            /// Only the first call creates the two delegates; later calls reuse the cached fields.
            /// </summary>
            internal void ApplyClientSort(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                query.OrderBy(ClientDefaultSort ?? (ClientDefaultSort = Instance.BuildClientDefaultSort), ColumnSortOrder.Descending)
                     .ThenOrderBy(ClientAlternateSort ?? (ClientAlternateSort = Instance.BuildClientAlternateSort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds the Code, Name and StatusFormatted string columns. Only the status column gets
            /// a builder callback, ApplyClientStatusCaption. The other optional arguments are null,
            /// the flags are false and Priority2.None is used.
            /// </summary>
            internal void BuildClientDefaultSort(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ClientGlassNameSetter ?? (ClientGlassNameSetter = Instance.ApplyClientStatusCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption and also a default filter taken from a second resource string; this
            /// default filter is the only difference from ApplyClientStatusDisplay.
            /// </summary>
            internal void ApplyClientStatusCaption(GridColumnBuilder2<ClientGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842))
                       .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// Adds the same three columns as BuildClientDefaultSort, but the status column is
            /// configured by ApplyClientStatusDisplay, so it has a caption and no default filter.
            /// </summary>
            internal void BuildClientAlternateSort(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ClientGlassNoteSetter ?? (ClientGlassNoteSetter = Instance.ApplyClientStatusDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyClientStatusDisplay(GridColumnBuilder2<ClientGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal int GetTestGridIdForSort(TestGrid grid)
            {
                return grid.Id;
            }

            /// <summary>
            /// The item's text comes from EnumHelper.ValueToString with its flag set to true, and
            /// the enum value itself is stored as the item's value.
            /// </summary>
            internal EnumItem CreateBodyFluidOption(BodyFluidType value)
            {
                return new EnumItem(EnumHelper.ValueToString<BodyFluidType>(value, true), value);
            }

            internal void ApplyDepartmentCaption(GridColumnBuilder2<DepartmentDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyLocationCaption(GridColumnBuilder2<LocationDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyLoincCodeCaption(GridColumnBuilder2<LOINCCodeDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Returns RatioFormulaDisplay; GetRatioFormulaLabel returns the same property.
            /// </summary>
            internal string GetRatioFormulaDisplay(RatioConfiguration ratio)
            {
                return ratio.RatioFormulaDisplay;
            }

            internal string GetRatioFormulaLabel(RatioConfiguration ratio)
            {
                return ratio.RatioFormulaDisplay;
            }

            internal void ApplyReferenceLabCaption(GridColumnBuilder2<ReferenceLabDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// True only for GSN and GSNCulture; for example, Culture gives false.
            /// </summary>
            internal bool IsResultTypeGroupOne(ResultType resultType)
            {
                return resultType == ResultType.GSN || resultType == ResultType.GSNCulture;
            }

            /// <summary>
            /// True only for Culture and Microbiology.
            /// </summary>
            internal bool IsResultTypeGroupTwo(ResultType resultType)
            {
                return resultType == ResultType.Culture || resultType == ResultType.Microbiology;
            }

            internal bool IsResultTypeGroupThree(ResultType resultType)
            {
                return resultType == ResultType.Pathology;
            }

            /// <summary>
            /// This is the exact complement of IsResultTypeGroupOne: Pathology, Culture and
            /// Microbiology all give true, and GSN gives false. So its true cases overlap both
            /// group two and group three.
            /// </summary>
            internal bool IsOtherResultType(ResultType resultType)
            {
                return resultType != ResultType.GSN && resultType != ResultType.GSNCulture;
            }

            /// <summary>
            /// Uses EnumHelper.ResultTypeValueToString for the text rather than the generic
            /// ValueToString that the other enum option builders use.
            /// </summary>
            internal EnumItem CreateResultTypeOption(ResultType value)
            {
                return new EnumItem(EnumHelper.ResultTypeValueToString(value), value);
            }

            internal EnumItem CreateTestTypeOption(TestType value)
            {
                return new EnumItem(EnumHelper.ValueToString<TestType>(value, true), value);
            }

            internal void ApplyTestCategoryCaption(GridColumnBuilder2<TestCategoryDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyWorksheetCaption(GridColumnBuilder2<WorksheetDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// True when the grid's type is Panel or Profile, and false for every other TestType.
            /// </summary>
            internal bool IsTestGridSpecialType(TestGrid grid)
            {
                return grid.Type == TestType.Panel || grid.Type == TestType.Profile;
            }

            /// <summary>
            /// Projects the price of a CPT-code-to-test link as a decimal.
            /// </summary>
            internal decimal GetCptCodePrice(M2MBillingCptCodeTestDTO cptCodeTest)
            {
                return cptCodeTest.Price;
            }

            internal int GetAntibioticGroupId(AntibioticGroupDTO group)
            {
                return group.Id;
            }

            /// <summary>
            /// Follows the same cached-delegate pattern as ApplyClientSort, but through
            /// IDtoQuery2's SortBy and ThenSortBy, again with both orders descending.
            /// AntibioticGroupClearAction holds BuildAntibioticGroupSort despite its name.
            /// </summary>
            internal void ApplyAntibioticGroupSort(IDtoQuery2<AntibioticGroupDTO> query)
            {
                query.SortBy(AntibioticGroupClearAction ?? (AntibioticGroupClearAction = Instance.BuildAntibioticGroupSort), ColumnSortOrder.Descending)
                     .ThenSortBy(AntibioticGroupAlternateSort ?? (AntibioticGroupAlternateSort = Instance.BuildAntibioticGroupFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds the Code, Name and ActiveDisplay columns. Only ActiveDisplay is configured,
            /// through the delegate cached in AntibioticGroupNameSetter.
            /// </summary>
            internal void BuildAntibioticGroupSort(GridColumnConfigurator<AntibioticGroupDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, AntibioticGroupNameSetter ?? (AntibioticGroupNameSetter = Instance.ApplyAntibioticGroupStatusCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption, with no default filter, unlike ApplyClientStatusCaption.
            /// </summary>
            internal void ApplyAntibioticGroupStatusCaption(GridColumnBuilder2<AntibioticGroupDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
