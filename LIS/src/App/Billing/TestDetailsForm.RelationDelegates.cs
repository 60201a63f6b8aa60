/*
 * Sets up grid columns, sort orders, captions, a validator and key selectors for the form's test,
 * antibiotic group and culture quantity grids. Each static field on DelegateCache caches a
 * delegate bound to a method of the shared Instance. The first use assigns it through the ??
 * pattern, and later calls reuse the same delegate object. Sort methods pass these column setups
 * to IDtoQuery2 sort calls, and the column setups attach further cached caption and validator
 * delegates, so one call can fill several fields.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using LIS.Express.Forms.MasterFiles.Tests;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
    using MIVITIX.Core.Shared.Enums;

    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Delegate caches, each filled on first use by a ?? assignment below and reused after
            /// that; the type arguments must match the builder or configurator the target method
            /// takes.
            /// </summary>
            public static System.Action<GridColumnBuilder2<TestTestViewModel, string>> ActiveDisplayAction;
            public static System.Action<GridColumnBuilder2<TestTestViewModel, string>> ActiveDisplayFilterAction;
            public static System.Action<GridColumnBuilder2<TestTestViewModel, bool>> ActiveRelationAction;
            public static System.Func<TestTestViewModel, bool, bool> ActiveRelationValidator;
            public static System.Action<GridColumnConfigurator<CultureQuantityDTO>> CultureQuantityClearAction;
            public static System.Action<GridColumnConfigurator<CultureQuantityDTO>> CultureQuantityResetAction;
            public static System.Action<GridColumnConfigurator<TestTestViewModel>> OrdinalSortAction;
            public static System.Action<GridColumnConfigurator<TestTestViewModel>> TestFilterAction;
            /// <summary>
            /// Adds the code and name columns of an antibiotic group grid.
            /// </summary>
            /// <param name="columns">The column configurator.</param>
            internal void BuildAntibioticGroupFilter(GridColumnConfigurator<AntibioticGroupDTO> columns)
            {
                // Both columns are editable with every optional argument left null or false and
                // Priority2.None, so they get no caption, validator or priority of their own.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Key selector that maps a test relation to its ChildId.
            /// </summary>
            internal int GetChildId(TestTestDTO test)
            {
                return test.ChildId;
            }

            /// <summary>
            /// Key selector that maps a test relation to its OwnerId.
            /// </summary>
            internal int GetOwnerId(TestTestDTO test)
            {
                return test.OwnerId;
            }

            /// <summary>
            /// Sorts the tests by their columns and then by ordinal number.
            /// </summary>
            /// <param name="query">The query.</param>
            internal void ApplyOrdinalSort(IDtoQuery2<TestTestViewModel> query)
            {
                // The primary sort takes the four-column layout in descending order, the secondary
                // sort takes the five-column layout with ColumnSortOrder.None, and OrdinalNumber
                // is the final key. For example, with columns holding equal values, rows with
                // OrdinalNumber 3 and 1 end up ordered by that number alone.
                query
                    .SortBy(TestFilterAction ?? (TestFilterAction = Instance.ApplyTestFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(OrdinalSortAction ?? (OrdinalSortAction = Instance.ApplyViewModelFilter), ColumnSortOrder.None)
                    .SortByKey(x => x.OrdinalNumber);
            }

            /// <summary>
            /// Adds the code, name, type and active display columns of a test grid.
            /// </summary>
            /// <param name="columns">The column configurator.</param>
            internal void ApplyTestFilter(GridColumnConfigurator<TestTestViewModel> columns)
            {
                // Only the ActiveDisplay column takes a builder delegate, which sets its caption;
                // Code, Name and Type use the defaults.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<TestType>(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, ActiveDisplayAction ?? (ActiveDisplayAction = Instance.AddActiveDisplayFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddActiveDisplayFilter(GridColumnBuilder2<TestTestViewModel, string> column)
            {
                // Sets the caption from resource string 13842, the same text
                // AddActiveDisplayFilterAlt uses.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the code, name, type, active display and active relation columns of a test grid.
            /// </summary>
            /// <param name="columns">The column configurator.</param>
            internal void ApplyViewModelFilter(GridColumnConfigurator<TestTestViewModel> columns)
            {
                // Repeats the four columns of ApplyTestFilter and adds ActiveRelation with
                // Priority2.Critical. ActiveDisplay here goes through its own cache field and
                // method, so changing one caption method leaves the other grid unchanged.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<TestType>(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, ActiveDisplayFilterAction ?? (ActiveDisplayFilterAction = Instance.AddActiveDisplayFilterAlt), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<bool>(x => x.ActiveRelation, ActiveRelationAction ?? (ActiveRelationAction = Instance.AddActiveRelationFilter), null, null, null, null, false, Priority2.Critical, null, null, null, null, false);
            }

            internal void AddActiveDisplayFilterAlt(GridColumnBuilder2<TestTestViewModel, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void AddActiveRelationFilter(GridColumnBuilder2<TestTestViewModel, bool> column)
            {
                // The validator rejects a value with the TestErrorAssociatedTestValidation message
                // when IsActiveOrNotRequired returns false.
                column
                    .WithCaption(ResourceStrings.GetString2(403622))
                    .WithValidator(ActiveRelationValidator ?? (ActiveRelationValidator = Instance.IsActiveOrNotRequired), LIS.Properties.Resources.TestErrorAssociatedTestValidation);
            }

            internal bool IsActiveOrNotRequired(TestTestViewModel test, bool value)
            {
                // A true value passes only for an active test, and false always passes. For
                // example, Active false with value true gives false || false = false, so
                // validation fails; Active false with value false gives true.
                return test.Active || !value;
            }

            internal bool HasParent(TestTestDTO test)
            {
                // True when ParentId holds a value; a null ParentId gives false.
                return test.ParentId.HasValue;
            }

            /// <summary>
            /// Key selector that maps a view model to its Id.
            /// </summary>
            internal int GetId(TestTestViewModel test)
            {
                return test.Id;
            }

            /// <summary>
            /// Returns OwnerId just as GetOwnerId does, through a separate method.
            /// </summary>
            internal int GetOwnerIdForSort(TestTestDTO test)
            {
                return test.OwnerId;
            }

            /// <summary>
            /// Key selector that maps a culture quantity to its Id.
            /// </summary>
            internal int GetCultureQuantityId(CultureQuantityDTO quantity)
            {
                return quantity.Id;
            }

            /// <summary>
            /// Sorts the culture quantities.
            /// </summary>
            /// <param name="query">The query.</param>
            internal void SortCultureQuantities(IDtoQuery2<CultureQuantityDTO> query)
            {
                // Both sort levels use descending order, each built from a cached delegate bound
                // to a column setup method on Instance.
                query
                    .SortBy(CultureQuantityClearAction ?? (CultureQuantityClearAction = Instance.FilterCultureQuantities), ColumnSortOrder.Descending)
                    .ThenSortBy(CultureQuantityResetAction ?? (CultureQuantityResetAction = Instance.SearchCultureQuantities), ColumnSortOrder.Descending);
            }
        }
    }
}
