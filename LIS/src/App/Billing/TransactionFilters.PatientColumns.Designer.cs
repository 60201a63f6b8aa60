using System;
using System.Linq;
using System.Linq.Expressions;
namespace App.Billing
{
	internal partial class TransactionFilters : GridForm
	{
        private sealed partial class DelegateCache
        {
            internal void ApplyCodeNameFilters(GridConfigurator<ClientSummary> configurator)
            {
                var x = configurator
                    .AddEditableColumn(c => c.Code)
                    .AddEditableColumn(c => c.Name);
            }
            internal void ConfigurePatientSorting(IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2> query)
            {
                query.OrderBy(CodeSortHandler ?? (CodeSortHandler = new Action<GridColumnConfigurator<PatientModel2>>(Instance.AddPatientColumns)), DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenOrderBy(ColumnSortHandler ?? (ColumnSortHandler = new Action<GridColumnConfigurator<PatientModel2>>(Instance.ConfigureColumnSorting)), DevExpress.Data.ColumnSortOrder.Descending);
            }
            internal void AddPatientColumns(GridColumnConfigurator<PatientModel2> columns)
            {
                Expression<Func<PatientModel2, string>> x = c => c.Code;
                var id = columns.AddEditableColumn(x, CodeSetter ?? (CodeSetter = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeFilter)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.LastName, LastNameSetter ?? (LastNameSetter = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyLastNameFilter)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.FirstName, FirstNameSetter ?? (FirstNameSetter = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyFirstNameFilter)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.DateOfBirth, DateOfBirthSetter ?? (DateOfBirthSetter = new Action<GridColumnBuilder2<PatientModel2, DateTime?>>(Instance.ApplyDateOfBirthFilter)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.StatusFormatted, SetDocumentTitle ?? (SetDocumentTitle = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyStatusFilter)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }
            internal void ApplyCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                var x = column.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ApplyLastNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                var x = column.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ApplyFirstNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }
            internal void ApplyDateOfBirthFilter(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                var m = column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ApplyStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                var x = column.WithCaption(ResourceStrings.GetString2(13842));
            }
            internal void ConfigureColumnSorting(GridColumnConfigurator<PatientModel2> columns)
            {
                Expression<Func<PatientModel2, string>> y = c => c.Code;
                var f = columns.AddEditableColumn(y, CodeSorter ?? (CodeSorter = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeSort)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.LastName, LastNameSorter ?? (LastNameSorter = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyLastNameSort)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.FirstName, FirstNameSorter ?? (FirstNameSorter = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyFirstNameSort)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.DateOfBirth, DateOfBirthSorter ?? (DateOfBirthSorter = new Action<GridColumnBuilder2<PatientModel2, DateTime?>>(Instance.ApplyDateOfBirthSort)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false)
                    .AddEditableColumn(c => c.StatusFormatted, SetDocumentLabel ?? (SetDocumentLabel = new Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyStatusSort)), null, null, null, null, false, Priority2.None, null, default(Nullable<DevExpress.Utils.FormatType>), default(Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }
            internal void ApplyCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                var x = column.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ApplyLastNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                var y = column.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ApplyFirstNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }
            internal void ApplyDateOfBirthSort(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ApplyStatusSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
