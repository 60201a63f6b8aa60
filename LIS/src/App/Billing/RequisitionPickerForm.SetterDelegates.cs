/*
 * Builds the columns of a requisition picker grid by chaining fifteen AddTextColumn calls, one per
 * RequisitionPickerDTO property, from Id through CollectedByFullName. Each column is described by
 * a hand-built expression tree that reads one property through its getter, found by reflection.
 * Each call also gets a configuration callback, and the nine string columns get a
 * Func<RequisitionPickerDTO, string> as well. The callbacks and Funcs are created on first use and
 * kept in static fields of the nested DelegateCache, all bound to its one static Instance, so once
 * a field is set every later call passes the same delegate object. Each AddTextColumn call returns
 * the builder that the next call is made on, and the last returned builder is dropped.
 */
using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;


namespace App.Billing
{
    internal partial class RequisitionPickerForm : ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Callback passed with the CollectionTime column. It is null until ConfigureColumns
            /// first reaches that column, which binds it to Instance.ConfigureDateColumn; after
            /// that it is reused as is.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, System.DateTime>> PickerDateSetter;
            /// <summary>
            /// Callback passed with the Id column, bound to Instance.ConfigureSortedIdColumn on
            /// first use. The ordinal suffixes on these fields follow the order in which
            /// ConfigureColumns first uses each field of that type, not the order of declaration.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>> PickerIntSetterFirst;
            /// <summary>
            /// Callback passed with the PatientId column, bound to Instance.ConfigureIdColumn on
            /// first use.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>> PickerIntSetterSecond;
            /// <summary>
            /// Callback passed with the ClientId column, bound to Instance.ConfigureIntegerColumn
            /// on first use.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>> PickerIntSetterThird;
            /// <summary>
            /// Callback passed with the PatientDob column. Its builder type carries
            /// Nullable&lt;DateTime&gt;, matching that property's type, so it cannot be swapped
            /// with PickerDateSetter.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, System.Nullable<System.DateTime>>> PickerNullableDateSetter;
            /// <summary>
            /// Callback passed with the Status column, typed on the RequisitionStatus enum. It is
            /// bound to Instance.ConfigureStatusColumn on first use.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, MIVITIX.Core.Shared.Enums.RequisitionStatus>> PickerStatusSetter;
            /// <summary>
            /// Func passed in the trailing getter slot of the TagDisplay column, bound to
            /// Instance.SelectTagDisplay on first use.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterEighth;
            /// <summary>
            /// Func passed in the getter slot of the Unit column, bound to Instance.SelectUnit.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterFifth;
            /// <summary>
            /// Func passed in the getter slot of the Code column, which is the first string column
            /// added. It is bound to Instance.SelectCode.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterFirst;
            /// <summary>
            /// Func passed in the getter slot of the ClientName column, bound to
            /// Instance.SelectClientName.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterFourth;
            /// <summary>
            /// Func passed in the getter slot of the CollectedByFullName column, the last column
            /// added. It is bound to Instance.SelectCollectedByFullName.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterNinth;
            /// <summary>
            /// Func passed in the getter slot of the PatientLastName column, bound to
            /// Instance.SelectPatientLastName.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterSecond;
            /// <summary>
            /// Func passed in the getter slot of the TestsDisplay column, bound to
            /// Instance.SelectTestsDisplay.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterSeventh;
            /// <summary>
            /// Func passed in the getter slot of the Room column, bound to Instance.SelectRoom.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterSixth;
            /// <summary>
            /// Func passed in the getter slot of the PatientFirstName column, bound to
            /// Instance.SelectPatientFirstName.
            /// </summary>
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string> PickerStringGetterThird;
            /// <summary>
            /// Callback passed with the TagDisplay column, bound to Instance.ConfigureTagColumn on
            /// first use.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterEighth;
            /// <summary>
            /// Callback passed with the Unit column, bound to Instance.ConfigureUnitColumn.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterFifth;
            /// <summary>
            /// Callback passed with the Code column, bound to Instance.ConfigureCodeColumn. It is
            /// "First" because Code is the first string column in the chain.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterFirst;
            /// <summary>
            /// Callback passed with the ClientName column, bound to
            /// Instance.ConfigureClientNameColumn.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterFourth;
            /// <summary>
            /// Callback passed with the CollectedByFullName column, bound to
            /// Instance.ConfigureCollectedByColumn.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterNinth;
            /// <summary>
            /// Callback passed with the PatientLastName column. It is bound to
            /// Instance.ConfigureDescriptionColumn, so a change to that method's behavior shows up
            /// on this column.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterSecond;
            /// <summary>
            /// Callback passed with the TestsDisplay column, bound to
            /// Instance.ConfigureTestsColumn.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterSeventh;
            /// <summary>
            /// Callback passed with the Room column, bound to Instance.ConfigureRoomColumn.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterSixth;
            /// <summary>
            /// Callback passed with the PatientFirstName column. It is bound to
            /// Instance.ConfigurePatientLastNameColumn, so editing that method affects the
            /// first-name column, not the last-name one.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>> PickerStringSetterThird;
            /// <summary>
            /// Shared target of every cached delegate. As a static readonly field set when the type
            /// initializes, it already exists when the "??" fallbacks in ConfigureColumns read it,
            /// so each created delegate binds to a non-null object.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Adds all fifteen columns to the given builder in one fixed chain and returns
            /// nothing. The order of the calls below is the order in which AddTextColumn receives
            /// the columns.
            /// </summary>
            internal void ConfigureColumns(GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> builder)
    {
        // The incoming builder serves only as the receiver of the first AddTextColumn call; every
        // later call goes to the builder returned by the call before it.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> columns = builder;
        // Lambda parameter typed as the row DTO. Its name, read from ResourceStrings, only labels
        // the expression; Expression.Lambda ties the body to the parameter by object identity, so
        // the name does not change which row is read.
        System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Builds the equivalent of r => r.Id from the get_Id accessor. Unlike the other columns,
        // the getter is looked up on LISDTO with the public-only GetMethod(string, Type[])
        // overload. That lookup requires RequisitionPickerDTO to be assignable to LISDTO;
        // otherwise Expression.Property throws ArgumentException. If no public parameterless
        // get_Id exists, GetMethod returns null and Expression.Property throws
        // ArgumentNullException.
        System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>> idExpression = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_Id", new System.Type[0])), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        });
        // The "??" form creates the delegate and stores it in the static field only when the field
        // is still null; later calls reuse the stored object. Two threads making the first call at
        // once could each create one, and the last assignment stays; both delegates point at the
        // same method on Instance.
        System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>> idSetter = PickerIntSetterFirst ?? (PickerIntSetterFirst = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>>(Instance.ConfigureSortedIdColumn));
        // First column of the chain. Every call in this method passes the same fixed values (four
        // nulls, false, Priority2.None, false); only the expression, the callback and, for string
        // columns, the trailing getter change. Non-string columns pass null in the getter slot.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withId = columns.AddTextColumn<int>(idExpression, idSetter, null, null, null, null, false, Priority2.None, null, false);
        // A new parameter is built for each column because the Property node and the lambda's
        // parameter list must hold the same ParameterExpression object. Creating a new one before
        // building the lambda keeps each column's expression tree separate.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // From here on, getters are found on RequisitionPickerDTO itself with Instance, Public and
        // NonPublic flags, so a non-public getter is also matched. A static getter is not matched,
        // because Static is missing. The empty Type[] with a null binder selects the parameterless
        // accessor.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withPatientId = withId.AddTextColumn<int>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_PatientId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerIntSetterSecond ?? (PickerIntSetterSecond = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>>(Instance.ConfigureIdColumn)), null, null, null, null, false, Priority2.None, null, false);
        // Fresh parameter for the Code column, for the same reason as above.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Code is the first string column, so it is the first call that fills the trailing getter
        // slot with a Func instead of null. Both that Func and the callback come from their own
        // cached fields.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withCode = withPatientId.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_Code", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterFirst ?? (PickerStringSetterFirst = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureCodeColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterFirst ?? (PickerStringGetterFirst = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectCode)), false);
        // Fresh parameter for CollectionTime.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // AddTextColumn<DateTime> must match the getter's return type.
        // Expression.Lambda<Func<RequisitionPickerDTO, DateTime>> checks the body type against the
        // delegate's return type and throws ArgumentException at run time on a mismatch, so
        // changing the property's type needs a matching change here.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withCollectionTime = withCode.AddTextColumn<System.DateTime>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, System.DateTime>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_CollectionTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerDateSetter ?? (PickerDateSetter = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, System.DateTime>>(Instance.ConfigureDateColumn)), null, null, null, null, false, Priority2.None, null, false);
        // Fresh parameter for PatientLastName.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // The last-name column takes its callback from PickerStringSetterSecond
        // (ConfigureDescriptionColumn) and its getter from PickerStringGetterSecond
        // (SelectPatientLastName). The ordinal pairs the two fields because this is the second
        // string column.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withLastName = withCollectionTime.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_PatientLastName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterSecond ?? (PickerStringSetterSecond = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureDescriptionColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterSecond ?? (PickerStringGetterSecond = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectPatientLastName)), false);
        // Fresh parameter for PatientFirstName.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Third string column: the callback is PickerStringSetterThird, bound to
        // ConfigurePatientLastNameColumn, and the getter is PickerStringGetterThird, bound to
        // SelectPatientFirstName.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withFirstName = withLastName.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_PatientFirstName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterThird ?? (PickerStringSetterThird = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigurePatientLastNameColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterThird ?? (PickerStringGetterThird = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectPatientFirstName)), false);
        // Fresh parameter for PatientDob.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // The type argument here is Nullable<DateTime>, not DateTime, because the lambda's body
        // type must equal the delegate's return type exactly. Expression.Lambda adds no conversion
        // between DateTime and DateTime?, so the two types are kept apart all the way down to the
        // cached callback field.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withDob = withFirstName.AddTextColumn<System.Nullable<System.DateTime>>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, System.Nullable<System.DateTime>>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_PatientDob", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerNullableDateSetter ?? (PickerNullableDateSetter = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, System.Nullable<System.DateTime>>>(Instance.ConfigureNullableDateColumn)), null, null, null, null, false, Priority2.None, null, false);
        // Fresh parameter for ClientId.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Third int column. Its callback field, PickerIntSetterThird, holds
        // ConfigureIntegerColumn, which differs from the methods used by the Id and PatientId
        // columns.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withClientId = withDob.AddTextColumn<int>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_ClientId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerIntSetterThird ?? (PickerIntSetterThird = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, int>>(Instance.ConfigureIntegerColumn)), null, null, null, null, false, Priority2.None, null, false);
        // Fresh parameter for ClientName.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Fourth string column: the callback comes from PickerStringSetterFourth and the getter
        // from PickerStringGetterFourth.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withClientName = withClientId.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_ClientName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterFourth ?? (PickerStringSetterFourth = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureClientNameColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterFourth ?? (PickerStringGetterFourth = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectClientName)), false);
        // Fresh parameter for Unit.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Fifth string column. It follows the same pattern as the other string columns, with its
        // own cached callback and getter.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withUnit = withClientName.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_Unit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterFifth ?? (PickerStringSetterFifth = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureUnitColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterFifth ?? (PickerStringGetterFifth = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectUnit)), false);
        // Fresh parameter for Room.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Sixth string column, using PickerStringSetterSixth and PickerStringGetterSixth.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withRoom = withUnit.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_Room", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterSixth ?? (PickerStringSetterSixth = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureRoomColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterSixth ?? (PickerStringGetterSixth = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectRoom)), false);
        // Fresh parameter for TestsDisplay.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Seventh string column. The expression reads TestsDisplay through its getter, and the
        // getter slot gets SelectTestsDisplay.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withTests = withRoom.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_TestsDisplay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterSeventh ?? (PickerStringSetterSeventh = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureTestsColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterSeventh ?? (PickerStringGetterSeventh = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectTestsDisplay)), false);
        // Fresh parameter for TagDisplay.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Eighth string column. The expression reads TagDisplay, and the getter slot gets
        // SelectTagDisplay.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withTag = withTests.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_TagDisplay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterEighth ?? (PickerStringSetterEighth = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureTagColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterEighth ?? (PickerStringGetterEighth = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectTagDisplay)), false);
        // Fresh parameter for Status.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Enum column: the type argument is RequisitionStatus, so the lambda returns the enum
        // itself and not its underlying integer. No getter Func is passed.
        GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO> withStatus = withTag.AddTextColumn<MIVITIX.Core.Shared.Enums.RequisitionStatus>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, MIVITIX.Core.Shared.Enums.RequisitionStatus>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_Status", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStatusSetter ?? (PickerStatusSetter = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, MIVITIX.Core.Shared.Enums.RequisitionStatus>>(Instance.ConfigureStatusColumn)), null, null, null, null, false, Priority2.None, null, false);
        // Fresh parameter for the last column, CollectedByFullName.
        parameter = System.Linq.Expressions.Expression.Parameter(typeof (MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO), ResourceStrings.GetString2(5935));
        // Ninth and last string column. The builder this call returns is not stored, so nothing is
        // chained after it; a new column must be chained onto this call's result, and the result
        // kept or chained further.
        withStatus.AddTextColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO).GetMethod("get_CollectedByFullName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[0], null)), new System.Linq.Expressions.ParameterExpression[1]
        {
          parameter
        }), PickerStringSetterNinth ?? (PickerStringSetterNinth = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>>(Instance.ConfigureCollectedByColumn)), null, null, null, null, false, Priority2.None, PickerStringGetterNinth ?? (PickerStringGetterNinth = new System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionPickerDTO, string>(Instance.SelectCollectedByFullName)), false);
      }
        }
    }
}
