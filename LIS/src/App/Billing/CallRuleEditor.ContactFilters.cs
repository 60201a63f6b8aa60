/*
 * Describes five patient grid columns (code, last name, first name, date of birth, formatted
 * status) twice, once for filter conditions and once for sort conditions, with each column's setup
 * delegate created on first use and kept in a field for later calls. The column setups only assign
 * a localized caption, plus a display format for date of birth. CachedDelegates also supplies
 * small predicates for contact type and loaded rows, and unwraps async grid rows to CallRuleDTO.
 * BindingState gathers the editor, the call rule query and the delegates used to bind and save
 * rules.
 */
using System;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using LIS.Express.Controls.Clients.ExpressContactInfo;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// Columns are added in the order of this chain, so reordering the calls changes the
            /// column order the configurator receives.
            /// </summary>
            internal void AddFilterConditions(GridColumnConfigurator<PatientModel2> configurator)
            {
                // Each `??` assignment builds the delegate bound to Instance only when its field
                // is still null; later calls reuse the stored delegate instead of allocating a new
                // one.
                configurator
                    .AddEditableColumn<string>(p => p.Code, CodeFilterSetter ?? (CodeFilterSetter = Instance.ApplyCodeFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, LastNameFilterSetter ?? (LastNameFilterSetter = Instance.ApplyLastNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, FirstNameFilterSetter ?? (FirstNameFilterSetter = Instance.ApplyFirstNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime?>(p => p.DateOfBirth, DateOfBirthFilterSetter ?? (DateOfBirthFilterSetter = Instance.ApplyDateOfBirthFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.StatusFormatted, PhysicianRecordStatusAction ?? (PhysicianRecordStatusAction = Instance.ApplyStatusFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Filter and sort setups for the same column use identical resource ids, so a caption
            /// change must be made in both places to keep them matching.
            /// </summary>
            internal void ApplyCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Date of birth is the only column that also gets a display format, taken from
            /// resources like the caption.
            /// </summary>
            internal void ApplyDateOfBirthFilter(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Mirrors AddFilterConditions column for column but stores its delegates in the
            /// separate sort fields, so the two configurations do not share cached instances.
            /// </summary>
            internal void AddSortConditions(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code, CodeSortSetter ?? (CodeSortSetter = Instance.ApplyCodeSort), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, LastNameSortSetter ?? (LastNameSortSetter = Instance.ApplyLastNameSort), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, FirstNameSortSetter ?? (FirstNameSortSetter = Instance.ApplyFirstNameSort), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime?>(p => p.DateOfBirth, DateOfBirthSortSetter ?? (DateOfBirthSortSetter = Instance.ApplyDateOfBirthSort), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.StatusFormatted, PhysicianRecordHintAction ?? (PhysicianRecordHintAction = Instance.ApplyStatusSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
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

            /// <summary>
            /// Only an exact match on ContactType.Physician returns true; every other type,
            /// including Contact, returns false.
            /// </summary>
            internal bool IsPhysicianContact(ContactInfo contact)
            {
                return contact.Type == ContactType.Physician;
            }

            internal bool IsGeneralContact(ContactInfo contact)
            {
                return contact.Type == ContactType.Contact;
            }

            /// <summary>
            /// The DevExpress async source stands in a NotLoadedObject for rows still being
            /// fetched, so false here means the row's data is not yet available.
            /// </summary>
            internal bool IsRowLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// Returns null when the row is null, when the proxy has no original row, or when that
            /// original row is not a CallRuleDTO.
            /// </summary>
            internal CallRuleDTO GetCallRule(object row)
            {
                // A direct cast: a null row passes through as null, but a non-null row of any
                // other type throws InvalidCastException instead of yielding null.
                ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                object originalRow = proxy == null ? null : proxy.OriginalRow;
                // The `as` cast turns an original row of another type into null rather than an
                // exception.
                return originalRow as CallRuleDTO;
            }
        }

        private sealed partial class BindingState
        {
            /// <summary>
            /// Reference back to the owning editor so the delegates below can reach its state.
            /// </summary>
            public CallRuleEditor Editor;
            /// <summary>
            /// Query over CallRule entities that supplies the rows being edited.
            /// </summary>
            public IQueryable<CallRule> CallRules;
            public Func<CallRuleDTO, bool> CallRuleFilter;
            public Func<CallRuleDTO, System.Drawing.Color> CallRuleColor;
            public Func<ComboBoxEdit, TestType> TestTypeSelector;
            public Func<ComboBoxEdit, ComparisonOperator> NormalOperatorSelector;
            public Func<ComboBoxEdit, ComparisonOperator> ToxicologyOperatorSelector;
            public Func<CheckedComboBoxEdit, ToxicologyRxVerification> RxVerificationSelector;
            public Func<CheckEdit, SpecificCutOffFlag> CutOffFlagSelector;
            /// <summary>
            /// Receives a QueryBuilder for CallRule and applies pending edits through it.
            /// </summary>
            public Action<QueryBuilder<CallRule>> ApplyChanges;
            public Func<ComboBoxEdit, TestType> ReadTestType;
            /// <summary>
            /// Takes the entity grid that pairs CallRule with CallRuleDTO and saves the edited
            /// DTOs.
            /// </summary>
            public Action<EntityGrid<CallRule, CallRuleDTO>> SaveDto;
        }
    }
}
