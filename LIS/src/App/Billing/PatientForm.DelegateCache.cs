using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Patient;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Services.Patients;

namespace App.Billing
{
    internal partial class PatientForm
    {
        /// <summary>
        /// Cached readers, queries and column setups of the patient editor: each control reader
        /// returns the value the bound patient property takes.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<IQueryable<Patient>, IQueryable<PatientDTO>> PatientToDtoQuery;
            public static Func<IQueryable<Patient>, IQueryable<Patient>> PatientFilterQuery;
            public static Action<GridColumnBuilder2<PatientDTO, string>> SetPatientMiddleName, SetPatientEmail, SetPatientPhone, SetPatientPreferredName, SetPatientNotes;
            public static Action<GridColumnBuilder2<PatientDTO, DateTime?>> SetPatientBirthDate;

            internal IQueryable<PatientDTO> ProjectToDto(IQueryable<Patient> patients) => DAOPatient.Projection()(patients);

            internal IQueryable<Patient> SelectPatients(IQueryable<Patient> patients) => patients;

            internal int GetCommentId(PatientInternalCommentDTO comment) => comment.Id;

            internal int GetResponsiblePartyOrder(ResponsiblePartyDTO party) => party.Order;

            internal string GetEditorText(AdvancedTextEdit edit) => edit.Text;

            internal string GetComboText(ComboBoxEdit combo) => combo.Text;

            internal DateTime? GetBirthDate(ExpressBirthDateAge birthDate) => birthDate.Value;

            internal int? GetLookupId(SearchLookUpControl lookup) => lookup.SelectedId;

            internal bool IsChecked(CheckEdit check) => check.Checked;

            internal bool IsIndeterminate(CheckEdit check) => check.CheckState == CheckState.Indeterminate;

            internal int? GetZipCodeId(ExpressAddressControl address) => address.ZipCodeId;
            internal string GetZipCodeExtra(ExpressAddressControl address) => address.ZipCodeExtra;
            internal int? GetCityId(ExpressAddressControl address) => address.CityId;
            internal int? GetStateId(ExpressAddressControl address) => address.StateId;
            internal int? GetCountryId(ExpressAddressControl address) => address.CountryId;

            /// <summary>
            /// The status column of every lookup, with the caption the other editors give it.
            /// </summary>
            internal void ConfigureActiveDisplayColumn<TDto>(GridColumnBuilder2<TDto, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            internal void ConfigurePhysicianColumn(GridColumnBuilder2<PhysicianDTO, bool> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            internal void ConfigureCountryColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Locations.CountryDTO, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void ConfigureDisplayedColumn(GridColumnBuilder2<PatientDTO, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            internal void ConfigureNameColumn(GridColumnBuilder2<PatientDTO, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            internal void ConfigureCodeColumn(GridColumnBuilder2<PatientDTO, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            internal void ConfigureNoteColumn(GridColumnBuilder2<PatientDTO, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void ConfigureLabelColumn(GridColumnBuilder2<PatientDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            /// <summary>
            /// Birth dates show in the date format the patient grids use elsewhere.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<PatientDTO, DateTime?> column) => column.WithDisplayFormat(ResourceStrings.GetString2(13978));
        }

        /// <summary>
        /// What the patient grid and editor bindings share: the owning form and the optional
        /// filter the form was opened with.
        /// </summary>
        private sealed class PatientSearchState
        {
            public PatientForm Owner;
            public System.Linq.Expressions.Expression<Func<Patient, bool>> PatientFilter;

            internal int? GetSelectedLookupId(LookUpEdit lookup) => (int?)lookup.EditValue;

            /// <summary>
            /// The duplicate check the editor runs before a save: another patient with the same
            /// last and first name as entered. The field names are the captions of the labels
            /// beside the two edits.
            /// </summary>
            internal void ApplyNameFilter(QueryBuilder<Patient> builder)
            {
                builder
                    .AddControlFilter<string, AdvancedTextEdit>(x => x.LastName, Owner.lastNameEdit, DelegateCache.Instance.GetEditorText, ResourceStrings.GetString2(151852))
                    .AddControlFilter<string, AdvancedTextEdit>(x => x.FirstName, Owner.firstNameEdit, DelegateCache.Instance.GetEditorText, ResourceStrings.GetString2(151808));
            }
        }

        private sealed partial class MappingScope
        {
            public PatientSearchState SearchState;
            public IQueryable<Patient> PatientQuery;
            public Func<IQueryable<Patient>, IQueryable<PatientDTO>> ProjectPatientDto;
        }
    }
}
