/*
 * Runs a WinForms grid screen for departments. It loads department entities into a grid, shows a
 * chosen one in the edit controls, writes the controls back to the entity, clears the form and
 * flags empty fields. Department, location and employee services are created in the constructor,
 * and the form disposes them. The four identifier lists and the quantity buttons are shared state:
 * ShowDepartment fills them from the entity, ClearForm empties them, and the contact and
 * instrument handlers rewrite them. Those handlers save a new selection straight through the
 * department service, not through the entity.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing;

/// <summary>
///   Represents the department form.
///   Used to view, create and edit departments.
/// </summary>
/// <seealso cref="GridForm" />
[Area(typeof(LocaleEntry08))]
internal partial class DataGridBindings : GridForm
{
    #region Fields

    /// <summary>
    ///   Department service.
    /// </summary>
    private readonly DepartmentService departmentService;

    /// <summary>
    ///   Location service.
    /// </summary>
    private readonly LocationService locationService;

    /// <summary>
    ///   Employee service.
    /// </summary>
    private readonly EmployeeService employeeService;

    /// <summary>
    ///   Identifiers of contacts.
    /// </summary>
    private List<int> contactIds;

    /// <summary>
    ///   Identifiers of instruments.
    /// </summary>
    private List<int> instrumentIds;

    /// <summary>
    ///   Identifiers of worksheets.
    /// </summary>
    private List<int> worksheetIds;

    /// <summary>
    ///   Identifiers of employees.
    /// </summary>
    private List<int> employeeIds;

    /// <summary>
    ///   Designer components.
    /// </summary>
    private IContainer components;

    private AdvancedTextEdit codeEdit;
    private LabelControl titleLabel;
    private LabeledStatusBox supervisorSelector;
    /// <summary>
    /// The quantity buttons show how many contacts, instruments, worksheets and employees are
    /// linked, and their counts are kept in step with the matching identifier lists.
    /// </summary>
    private ExpressQuantityButton contactsButton;
    private SearchLookUpControl supervisorLookup;
    private LabelControl supervisorLabel;
    private LabelControl locationLabel;
    private SearchLookUpControl locationLookup;
    private MemoEdit descriptionEdit;
    private LabelControl descriptionLabel;
    private AdvancedTextEdit nameEdit;
    private LabeledStatusBox locationSelector;
    private AdvancedTextEdit categoryEdit;
    private ExpressQuantityButton employeeQuantityButton;
    private ExpressQuantityButton worksheetQuantityButton;
    private ExpressQuantityButton instrumentsButton;
    private CommentButton commentsEditor;

    #endregion

    #region Construstors

    public DataGridBindings()
    {
        InitializeComponent();

        // Each service is made by the globally registered provider service, and this form owns all
        // three: Dispose releases them.
        locationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationService>();
        departmentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DepartmentService>();
        employeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeService>();

        // The chained assignment makes all four fields refer to one shared empty list until
        // ShowDepartment or a click handler gives a field its own list.
        contactIds = instrumentIds = worksheetIds = employeeIds = new List<int>();

        // This must run after InitializeComponent and after the services are created, because it
        // hooks events on designer controls and loads the grid.
        InitializeData();
    }

    #endregion

    #region Methods

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
    protected override void Dispose(bool disposing)
    {
        // Services and designer components are released only on an explicit dispose. The
        // null-conditional call covers a form whose designer created no container.
        if (disposing)
        {
            locationService.Dispose();
            departmentService.Dispose();
            employeeService.Dispose();

            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///   Method used to load the grid and initialize view events.
    /// </summary>
    private void InitializeData()
    {
        var context = new DepartmentGridContext
        {
            Host = this,
            ProjectDepartments = DelegateCache.Instance.ProjectDepartmentsToDtos
        };
        // Reading Result blocks the constructor's thread until the departments are loaded. A
        // failure surfaces here as an AggregateException, before the grid is built.
        context.Departments = Task.Run<IQueryable<Department>>(context.LoadDepartmentsAsync).Result;

        // The context's own grid builder is passed, so it runs only after Departments has been set
        // on that same context.
        LoadGrid<Department, DepartmentDTO>(DelegateCache.Instance.PassThroughDepartments, context.BuildDepartmentGrid, null, false, true);

        Activated += OnEnableSelection;
        Deactivate += OnDisableSelection;

        // The comment type is set between the two hooks. A save in the editor calls OnLoadComments
        // before it and OnSaveCommentsClick after it.
        commentsEditor.BeforeSave += OnLoadComments;
        commentsEditor.WithTypeComment(TypeComment.Comment);
        commentsEditor.AfterSave += OnSaveCommentsClick;
    }

    /// <summary>
    ///   Updates the controls with the information received.
    /// </summary>
    /// <param name="department"> The department database entity. </param>
    private void ShowDepartment(Department department)
    {
        codeEdit.Text = department.Code;
        nameEdit.Text = department.Name;
        supervisorLookup.SelectedId = department.SupervisorId;
        categoryEdit.Text = department.Category;
        locationLookup.SelectedId = department.LocationId;
        descriptionEdit.Text = department.Description;
        // The badge is refreshed after the comments are added so that it reflects them.
        commentsEditor.AddComment(department.Comments);
        commentsEditor.RefreshBadge();
        contactsButton.SelectedAmount = department.Contacts.Count;
        instrumentsButton.SelectedAmount = department.Instruments.Count;
        worksheetQuantityButton.SelectedAmount = department.Worksheets.Count;
        employeeQuantityButton.SelectedAmount = department.Employees.Count;
        // The relation buttons are enabled once a department is shown. ClearForm later zeroes
        // their counts but does not disable them.
        contactsButton.Enabled = true;
        instrumentsButton.Enabled = true;
        worksheetQuantityButton.Enabled = true;
        employeeQuantityButton.Enabled = true;
        // New lists are built from the entity's collections, so from here on each relation field
        // has its own list instead of the shared one.
        contactIds = department.Contacts.Select(x => x.Id).ToList();
        instrumentIds = department.Instruments.Select(x => x.Id).ToList();
        worksheetIds = department.Worksheets.Select(x => x.Id).ToList();
        employeeIds = department.Employees.Select(x => x.Id).ToList();
    }

    /// <summary>
    ///   Updates the database entity with the information received.
    /// </summary>
    /// <param name="department"> The department database entity. </param>
    /// <param name="isNew"> If true, it is a new entry. </param>
    private void ApplyFormToDepartment(Department department, bool isNew)
    {
        // Only the scalar fields are copied back. Comments and relation lists are not written
        // here, and contacts and instruments are saved on their own by the click handlers.
        department.Code = codeEdit.Text;
        department.Name = nameEdit.Text;
        department.SupervisorId = supervisorLookup.SelectedId;
        department.LocationId = locationLookup.SelectedId;
        department.Category = categoryEdit.Text;
        department.Description = descriptionEdit.Text;
    }

    /// <summary>
    ///   Action when the new button is pressed.
    /// </summary>
    /// <param name="sender"> The parameter is not used. </param>
    /// <param name="e"> The parameter is not used. </param>
    private void ClearForm(object sender, EventArgs e)
    {
        codeEdit.Clear();
        nameEdit.Clear();
        // The lookups are reset with CancelEdit rather than by setting SelectedId.
        supervisorLookup.CancelEdit();
        locationLookup.CancelEdit();
        categoryEdit.Clear();
        descriptionEdit.Text = string.Empty;
        commentsEditor.ClearComments();
        // The lists are cleared in place, so any field still sharing the same list instance sees
        // it emptied too.
        contactIds.Clear();
        instrumentIds.Clear();
        worksheetIds.Clear();
        employeeIds.Clear();
        contactsButton.SelectedAmount = 0;
        instrumentsButton.SelectedAmount = 0;
        worksheetQuantityButton.SelectedAmount = 0;
        employeeQuantityButton.SelectedAmount = 0;
    }

    /// <summary>
    ///   Validates the data.
    /// </summary>
    /// <param name="state"> The validation state container. </param>
    private void ValidateInput(ValidationState state)
    {
        // An empty category or a missing supervisor only adds a warning at the Approved stage. For
        // example, if the name is filled, the code is empty and no supervisor is chosen, both
        // HasWarnings and HasErrors end up true.
        if (string.IsNullOrEmpty(categoryEdit.Text))
        {
            SetFieldError(categoryEdit, ReviewStage.Approved,
                Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
            state.HasWarnings = true;
        }

        if (supervisorLookup.SelectedId.HasValue == false)
        {
            SetFieldError(supervisorLookup, ReviewStage.Approved,
                Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
            state.HasWarnings = true;
        }

        // An empty name or code is a hard error at the Submitted stage. The flags are only ever
        // set to true here, so results from earlier checks in the same state are kept.
        if (string.IsNullOrEmpty(nameEdit.Text))
        {
            SetFieldError(nameEdit, ReviewStage.Submitted,
                Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            state.HasErrors = true;
        }

        if (string.IsNullOrEmpty(codeEdit.Text))
        {
            SetFieldError(codeEdit, ReviewStage.Submitted,
                Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            state.HasErrors = true;
        }
    }

    /// <summary>
    ///   Action when contacts pressed
    /// </summary>
    private void OnContactsClick(object sender, EventArgs e)
    {
        // A department must be selected; with no selection the click does nothing.
        if (SelectedId == null) return;
        // The splash covers only the construction of the dialog and closes before the current
        // contacts are fetched.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286362), false, false, ParentFormState.Locked);
        var dialog = new RelationDialog();
        SplashHelper.CloseSplash(true);
        // The dialog starts from the contacts stored by the service, not from contactIds.
        var relation = new ContactRelation
        {
            Id = SelectedId.Value, ListIds = departmentService.GetContacts(SelectedId.Value).ToList()
        };
        var engine = dialog.ShowBrowserForSource<ContactDTO, ContactEditForm>(relation, ResourceStrings.GetString2(17821), DelegateCache.Instance.SortContactsByName, false);

        // Only OK saves. Cancelling leaves the service, contactIds and the button count unchanged.
        // For example, confirming three chosen contacts stores those three identifiers and sets
        // the count to 3.
        if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
            var listIds = engine.GetIds();
            // The new contact set is written at once, apart from any save of the department's
            // other fields.
            departmentService.UpdateContacts(SelectedId.Value, listIds);
            contactIds = listIds.ToList();
            contactsButton.SelectedAmount = listIds.Count();
            SplashHelper.CloseSplash(true);
        }
    }

    /// <summary>
    ///   Action when instruments pressed
    /// </summary>
    private void OnInstrumentsClick(object sender, EventArgs e)
    {
        // This mirrors OnContactsClick for instruments: it needs a selected department and seeds
        // the dialog from the instruments stored by the service.
        if (SelectedId == null) return;
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(265017), false, false, ParentFormState.Locked);
        var dialog = new RelationDialog();
        SplashHelper.CloseSplash(true);
        var relation = new InstrumentRelation
        {
            Id = SelectedId.Value, ListIds = departmentService.GetInstruments(SelectedId.Value).ToList()
        };
        var engine = dialog.ShowBrowserForSource<InstrumentDTO, InstrumentEditForm>(relation, ResourceStrings.GetString2(17962), DelegateCache.Instance.ApplyInstrumentSort, false);

        if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
            var listIds = engine.GetIds();

            // On OK, the instrument set is written at once, then instrumentIds and the button
            // count are replaced to match the saved identifiers.
            departmentService.UpdateInstruments(SelectedId.Value, listIds);
            instrumentIds = listIds.ToList();
            instrumentsButton.SelectedAmount = listIds.Count();

            SplashHelper.CloseSplash(true);
        }
    }

    #endregion

}
