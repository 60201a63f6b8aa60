/*
 * Holds small reader and setup routines for the ExpressBindings form. They read values from editor
 * controls: text boxes, combo boxes, lookups, check boxes, the birth-date control and the address
 * control. They also configure grid columns for patient, client, unit, physician, country and
 * language grids, and build ethnicity list items. Each routine is an instance method of Accessors,
 * and there is a static delegate field for each method signature. ColumnSetup keeps the owning
 * form, a patient filter expression and a patient-grid action together.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Patient;
using LIS.Express.Forms.MasterFiles.PatientForTesting;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        /// <summary>
        /// The attribute lets runtime serialization accept an Accessors object, for example as the
        /// target of a delegate bound to one of its methods.
        /// </summary>
        [Serializable]
        private sealed class Accessors
        {
            /// <summary>
            /// Each static field is a delegate slot whose type matches one of the instance methods
            /// below; a numeric suffix only separates slots with the same signature.
            /// </summary>
            public static Func<AdvancedTextEdit, string> AdvancedTextEditTextSelector;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditTextSelector2;
            public static Func<ExpressBirthDateAge, DateTime?> BirthDateSelector;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditValueSelector;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditValueSelector2;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditValueSelector3;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditValueSelector4;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditValueSelector5;
            public static Func<AdvancedTextEdit, string> AdvancedTextEditValueSelector6;
            public static Func<ComboBoxEdit, string> ComboBoxTextSelector;
            public static Func<ComboBoxEdit, string> ComboBoxTextSelector2;
            public static Func<SearchLookUpControl, int?> LookupItemIdSelector;
            public static Func<LookUpEdit, int?> LookUpEditIdSelector;
            public static Func<SearchLookUpControl, int?> LookupItemIdSelector2;
            public static Func<SearchLookUpControl, int?> LookupItemIdSelector3;
            public static Func<CheckEdit, bool> CheckEditCheckedSelector;
            public static Func<CheckEdit, bool> CheckEditCheckedSelector2;
            public static Func<ExpressAddressControl, int?> AddressIdSelector;
            public static Func<ExpressAddressControl, string> AddressTextSelector;
            public static Func<ExpressAddressControl, int?> AddressIdSelector2;
            public static Func<ExpressAddressControl, int?> AddressIdSelector3;
            public static Func<ExpressAddressControl, int?> AddressIdSelector4;
            /// <summary>
            /// Column configurers take a fluent GridColumnBuilder2 for a given row type and
            /// property type, and change it in place rather than returning it.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientGrid, string>> GridColumnConfigurer;
            public static Action<GridColumnBuilder2<PatientGrid, DateTime?>> GridDateColumnConfigurer;
            public static Action<GridColumnBuilder2<PatientGrid, string>> GridColumnConfigurer2;
            public static Action<GridColumnBuilder2<PatientGrid, string>> GridColumnConfigurer3;
            public static Action<GridColumnBuilder2<PatientGrid, string>> GridColumnConfigurer4;
            public static Action<GridColumnBuilder2<PatientGrid, string>> GridColumnConfigurer5;
            public static Func<PatientInternalComment, DateTime> CommentDateSelector;
            public static Func<PatientInternalCommentDTO, int> CommentIdSelector;
            /// <summary>
            /// Typed to build an EnumItem from an Ethnicity value, matching CreateEthnicityOption.
            /// </summary>
            public static Func<Ethnicity, EnumItem> EthnicityOptionFactory;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientColumnConfigurer;
            public static Action<GridColumnBuilder2<UnitDTO, string>> UnitColumnConfigurer;
            public static Action<GridColumnBuilder2<PhysicianDTO, bool>> PhysicianColumnConfigurer;
            public static Action<GridColumnBuilder2<CountryDTO, string>> CountryColumnConfigurer;
            public static Action<GridColumnBuilder2<CountryDTO, string>> CountryColumnConfigurer2;
            public static Action<GridColumnBuilder2<LanguageDTO, string>> LanguageColumnConfigurer;

            /// <summary>
            /// A single shared object whose instance methods the delegate slots can point to; it
            /// has no state of its own.
            /// </summary>
            public static readonly Accessors Instance = new Accessors();

            internal string GetEditText(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Returns edit.Text, the same result as GetEditText, not a separately formatted
            /// display string.
            /// </summary>
            internal string GetEditDisplayText(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            internal DateTime? GetBirthDate(ExpressBirthDateAge edit)
            {
                return edit.Value;
            }

            /// <summary>
            /// GetEditValue through GetEditValue6 all return edit.Value unchanged; which one a
            /// caller uses has no effect on the result.
            /// </summary>
            internal string GetEditValue(AdvancedTextEdit edit)
            {
                return edit.Value;
            }

            internal string GetEditValue2(AdvancedTextEdit edit)
            {
                return edit.Value;
            }

            internal string GetEditValue3(AdvancedTextEdit edit)
            {
                return edit.Value;
            }

            internal string GetEditValue4(AdvancedTextEdit edit)
            {
                return edit.Value;
            }

            internal string GetEditValue5(AdvancedTextEdit edit)
            {
                return edit.Value;
            }

            internal string GetEditValue6(AdvancedTextEdit edit)
            {
                return edit.Value;
            }

            internal string GetSelectedText(ComboBoxEdit edit)
            {
                // The "as" cast yields null when nothing is selected or when the selected item is
                // not a string, so callers must accept null.
                return edit.SelectedItem as string;
            }

            internal string GetSelectedText2(ComboBoxEdit edit)
            {
                return edit.SelectedItem as string;
            }

            internal int? GetLookupId(SearchLookUpControl edit)
            {
                return edit.SelectedId;
            }

            internal int? GetLookUpEditId(LookUpEdit edit)
            {
                // EditValue is an object, and "as int?" yields null unless it holds a boxed int; a
                // boxed long 5, for example, comes back as null rather than 5.
                return edit.EditValue as int?;
            }

            internal int? GetLookupId2(SearchLookUpControl edit)
            {
                return edit.SelectedId;
            }

            internal int? GetLookupId3(SearchLookUpControl edit)
            {
                return edit.SelectedId;
            }

            internal bool IsChecked(CheckEdit edit)
            {
                return edit.Checked;
            }

            internal bool IsIndeterminate(CheckEdit edit)
            {
                // Compares against the WinForms CheckState enum, so it is true only for the third,
                // indeterminate state and false for both checked and unchecked.
                return edit.CheckState == CheckState.Indeterminate;
            }

            internal int? GetZipCodeId(ExpressAddressControl address)
            {
                // The address readers pass through the control's nullable ids, so an empty address
                // part arrives as null rather than 0.
                return address.ZipCodeId;
            }

            internal string GetZipCodeExtra(ExpressAddressControl address)
            {
                // The only address reader that returns text rather than an id.
                return address.ZipCodeExtra;
            }

            internal int? GetCityId(ExpressAddressControl address)
            {
                return address.CityId;
            }

            internal int? GetStateId(ExpressAddressControl address)
            {
                return address.StateId;
            }

            internal int? GetCountryId(ExpressAddressControl address)
            {
                return address.CountryId;
            }

            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<PatientGrid, string> column)
            {
                // DisplayedCells sizes the column to fit the cells currently on screen, so its
                // width can change as rows scroll into view.
                column.WithCaption(ResourceStrings.GetString2(151914)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<PatientGrid, DateTime?> column)
            {
                // Caption and display format both come from resource lookups, and grouping by this
                // date column is turned off.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAllowGroup(false);
            }

            internal void ConfigureGridColumn(GridColumnBuilder2<PatientGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void ConfigureGridColumn2(GridColumnBuilder2<PatientGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285799));
            }

            internal void ConfigureGridColumn3(GridColumnBuilder2<PatientGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(285700));
            }

            internal void ConfigureGridColumn4(GridColumnBuilder2<PatientGrid, string> column)
            {
                // The same resource key 13842 also supplies the caption in the client, unit,
                // second country and language configurers, so changing that resource renames all
                // of them together.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal DateTime GetCommentDate(PatientInternalComment comment)
            {
                // Reads the date from the domain entity PatientInternalComment, while GetCommentId
                // reads from the DTO type, so the two are used on different object kinds.
                return comment.Date;
            }

            internal int GetCommentId(PatientInternalCommentDTO comment)
            {
                return comment.Id;
            }

            internal EnumItem CreateEthnicityOption(Ethnicity ethnicity)
            {
                // The text comes from EnumHelper.ValueToString with its second argument set to
                // true, and the enum value itself is stored alongside it, so a selection maps
                // straight back to an Ethnicity.
                return new EnumItem(EnumHelper.ValueToString<Ethnicity>(ethnicity, true), ethnicity);
            }

            internal void ConfigureClientColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureUnitColumn(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigurePhysicianColumn(GridColumnBuilder2<PhysicianDTO, bool> column)
            {
                // Only hides this boolean column and sets no caption; the column stays part of the
                // grid definition.
                column.WithVisible(false);
            }

            internal void ConfigureCountryColumn(GridColumnBuilder2<CountryDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureCountryColumn2(GridColumnBuilder2<CountryDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureLanguageColumn(GridColumnBuilder2<LanguageDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }

        private sealed partial class ColumnSetup
        {
            /// <summary>
            /// The form these column settings belong to.
            /// </summary>
            public ExpressBindings Owner;
            /// <summary>
            /// Held as an expression tree rather than a plain delegate, so it can be inspected or
            /// translated as well as compiled and run against PatientDTO rows.
            /// </summary>
            public Expression<Func<PatientDTO, bool>> PatientFilter;
            /// <summary>
            /// Receives the patient grid controller so that setup code can act on it.
            /// </summary>
            public Action<EntityGridController<PatientDTO, PatientGrid>> PatientGridAction;
        }
    }
}
