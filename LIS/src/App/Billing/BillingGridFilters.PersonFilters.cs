/*
 * Defines grid columns for patient records by building property-selector expression trees and
 * pairing each with a callback that sets the column's caption and, for dates, its display format.
 * ApplyPersonFilter and ApplyPersonDetailFilter each add the same five columns to a
 * GridColumnConfigurator in a fixed chained order: code, last name, first name, date of birth and
 * formatted status. ApplyPatientFilter adds a code column and a name column through a GridBinder
 * instead. Every callback is created on first use, stored in a static field of DelegateCache and
 * reused on later calls. The remaining Configure and Reset methods apply one shared caption key to
 * columns of several other DTO types.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;

namespace App.Billing
{
    #pragma warning disable
    internal partial class BillingGridFilters : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Lazily filled delegate caches: each field starts null, is assigned the first time
            /// its filter method runs, and from then on the same delegate instance is passed on
            /// every call. Because the fields are static, that instance is shared by every
            /// DelegateCache object rather than held per object.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterOne;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterTwo;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterThree;
            /// <summary>
            /// Typed on DateTime? rather than string, so it can only be paired with the nullable
            /// date-of-birth selector.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientGlassDateSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterFour;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterFive;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterSix;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterSeven;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientGlassDateSetterTwo;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterEight;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterNine;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassSetterTen;
            public static Action<GridColumnBuilder2<TravelFeeDTO, string>> TravelFeeSetter;
            /// <summary>
            /// Adds the five person columns one at a time, passing each call the configurator
            /// returned by the call before it, so the chain runs code, last name, first name, date
            /// of birth, then status. Every column gets a hand-built expression tree selector and a
            /// cached caption callback; the other arguments are explicit nulls, false,
            /// Priority2.None and null-typed format, mask and string values.
            /// </summary>
            internal void ApplyPersonFilter(GridColumnConfigurator<PatientModel2> configurator)
            {
                // The parameter name is fetched from ResourceStrings by a numeric key; it only
                // labels the lambda's parameter and has no effect on how the selector reads the
                // property.
                ParameterExpression parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                // Expression.Property accepts the getter's MethodInfo directly, and the empty Type
                // array asks GetMethod for the parameterless overload; if no such getter exists,
                // GetMethod returns null and Expression.Property throws when the filter is built.
                GridColumnConfigurator<PatientModel2> withCode = configurator.AddEditableColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_Code", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassSetterOne ?? (PatientGlassSetterOne = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureCode)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                Expression<Func<PatientModel2, string>> lastNameSelector = Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_LastName", new Type[0])), new ParameterExpression[]{parameter});
                Action<GridColumnBuilder2<PatientModel2, string>> lastNameSetter;
                // Expanded form of the null-coalescing assignment used on the other columns: the
                // delegate bound to ConfigureLastName is created only when the cache field is
                // still null.
                if ((lastNameSetter = PatientGlassSetterTwo) == null)
                {
                    lastNameSetter = (PatientGlassSetterTwo = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureLastName));
                }
                GridColumnConfigurator<PatientModel2> withLastName = withCode.AddEditableColumn<string>(lastNameSelector, lastNameSetter, null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PatientModel2> withFirstName = withLastName.AddEditableColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_FirstName", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassSetterThree ?? (PatientGlassSetterThree = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureFirstName)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                // The type argument DateTime? must match the DateOfBirth property type, otherwise
                // Expression.Lambda rejects the body's type and throws.
                GridColumnConfigurator<PatientModel2> withDateOfBirth = withFirstName.AddEditableColumn<DateTime?>(Expression.Lambda<Func<PatientModel2, DateTime?>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_DateOfBirth", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassDateSetter ?? (PatientGlassDateSetter = new Action<GridColumnBuilder2<PatientModel2, DateTime?>>(Instance.ConfigureDateOfBirth)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                // The status getter is looked up on LISDTO, including non-public instance methods,
                // and applied to a PatientModel2 parameter; Expression.Property throws unless
                // PatientModel2 can be assigned to LISDTO. As the last link, its returned
                // configurator is not kept.
                withDateOfBirth.AddEditableColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)), new ParameterExpression[]{parameter}), PatientGlassSetterFour ?? (PatientGlassSetterFour = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureStatus)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
            }
            /// <summary>
            /// Sets only the caption; the same key 160893 is also used by ResetCode and
            /// ConfigurePatientCode, so all three code columns share one label.
            /// </summary>
            internal void ConfigureCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ConfigureLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ConfigureFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }
            internal void ConfigureDateOfBirth(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // WithCaption returns the builder, which lets the display format be applied to the
                // same date column in one chained statement.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ConfigureStatus(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Builds the same five columns with the same selectors and chaining order as
            /// ApplyPersonFilter, but takes its callbacks from the Reset methods and caches them in
            /// separate fields, so the two filters never share a delegate instance.
            /// </summary>
            internal void ApplyPersonDetailFilter(GridColumnConfigurator<PatientModel2> configurator)
            {
                ParameterExpression parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                Expression<Func<PatientModel2, string>> codeSelector = Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_Code", new Type[0])), new ParameterExpression[]{parameter});
                Action<GridColumnBuilder2<PatientModel2, string>> codeSetter;
                // Checks PatientGlassSetterFive, not PatientGlassSetterOne, so this code column
                // has its own cached delegate, bound to ResetCode.
                if ((codeSetter = PatientGlassSetterFive) == null)
                {
                    codeSetter = (PatientGlassSetterFive = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetCode));
                }
                GridColumnConfigurator<PatientModel2> withCode = configurator.AddEditableColumn<string>(codeSelector, codeSetter, null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PatientModel2> withLastName = withCode.AddEditableColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_LastName", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassSetterSix ?? (PatientGlassSetterSix = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetLastName)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PatientModel2> withFirstName = withLastName.AddEditableColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_FirstName", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassSetterSeven ?? (PatientGlassSetterSeven = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetFirstName)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<PatientModel2> withDateOfBirth = withFirstName.AddEditableColumn<DateTime?>(Expression.Lambda<Func<PatientModel2, DateTime?>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_DateOfBirth", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassDateSetterTwo ?? (PatientGlassDateSetterTwo = new Action<GridColumnBuilder2<PatientModel2, DateTime?>>(Instance.ResetDateOfBirth)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(145935));
                // Same LISDTO lookup of the status getter as in ApplyPersonFilter, with the same
                // requirement that PatientModel2 be assignable to LISDTO.
                withDateOfBirth.AddEditableColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null)), new ParameterExpression[]{parameter}), PatientGlassSetterEight ?? (PatientGlassSetterEight = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetStatus)), null, null, null, null, false, Priority2.None, null, (FormatType?)null, (MaskType?)null, (string)null, false);
            }
            /// <summary>
            /// Each Reset method sets the same caption key as its Configure counterpart, so both
            /// filters label their columns alike.
            /// </summary>
            internal void ResetCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ResetLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ResetFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }
            internal void ResetDateOfBirth(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Applies the same caption and display-format keys as ConfigureDateOfBirth.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ResetStatus(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Works through a GridBinder that maps PatientDTO to PatientModel2 and calls AddColumn
            /// rather than AddEditableColumn, adding only two columns: the code, then the name.
            /// AddColumn takes fewer trailing arguments, which are passed as null.
            /// </summary>
            internal void ApplyPatientFilter(GridBinder<PatientDTO, PatientModel2> binder)
            {
                // Takes the parameter name from a different key than the two person filters; the
                // name does not change what the selector reads.
                ParameterExpression parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(6503));
                GridBinder<PatientDTO, PatientModel2> withCode = binder.AddColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_Code", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassSetterNine ?? (PatientGlassSetterNine = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigurePatientCode)), null, null, null);
                parameter = Expression.Parameter(typeof (PatientModel2), ResourceStrings.GetString2(6503));
                // Selects the single Name property rather than separate last and first names, and
                // its caption callback is cached in PatientGlassSetterTen.
                withCode.AddColumn<string>(Expression.Lambda<Func<PatientModel2, string>>(Expression.Property(parameter, typeof (PatientModel2).GetMethod("get_Name", new Type[0])), new ParameterExpression[]{parameter}), PatientGlassSetterTen ?? (PatientGlassSetterTen = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetPatientName)), null, null, null);
            }
            internal void ConfigurePatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ResetPatientName(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Uses a caption key that no other column in this class uses.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }
            /// <summary>
            /// Uses caption key 13842, the same as the status columns, so test value columns carry
            /// the same label as those columns.
            /// </summary>
            internal void ConfigureTestValue(GridColumnBuilder2<TestWithoutRelationsDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            internal void ResetAdditionalFeeValue(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            internal void ConfigureProcedureValue(GridColumnBuilder2<ProcedureDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            internal void ConfigureTravelFeeValue(GridColumnBuilder2<TravelFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// The organism DTO is written with its fully qualified name because its namespace is
            /// not among the using directives.
            /// </summary>
            internal void ConfigureOrganismValue(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms.OrganismDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            internal void ConfigureSensitivityValue(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities.SensitivityDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
