/*
 * Provides a nested serializable cache that pairs static delegate fields with matching instance
 * methods, so that contact queries, editor reads and grid column setup can be passed around as
 * delegates. ToContactDtos turns a query of Contact entities into a query of ContactDTO rows with
 * a localized status text, and PassThroughContacts hands a query back unchanged. The reader
 * methods each return one property of an editor control. The grid methods apply a width mode or a
 * localized caption to a column builder. The static fields have no initializers here, so each
 * stays null until something assigns it, and the instance methods can only become delegates
 * through an object such as Instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AdvancedTextEdit = LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit;
using ExpressBirthDateAge = LIS.Express.Controls.Patient.ExpressBirthDateAge;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        [System.Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Has the same signature as ToContactDtos, so it can hold that method as a delegate
            /// over Instance.
            /// </summary>
            public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact>, IQueryable<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO>> ContactDtoSelector;
            /// <summary>
            /// Matches PassThroughContacts, which returns its query unchanged.
            /// </summary>
            public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact>, IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact>> ContactQueryIdentity;
            /// <summary>
            /// The ten EditorTextSelector fields share one signature with the ten AdvancedTextEdit
            /// reader methods below. Some of those methods read Text and others read Value, so
            /// which method a field holds decides which property is returned.
            /// </summary>
            public static Func<AdvancedTextEdit, string> EditorTextSelectorOne;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorTwo;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorThree;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorFour;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorFive;
            /// <summary>
            /// Matches GetBirthDateFromEditor, the only reader here that returns a nullable date.
            /// </summary>
            public static Func<ExpressBirthDateAge, DateTime?> BirthDateSelector;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorSix;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorSeven;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorEight;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorNine;
            public static Func<AdvancedTextEdit, string> EditorTextSelectorTen;
            /// <summary>
            /// Matches GetTextFromEditorSource, the only reader here that takes a MaskedTextEditor.
            /// </summary>
            public static Func<MaskedTextEditor, string> ValueTextSelector;
            /// <summary>
            /// The five ContactGridSetup fields share the signature of the ContactDTO column
            /// methods at the end of the class, which set either a width mode or a caption.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactGridSetupOne;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactGridSetupTwo;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactGridSetupThree;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactGridSetupFour;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactGridSetupFive;
            /// <summary>
            /// Maps a Gender value to an EnumItem. No method in this class has that signature.
            /// </summary>
            public static Func<MIVITIX.Core.Shared.Enums.Gender, EnumItem> GenderCodeSelector;
            /// <summary>
            /// These nine key selectors each map one entity type to an int. No method in this class
            /// has any of their signatures.
            /// </summary>
            public static Func<MIVITIX.Core.Domain.Data.Entities.LabManagement.Employer, int> EmployerKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Physician, int> PhysicianKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient, int> PatientKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client, int> ClientKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Attorney, int> AttorneyKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman, int> SalesmanKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs.ReferenceLaboratory, int> ReferenceLabKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.LabManagement.Location, int> LocationKeySelector;
            public static Func<MIVITIX.Core.Domain.Data.Entities.LabManagement.Department, int> DepartmentKeySelector;
            /// <summary>
            /// From here on, each lookup type (employer, physician, patient, client, attorney,
            /// salesman, reference lab, location, department) has five fields in the same order.
            /// These are a string column builder action, a configurator action, a second builder
            /// action, a second configurator action, and an action on an IDtoQuery2 of that type.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employers.EmployerDTO, string>> EmployerActiveDisplayHandler;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.Employers.EmployerDTO>> EmployerCodeSortHandler;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Employers.EmployerDTO, string>> EmployerCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.Employers.EmployerDTO>> EmployerSortHandler;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.LabManagement.Employers.EmployerDTO>> EmployerAlignSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianActiveDisplayHandler;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianFormatSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianSortSetup;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianAlignSetup;
            /// <summary>
            /// The patient group uses PatientDto rather than a type from the DataTransferObjects
            /// namespace. The client group below uses ClientSummary in the same way.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientDto, string>> PatientNameSetup;
            public static Action<GridColumnConfigurator<PatientDto>> PatientFormatSetup;
            public static Action<GridColumnBuilder2<PatientDto, string>> PatientCodeSetup;
            public static Action<GridColumnConfigurator<PatientDto>> PatientSortSetup;
            public static Action<IDtoQuery2<PatientDto>> PatientAlignSetup;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ClientNameSetup;
            public static Action<GridColumnConfigurator<ClientSummary>> ClientFormatSetup;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ClientCodeSetup;
            public static Action<GridColumnConfigurator<ClientSummary>> ClientSortSetup;
            public static Action<IDtoQuery2<ClientSummary>> ClientAlignSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys.AttorneyDTO, string>> AttorneyNameSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys.AttorneyDTO>> AttorneyFormatSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys.AttorneyDTO, string>> AttorneyCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys.AttorneyDTO>> AttorneySortSetup;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys.AttorneyDTO>> AttorneyAlignSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen.SalesmanDTO, string>> SalesmanNameSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen.SalesmanDTO>> SalesmanFormatSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen.SalesmanDTO, string>> SalesmanCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen.SalesmanDTO>> SalesmanSortSetup;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen.SalesmanDTO>> SalesmanAlignSetup;
            /// <summary>
            /// In the reference lab, location and department groups the field names differ from the
            /// earlier groups, but the order of delegate types is the same: builder, configurator,
            /// builder, configurator, query.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.ReferenceLabDTO, string>> ReferenceLabActiveSortAction;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.ReferenceLabDTO>> ReferenceLabCodeOrderAction;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.ReferenceLabDTO, string>> ReferenceLabCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.ReferenceLabDTO>> ReferenceLabGroupAction;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.ReferenceLabDTO>> ReferenceLabAlignSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO, string>> LocationActiveSortAction;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO>> LocationCodeOrderAction;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO, string>> LocationCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO>> LocationGroupAction;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO>> LocationAlignSetup;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string>> DepartmentDisplayAction;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>> DepartmentCodeSortAction;
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO, string>> DepartmentCodeSetup;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>> DepartmentNameSortAction;
            public static Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.LabManagement.DepartmentDTO>> DepartmentAlignSetup;

            /// <summary>
            /// A single shared object from which the instance methods below can be bound as
            /// delegates. The class has no instance fields, so every call on it behaves the same.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Does nothing. Any number of instances may be made, since all the cached fields are
            /// static.
            /// </summary>
            public DelegateCache() { }

            /// <summary>
            /// Builds a projection and returns it without running it. Nothing reaches the data
            /// source until the caller enumerates the result, so callers can still add filters or
            /// sorting first.
            /// </summary>
            internal IQueryable<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> ToContactDtos(IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact> q)
            {
                // Both status captions are read into locals before the Select. The query
                // expression therefore carries the two strings as captured values rather than
                // calls to ResourceStrings.
                string activeText = ResourceStrings.GetString2(323052);
                string inactiveText = ResourceStrings.GetString2(323065);
                // Each Contact becomes one ContactDTO. City and State are flattened to the Name of
                // the related record. StatusFormatted repeats Active as text: a row with Active
                // true gets activeText, and a row with Active false gets inactiveText.
                return q.Select(db =>
                    new MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO()
                    {
                        Id = db.Id,
                        Code = db.Code,
                        LastName = db.LastName,
                        FirstName = db.FirstName,
                        MiddleName = db.MiddleName,
                        City = db.City.Name,
                        State = db.State.Name,
                        Active = db.Active,
                        StatusFormatted = db.Active ? activeText : inactiveText,
                    }
                );
            }
            /// <summary>
            /// An identity transform for places that need a query-to-query function but should add
            /// no filtering or ordering. The same query object comes back, not a copy.
            /// </summary>
            internal IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact> PassThroughContacts(IQueryable<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact> q)
            {
                return q;
            }
            /// <summary>
            /// Returns the control's Text with no trimming or null handling. GetName, GetCode,
            /// GetTitle, GetNote, GetPhone and GetFax below have the same body; only their names
            /// differ.
            /// </summary>
            internal string GetTextFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            internal string GetNameFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            internal string GetCodeFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            internal string GetTitleFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            internal string GetNoteFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            /// <summary>
            /// Returns the control's Value as a nullable DateTime. No conversion or default date is
            /// applied here.
            /// </summary>
            internal DateTime? GetBirthDateFromEditor(ExpressBirthDateAge dtpDOB)
            {
                return dtpDOB.Value;
            }
            internal string GetPhoneFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            internal string GetFaxFromEditor(AdvancedTextEdit e)
            {
                return e.Text;
            }
            /// <summary>
            /// Unlike the readers above, this one reads Value instead of Text. The same holds for
            /// GetKeyFromEditor and GetLabelFromEditor, so choosing between the two groups changes
            /// which property of the editor is read.
            /// </summary>
            internal string GetValueFromEditor(AdvancedTextEdit e)
            {
                return e.Value;
            }
            internal string GetKeyFromEditor(AdvancedTextEdit e)
            {
                return e.Value;
            }
            internal string GetLabelFromEditor(AdvancedTextEdit e)
            {
                return e.Value;
            }
            /// <summary>
            /// The MaskedTextEditor counterpart of GetTextFromEditor, returning its Text as it
            /// stands.
            /// </summary>
            internal string GetTextFromEditorSource(MaskedTextEditor e)
            {
                return e.Text;
            }
            /// <summary>
            /// With DisplayedCells, the column width fits the contents of the rows currently on
            /// screen, including the header, rather than every row in the grid.
            /// </summary>
            internal void SetAutoSizeDisplayedCells(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string> db)
            {
                db.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }
            /// <summary>
            /// Sets the caption from a resource lookup, so the header follows the resource text
            /// rather than a literal in code.
            /// </summary>
            internal void SetHeaderBlank(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string> db)
            {
                db.WithCaption(ResourceStrings.GetString2(151852));
            }
            /// <summary>
            /// Same pattern as SetHeaderBlank, but uses a different resource entry for the caption.
            /// </summary>
            internal void SetHeaderCaption(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string> db)
            {
                db.WithCaption(ResourceStrings.GetString2(151808));
            }
            /// <summary>
            /// A third caption setter of the same form, with its own resource entry. Together with
            /// the width setter, these are the four ContactDTO column actions defined in this
            /// class.
            /// </summary>
            internal void ConfigureColumnHeader(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string> db)
            {
                db.WithCaption(ResourceStrings.GetString2(286403));
            }
        }
    }
}
