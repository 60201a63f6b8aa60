/*
 * Builds column lists for physician, salesman and destination grid rows, and applies them as
 * descending sort keys to salesman and destination queries. A nested singleton holds static
 * delegate fields, and each one is filled the first time a method needs it with a delegate bound
 * to that singleton, so later calls pass the same delegate object to the grid and query builders.
 * The column methods build each accessor as an expression tree from a reflected getter. They chain
 * AddEditableColumn calls through Code, LastName, FirstName and StatusFormatted. Only the last
 * column receives a callback, and that callback sets its caption from a resource string.
 */
namespace App.Billing {
    using System;
    using System.Reflection;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using LIS.Express.ViewModels.Physicians;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
    using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
    internal partial class CaseEditForm : GridForm {
        private sealed partial class SortDelegateCache {
            /// <summary>
            /// Each field starts null. The methods below fill the ones they use on their first call
            /// and read them back after that, so each field ends up holding one delegate that every
            /// later call reuses.
            /// </summary>
            public static Action<GridColumnConfigurator<DestinationGlassDTO>> DestinationSortCache;
            public static Action<GridColumnConfigurator<SalesmanModel>> RowSortHandlerAlt;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.QC.QCControls.QCControlDTO, string>> CachedControlCodeDisplay;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.QC.QCControls.QCControlDTO, string>> CachedControlNameDisplay;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.QC.QCLots.QCLotDTO, string>> CachedLotCodeDisplay;
            public static Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.QC.QCLots.QCLotDTO>> CachedLotCodeSort;
            public static Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.QC.QCLots.QCLotDTO>> CachedLotDescendingSort;
            public static Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.QC.QCLots.QCLotDTO, string>> CachedLotNumberDisplay;
            public static Func<global::MIVITIX.Core.Shared.Enums.CasePriority, EnumItem> CasePriorityItemFactory;
            public static Func<global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.Common.Cases.Case>, global::System.Linq.IQueryable<global::MIVITIX.Core.Domain.Data.Entities.Common.Cases.Case>> CaseQueryPassthrough;
            public static Func<global::MIVITIX.Core.Shared.Enums.CaseStatus, EnumItem> CaseStatusItemFactory;
            public static Action<GridColumnConfigurator<DestinationGlassDTO>> DestinationThenSortCache;
            public static Converter<object, string> ObjectToStringConverter;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> OnLisStatusFilter;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> OnLisStatusSort;
            public static Action<GridColumnConfigurator<TestSummary>> OnOrderCodeFilter;
            public static Action<GridColumnConfigurator<TestSummary>> OnOrderCodeSort;
            public static Action<GridColumnBuilder2<TestSummary, string>> OnOrderStatusFilter;
            public static Action<GridColumnBuilder2<TestSummary, string>> OnOrderStatusSort;
            public static Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.QC.QCControls.QCControlDTO>> OnQcControlSort;
            public static Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.QC.QCControls.QCControlDTO>> OnQcControlThenSort;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianNameSortKeyCache;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianStatusSortKeyCache;
            public static Action<GridColumnConfigurator<SalesmanModel>> RowSortHandler;
            public static Action<GridColumnBuilder2<SalesmanModel, string>> RowTextColumnConfigurer;
            public static Action<GridColumnBuilder2<SalesmanModel, string>> RowTextColumnConfigurerAlt;
            /// <summary>
            /// Every delegate created in this file is bound to this single instance, so the cached
            /// delegates all call methods on the same object.
            /// </summary>
            public static readonly SortDelegateCache Instance = new SortDelegateCache();

