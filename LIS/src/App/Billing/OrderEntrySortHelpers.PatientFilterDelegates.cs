/*
 * Defines patient grid columns, each with its caption, for two editable layouts and one bound
 * layout, and sets a two-level descending sort on unit queries. Every column is built the same
 * way: reflection finds a parameterless getter, Expression.Property wraps it in a one-parameter
 * lambda over PatientModel2, and that lambda goes with a caption delegate into a chaining call
 * whose return value takes the next column. The caption delegates are made on first use and kept
 * in static fields, so later calls pass the same delegate objects. BuildPatientFilter and
 * BuildPatientListFilter add the same five columns in the same order with the same captions, each
 * through its own fields and methods.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class SortDelegates
        {
            /// <summary>
            /// Lazily filled delegate cache: each field serves exactly one call site below, and
            /// null means that call site has not run yet, so the first run creates the delegate and
            /// every later run reuses it.
            /// </summary>
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache1;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache2;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache3;
            /// <summary>
            /// Date-typed counterpart of the text caches, used for the DateOfBirth column of
            /// BuildPatientFilter; its twin for the list filter is PatientRowDateCache2.
            /// </summary>
            private static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientRowDateCache1;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache4;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache5;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache6;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache7;
            private static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientRowDateCache2;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache8;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache9;
            private static Action<GridColumnBuilder2<PatientModel2, string>> PatientRowTextCache10;
            /// <summary>
            /// Both unit caches wrap the same method, ApplyUnitCodeNameSort, but each is filled
            /// separately the first time SortUnitsByCode runs.
            /// </summary>
            private static Action<GridColumnConfigurator<UnitDTO>> UnitDtoActionCache1;
            private static Action<GridColumnConfigurator<UnitDTO>> UnitDtoActionCache2;
            /// <summary>
            /// Adds Code, LastName, FirstName, DateOfBirth and StatusFormatted columns in that
            /// order; each AddEditableColumn returns the configurator the next column is added to,
            /// and the return of the last call is discarded.
            /// </summary>
            internal void BuildPatientFilter(
                GridColumnConfigurator<PatientModel2> configurator)
            {
                GridColumnConfigurator<PatientModel2> columns = configurator;
                // The parameter name, taken from a resource string, only labels the lambda
                // parameter and does not change what the lambda reads; a fresh parameter is
                // created before each column.
                ParameterExpression x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                // GetMethod with an empty Type array matches only a public parameterless get_Code;
                // if none exists it returns null and Expression.Property throws, so renaming the
                // property breaks this at run time, not at compile time.
                Expression<Func<PatientModel2, string>>
                    codeSelector =
                        Expression.Lambda<Func<PatientModel2, string>>(
                            Expression.Property(x, typeof(PatientModel2).GetMethod(
                                "get_Code", new Type[]
                                {
                                })), x);
                // First call stores the new delegate in PatientRowTextCache1; later calls take the
                // stored one, so the configurator receives the same delegate instance each time.
                Action<GridColumnBuilder2<PatientModel2, string>>
                    codeAction = PatientRowTextCache1 ?? (PatientRowTextCache1 =
                        new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeCriteria));
                // The nulls, false values and Priority2.None fill the remaining optional slots of
                // AddEditableColumn; the other columns in this method pass the same values.
                GridColumnConfigurator<PatientModel2> withCode = columns.AddEditableColumn(
                    codeSelector, codeAction,
                    null,
                    null,
                    null, null, false,
                    Priority2.None, null,
                    null, null, null, false);
                // A new ParameterExpression is bound to the LastName lambda, so each column's
                // lambda has its own parameter.
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PatientModel2> payload =
                    withCode.AddEditableColumn(
                        Expression.Lambda<Func<PatientModel2, string>>(
                            Expression.Property(x,
                                typeof(PatientModel2).GetMethod(
                                    "get_LastName", new Type[]
                                    {
                                    })), x),
                        PatientRowTextCache2 ?? (PatientRowTextCache2 =
                            new Action<
                                GridColumnBuilder2<PatientModel2, string>>(
                                Instance.ApplyLastNameCriteria)), null,
                        null, null, null, false,
                        Priority2.None, null,
                        null, null, null, false);
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                payload =
                    payload.AddEditableColumn(
                        Expression.Lambda<Func<PatientModel2, string>>(
                            Expression.Property(x,
                                typeof(PatientModel2).GetMethod(
                                    "get_FirstName", new Type[]
                                    {
                                    })), x),
                        PatientRowTextCache3 ?? (PatientRowTextCache3 =
                            new Action<
                                GridColumnBuilder2<PatientModel2, string>>(
                                Instance.ApplyFirstNameCriteria)), null,
                        null, null, null, false,
                        Priority2.None, null,
                        null, null, null, false);
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                // DateOfBirth is typed DateTime?, so this lambda, its caption delegate and its
                // cache field all use the nullable date form of the builder.
                payload =
                    payload.AddEditableColumn(
                        Expression.Lambda<Func<PatientModel2, DateTime?>>(
                            Expression.Property(x,
                                typeof(PatientModel2).GetMethod(
                                    "get_DateOfBirth", new Type[]
                                    {
                                    })), x),
                        PatientRowDateCache1 ?? (PatientRowDateCache1 =
                            new Action<
                                GridColumnBuilder2<PatientModel2, DateTime?>>(
                                Instance.ApplyDateOfBirthCriteria)), null,
                        null, null, null, false,
                        Priority2.None, null,
                        null, null, null, false);
                // Parameter for the status lambda, which reads a getter declared on LISDTO instead
                // of PatientModel2.
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                // The getter is looked up on LISDTO with public and non-public instance flags;
                // Expression.Property accepts it on a PatientModel2 parameter only if
                // PatientModel2 is assignable to LISDTO, otherwise it throws ArgumentException.
                payload.AddEditableColumn(
                    Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(x,
                        typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod(
                            "get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public |
                                                   BindingFlags.NonPublic,
                            null, new Type[]
                            {
                            }, null)), x), PatientRowTextCache4 ?? (PatientRowTextCache4 =
                        new Action<
                            GridColumnBuilder2<PatientModel2, string>>(
                            Instance.ApplyStatusCriteria)), null, null, null,
                    null, false, Priority2.None,
                    null, null, null, null, false);
            }

            /// <summary>
            /// Runs when the configurator applies the Code column's delegate; it only sets the
            /// caption, from the same resource key used by ApplyCodeFilterOperator and
            /// ApplyPatientCodeOperator.
            /// </summary>
            internal void ApplyCodeCriteria(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameCriteria(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameCriteria(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Chains two builder calls: caption first, then a display format string from resources
            /// for the nullable date values.
            /// </summary>
            internal void ApplyDateOfBirthCriteria(
                GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(
                        ResourceStrings.GetString2(106938)).
                    WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Captions the StatusFormatted column; the list-filter twin ApplyStatusFilterOperator
            /// uses the same resource key.
            /// </summary>
            internal void ApplyStatusCriteria(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same five-column layout as BuildPatientFilter through its own cache
            /// fields (PatientRowTextCache5 to 8 and PatientRowDateCache2) and caption methods, so
            /// either layout's captions can be changed without touching the other.
            /// </summary>
            internal void BuildPatientListFilter(
                GridColumnConfigurator<PatientModel2> configurator)
            {
                GridColumnConfigurator<PatientModel2> columns = configurator;
                ParameterExpression
                    x = Expression.Parameter(typeof(PatientModel2),
                        ResourceStrings.GetString2(145935));
                Expression<Func<PatientModel2, string>>
                    codeSelector =
                        Expression.Lambda<Func<PatientModel2, string>>(
                            Expression.Property(x,
                                typeof(PatientModel2).GetMethod("get_Code",
                                    new Type[]
                                    {
                                    })), x);
                // Cached in PatientRowTextCache5, separate from the BuildPatientFilter cache even
                // though the target method sets the same caption.
                Action<GridColumnBuilder2<PatientModel2, string>>
                    codeAction = PatientRowTextCache5 ?? (PatientRowTextCache5 =
                        new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeFilterOperator));
                GridColumnConfigurator<PatientModel2> withCode = columns.AddEditableColumn(
                    codeSelector, codeAction,
                    null,
                    null,
                    null, null, false,
                    Priority2.None, null,
                    null, null, null, false);
                x = Expression.Parameter(typeof(PatientModel2)
                    , ResourceStrings.GetString2(145935));
                // LastName column, chained onto the configurator returned by the Code column.
                GridColumnConfigurator<PatientModel2> payload =
                    withCode.AddEditableColumn(
                        Expression.Lambda<
                                Func<PatientModel2, string>>(
                                Expression.Property(x,
                                    typeof(PatientModel2).GetMethod(
                                        "get_LastName",
                                        new Type[]
                                        {
                                        })), x),
                        PatientRowTextCache6 ?? (PatientRowTextCache6 = new Action<
                            GridColumnBuilder2<PatientModel2, string>>(
                            Instance.ApplyLastNameFilterOperator)), null, null,
                        null, null, false,
                        Priority2.None, null,
                        null, null, null, false);
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                // FirstName column; the result is reassigned to payload so the next column chains
                // onto it.
                payload =
                    payload.AddEditableColumn(
                        Expression.Lambda<Func<PatientModel2,
                                string>>(
                                Expression.Property(x,
                                    typeof(PatientModel2).GetMethod(
                                        "get_FirstName",
                                        new Type[]
                                        {
                                        })), x),
                        PatientRowTextCache7 ?? (PatientRowTextCache7 = new Action<
                            GridColumnBuilder2<PatientModel2, string>>(
                            Instance.ApplyFirstNameFilterOperator)), null, null,
                        null, null, false,
                        Priority2.None, null,
                        null, null, null, false);
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                // Date column stored in PatientRowDateCache2 and configured by
                // ApplyDateOfBirthFilterOperator, which uses the same caption and format keys as
                // ApplyDateOfBirthCriteria.
                payload =
                    payload.AddEditableColumn(
                        Expression.Lambda<
                            Func<PatientModel2, DateTime?>>(
                            Expression.Property(x,
                                typeof(PatientModel2).GetMethod(
                                    "get_DateOfBirth",
                                    new Type[]
                                    {
                                    })), x), PatientRowDateCache2 ?? (PatientRowDateCache2 = new Action<
                                GridColumnBuilder2<PatientModel2, DateTime?>>(
                                Instance.ApplyDateOfBirthFilterOperator)), null, null,
                        null, null, false,
                        Priority2.None, null,
                        null, null, null, false);
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(145935));
                // Status column, read through the LISDTO getter as in BuildPatientFilter, with the
                // same assignability requirement; the return value is discarded.
                payload.AddEditableColumn(
                    Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(x,
                        typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod(
                            "get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public |
                                                   BindingFlags.NonPublic,
                            null, new Type[]
                            {
                            }, null)), x), PatientRowTextCache8 ?? (PatientRowTextCache8 =
                        new Action<
                            GridColumnBuilder2<PatientModel2, string>>(
                            Instance.ApplyStatusFilterOperator)), null,
                    null, null, null, false,
                    Priority2.None, null,
                    null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the list filter's Code column.
            /// </summary>
            internal void ApplyCodeFilterOperator(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameFilterOperator(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameFilterOperator(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Caption and display format for the list filter's date column, in the same order as
            /// in ApplyDateOfBirthCriteria.
            /// </summary>
            internal void ApplyDateOfBirthFilterOperator(
                GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(
                        ResourceStrings.GetString2(106938)).
                    WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyStatusFilterOperator(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds two columns to a binder that pairs PatientDTO with PatientModel2 rows: Code,
            /// then Name. Unlike the filter layouts it uses AddColumn with three trailing nulls and
            /// a different resource key for the parameter name.
            /// </summary>
            internal void BuildPatientOrdering(
                GridBinder<PatientDTO, PatientModel2> binder)
            {
                GridBinder<PatientDTO, PatientModel2> c = binder;
                // Its parameter name comes from a different resource key than the filter builders
                // use; as with those, the name only labels the lambda parameter.
                ParameterExpression
                    x = Expression.Parameter(typeof(PatientModel2),
                        ResourceStrings.GetString2(6503));
                Expression<Func<PatientModel2, string>> y =
                    Expression.Lambda<Func<PatientModel2, string>>(
                        Expression.Property(x,
                            typeof(PatientModel2).GetMethod("get_Code",
                                new Type[]
                                {
                                })), x);
                // Cached in PatientRowTextCache9; it shares the Code caption key with the two
                // filter layouts.
                Action<GridColumnBuilder2<PatientModel2, string>> codeAction = PatientRowTextCache9 ??
                    (PatientRowTextCache9 =
                        new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyPatientCodeOperator));
                // AddColumn returns the binder, and the Name column is added to that returned
                // binder.
                GridBinder<PatientDTO, PatientModel2> cd = c.AddColumn(y, codeAction, null, null, null);
                x = Expression.Parameter(typeof(PatientModel2),
                    ResourceStrings.GetString2(6503));
                // Name is a single getter on PatientModel2, separate from the LastName and
                // FirstName columns in the filter layouts; the final binder is discarded.
                cd.AddColumn(
                    Expression.Lambda<Func<PatientModel2, string>>(
                        Expression.Property(x,
                            typeof(PatientModel2).GetMethod("get_Name",
                                new Type[]
                                {
                                })), x), PatientRowTextCache10 ?? (PatientRowTextCache10 =
                        new Action<
                            GridColumnBuilder2<PatientModel2, string>>(
                            Instance.ApplyPatientNameOperator)), null, null, null);
            }

            internal void ApplyPatientCodeOperator(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// The only caption key not shared with the filter layouts.
            /// </summary>
            internal void ApplyPatientNameOperator(
                GridColumnBuilder2<PatientModel2, string>
                    column)
            {
                column.WithCaption(
                    ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Sorts a UnitDTO query first by the column that ApplyUnitCodeNameSort configures,
            /// then adds a second descending level configured by the same method, through a
            /// separate cache field.
            /// </summary>
            internal void SortUnitsByCode(
                IDtoQuery2<UnitDTO> query)
            {
                IDtoQuery2<UnitDTO> c = query;
                Action<GridColumnConfigurator<UnitDTO>> codeSort = UnitDtoActionCache1 ??
                    (UnitDtoActionCache1 =
                        new Action<GridColumnConfigurator<UnitDTO>>(Instance.ApplyUnitCodeNameSort));
                // SortBy sets the primary order and ThenSortBy adds a secondary one on the
                // returned query; both use ColumnSortOrder.Descending.
                c.SortBy(codeSort,
                    DevExpress.Data.ColumnSortOrder.Descending).ThenSortBy(
                    UnitDtoActionCache2 ?? (UnitDtoActionCache2 =
                        new Action<GridColumnConfigurator<UnitDTO>>(Instance.ApplyUnitCodeNameSort)),
                    DevExpress.Data.ColumnSortOrder.Descending);
            }
        }
    }
}