            /// <summary>
            /// Adds four string columns to the physician configuration in this order: Code,
            /// LastName, FirstName, then StatusFormatted. Each AddEditableColumn call returns the
            /// configurator that the next call uses, so the column order follows the order of these
            /// statements. The first three columns pass null for the setup callback and the
            /// remaining options. Only the status column gets a callback.
            /// </summary>
            internal void OrderPhysiciansByName(GridColumnConfigurator<PhysicianGlassDTO> columns) {
                // The lambda C => C.Code is built by hand from a parameter and the reflected
                // getter. GetMethod with just a name finds only public members, and a getter it
                // cannot find comes back null, which Expression.Property rejects with an exception
                // when the column is built.
                var parameter = System.Linq.Expressions.Expression.Parameter(typeof(PhysicianGlassDTO), "C");
                var withCode = columns.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(PhysicianGlassDTO).GetMethod("get_Code")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                // A fresh parameter named C is made for each lambda, so each column expression has
                // its own parameter node and no two expressions share one.
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(PhysicianGlassDTO), "C");

                var withLastName = withCode.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(PhysicianGlassDTO).GetMethod("get_LastName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(PhysicianGlassDTO), "C");

                var withFirstName = withLastName.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(PhysicianGlassDTO).GetMethod("get_FirstName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(PhysicianGlassDTO), "C");

                // StatusFormatted is looked up on LISDTO, including non-public getters, and the
                // new Type[0] argument picks the parameterless one. Expression.Property accepts
                // that getter with a PhysicianGlassDTO parameter only when PhysicianGlassDTO is
                // assignable to LISDTO, and throws otherwise.
                System.Linq.Expressions.Expression<Func<PhysicianGlassDTO, string>> statusColumn = System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                            System.Linq.Expressions.Expression.Property(
                                parameter,
                                typeof(LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)),
                            parameter);

                // On the first call PhysicianNameSortKeyCache is null, so a delegate for
                // ApplyPhysicianNameSortKey is created, stored and passed. On the second call the
                // field is already set, and the same delegate object is passed again.
                var withStatus = withFirstName.AddEditableColumn<string>(
                            statusColumn,
                            PhysicianNameSortKeyCache ?? (PhysicianNameSortKeyCache = new Action<GridColumnBuilder2<PhysicianGlassDTO, string>>(Instance.ApplyPhysicianNameSortKey)),
                            null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }
            /// <summary>
            /// Callback for the status column. It sets the column caption to the resource string
            /// with id 13842 through the builder's WithCaption.
            /// </summary>
            internal void ApplyPhysicianNameSortKey(GridColumnBuilder2<PhysicianGlassDTO, string> column) {
                GridColumnBuilder2<PhysicianGlassDTO, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Builds the same four columns, in the same order and with the same options, as
            /// OrderPhysiciansByName. It differs only in its callback, which it caches in
            /// PhysicianStatusSortKeyCache and binds to ApplyPhysicianStatusSortKey, so the two
            /// methods keep separate cached delegates.
            /// </summary>
            internal void ChainPhysicianSortKeys(GridColumnConfigurator<PhysicianGlassDTO> columns) {
                var parameter = System.Linq.Expressions.Expression.Parameter(typeof(PhysicianGlassDTO), "C");
                var withCode = columns.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(PhysicianGlassDTO).GetMethod("get_Code")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(PhysicianGlassDTO), "C");

                var withLastName = withCode.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(PhysicianGlassDTO).GetMethod("get_LastName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(PhysicianGlassDTO), "C");

                var withFirstName = withLastName.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(PhysicianGlassDTO).GetMethod("get_FirstName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(PhysicianGlassDTO), "C");

                System.Linq.Expressions.Expression<Func<PhysicianGlassDTO, string>> statusColumn = System.Linq.Expressions.Expression.Lambda<Func<PhysicianGlassDTO, string>>(
                            System.Linq.Expressions.Expression.Property(
                                parameter,
                                typeof(LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)),
                            parameter);

                var withStatus = withFirstName.AddEditableColumn<string>(
                            statusColumn,
                            PhysicianStatusSortKeyCache ?? (PhysicianStatusSortKeyCache = new Action<GridColumnBuilder2<PhysicianGlassDTO, string>>(Instance.ApplyPhysicianStatusSortKey)),
                            null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }
            /// <summary>
            /// Sets the same caption as ApplyPhysicianNameSortKey, since both read resource id
            /// 13842. Changing one of them does not change the other.
            /// </summary>
            internal void ApplyPhysicianStatusSortKey(GridColumnBuilder2<PhysicianGlassDTO, string> column) {
                GridColumnBuilder2<PhysicianGlassDTO, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Orders a salesman query in two steps, both descending. OrderBy takes the columns
            /// from OrderSalesmenByName, and ThenOrderBy, called on the value OrderBy returned,
            /// takes those from ChainSalesmanSortKeys. Swapping the two delegates would swap which
            /// column set becomes the primary key.
            /// </summary>
            internal void SortSalesmenByName(IDtoQuery<SalesmanDTO, SalesmanModel> query) {
                // The ?? form of the cache: RowSortHandler is assigned a delegate for
                // OrderSalesmenByName only when it is still null, and the assignment's value is
                // what OrderBy receives.
                IDtoQuery<SalesmanDTO, SalesmanModel> ordered = query.OrderBy(
                            RowSortHandler ?? (RowSortHandler = new Action<GridColumnConfigurator<SalesmanModel>>(Instance.OrderSalesmenByName)),
                            ColumnSortOrder.Descending);
                // Same caching written as an explicit null check. On the first call
                // RowSortHandlerAlt is null, so a delegate for ChainSalesmanSortKeys is created,
                // stored and used. On a second call the stored delegate is used as it is.
                Action<GridColumnConfigurator<SalesmanModel>> thenSort = RowSortHandlerAlt;
                if (thenSort == null) {
                    thenSort =
                        RowSortHandlerAlt = new Action<GridColumnConfigurator<SalesmanModel>>(Instance.ChainSalesmanSortKeys);
                }

                // The secondary key is applied to the already ordered query, not to the original
                // query, so this call has to stay after OrderBy.
                var result = ordered.ThenOrderBy(
                            thenSort,
                            ColumnSortOrder.Descending);
            }
            /// <summary>
            /// Adds Code, LastName, FirstName and StatusFormatted columns to a SalesmanModel
            /// configuration, each chained on the configurator returned by the call before it. Only
            /// the last column gets a setup callback, cached in RowTextColumnConfigurer.
            /// </summary>
            internal void OrderSalesmenByName(GridColumnConfigurator<SalesmanModel> columns) {
                var parameter = System.Linq.Expressions.Expression.Parameter(typeof(SalesmanModel), "C");
                var withCode = columns.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(SalesmanModel).GetMethod("get_Code")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(SalesmanModel), "C");

                var withLastName = withCode.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(SalesmanModel).GetMethod("get_LastName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(SalesmanModel), "C");

                var withFirstName = withLastName.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(SalesmanModel).GetMethod("get_FirstName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(SalesmanModel), "C");

                // StatusFormatted comes from LISDTO while the lambda parameter is SalesmanModel.
                // Building this property access therefore requires SalesmanModel to be assignable
                // to LISDTO, or Expression.Property throws.
                System.Linq.Expressions.Expression<Func<SalesmanModel, string>> statusColumn = System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                            System.Linq.Expressions.Expression.Property(
                                parameter,
                                typeof(LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)),
                            parameter);

                // The delegate for ApplySalesmanNameSortKey is created once and kept in
                // RowTextColumnConfigurer. Each later call to this method hands the grid that same
                // delegate.
                var withStatus = withFirstName.AddEditableColumn<string>(
                            statusColumn,
                            RowTextColumnConfigurer ?? (RowTextColumnConfigurer = new Action<GridColumnBuilder2<SalesmanModel, string>>(Instance.ApplySalesmanNameSortKey)),
                            null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }
            /// <summary>
            /// Sets the salesman status column caption from resource id 13842, the same id the
            /// physician callbacks use.
            /// </summary>
            internal void ApplySalesmanNameSortKey(GridColumnBuilder2<SalesmanModel, string> column) {
                GridColumnBuilder2<SalesmanModel, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Repeats the column chain of OrderSalesmenByName with identical options. Its
            /// status-column callback is cached separately in RowTextColumnConfigurerAlt and bound
            /// to ApplySalesmanStatusSortKey, so this is the column set that SortSalesmenByName
            /// uses as its second key.
            /// </summary>
            internal void ChainSalesmanSortKeys(GridColumnConfigurator<SalesmanModel> columns) {
                var parameter = System.Linq.Expressions.Expression.Parameter(typeof(SalesmanModel), "C");
                var withCode = columns.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(SalesmanModel).GetMethod("get_Code")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(SalesmanModel), "C");

                var withLastName = withCode.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(SalesmanModel).GetMethod("get_LastName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(SalesmanModel), "C");

                var withFirstName = withLastName.AddEditableColumn<string>(
                            System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                                System.Linq.Expressions.Expression.Property(
                                    parameter,
                                    typeof(SalesmanModel).GetMethod("get_FirstName")),
                                parameter),
                            null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameter = System.Linq.Expressions.Expression.
                            Parameter(typeof(SalesmanModel), "C");

                System.Linq.Expressions.Expression<Func<SalesmanModel, string>> statusColumn = System.Linq.Expressions.Expression.Lambda<Func<SalesmanModel, string>>(
                            System.Linq.Expressions.Expression.Property(
                                parameter,
                                typeof(LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)),
                            parameter);

                // On the first call RowTextColumnConfigurerAlt is null, so a delegate for
                // ApplySalesmanStatusSortKey is stored and passed. Later calls pass the stored
                // delegate.
                var withStatus = withFirstName.AddEditableColumn<string>(
                            statusColumn,
                            RowTextColumnConfigurerAlt ?? (RowTextColumnConfigurerAlt = new Action<GridColumnBuilder2<SalesmanModel, string>>(Instance.ApplySalesmanStatusSortKey)),
                            null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }
            /// <summary>
            /// Sets the caption through WithCaption with resource id 13842, exactly as
            /// ApplySalesmanNameSortKey does.
            /// </summary>
            internal void ApplySalesmanStatusSortKey(GridColumnBuilder2<SalesmanModel, string> column) {
                GridColumnBuilder2<SalesmanModel, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Orders a destination query descending by the columns AddLisFilters configures, then
            /// descending by those AddLisSortChain configures. Both delegates are cached in static
            /// fields, as in the salesman sort.
            /// </summary>
            internal void SortDestinations(IDtoQuery<DestinationDTO, DestinationGlassDTO> query) {
                IDtoQuery<DestinationDTO, DestinationGlassDTO> destinations = query;
                // The first-sort delegate is taken from DestinationSortCache. If that field is
                // still null, a delegate for AddLisFilters is created and stored there before
                // OrderBy runs.
                Action<GridColumnConfigurator<DestinationGlassDTO>> firstSort = DestinationSortCache;
                if (firstSort == null) {
                    firstSort =
                        DestinationSortCache = new Action<GridColumnConfigurator<DestinationGlassDTO>>(Instance.AddLisFilters);
                }

                // The primary ordering is descending and is applied before the secondary key,
                // which is chained on its result.
                var ordered = destinations.OrderBy(
                            firstSort,
                            ColumnSortOrder.Descending);
                // The secondary key uses DestinationThenSortCache, filled through ?? with a
                // delegate for AddLisSortChain on the first call. It is also descending, so both
                // levels sort in the same direction.
                var result = ordered.ThenOrderBy(
                            DestinationThenSortCache ?? (DestinationThenSortCache = new Action<GridColumnConfigurator<DestinationGlassDTO>>(Instance.AddLisSortChain)),
                            ColumnSortOrder.Descending);
            }
        }
    }
}
