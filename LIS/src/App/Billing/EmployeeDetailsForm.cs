/*
 * Edits one employee record in a Windows Forms detail window built on EntityEditForm. The
 * constructor calls InitializeComponent before any step that reads the control fields, then
 * LoadFormData. LoadFormData sets up the entity editor with its filter callback and hooks form and
 * button events. It also shows the licensed online-user limit, prepares the comment tabs and
 * gender list, and starts department and location loads without awaiting them. FillFromEmployee
 * copies an EmployeeDetails into the editors, ReadIntoEmployee copies them back with trimming and
 * number parsing, and ValidateRequiredFields flags empty required editors on a shared
 * ValidationState.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using LIS.Express.Controls.ButtonComments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.System.Server.Services;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Properties;
using LIS.Express.Controls.Patient;
using LIS.Express.Controls.Button;
using LIS.Express.Forms.MasterFiles.Employees;
namespace App.Billing;

[Area(typeof(LocaleEntry11))]
internal partial class EmployeeDetailsForm : EntityEditForm
{
    /// <summary>
    /// Name and title pairs for the two comment tabs that ConfigureComments registers on
    /// commentsPanel, with the terminated-reasons tab added first.
    /// </summary>
    private const string TerminatedReasonsTabName = "tabTerminatedReasonsComments";
    private const string TerminatedReasonsTitle = "Terminated Reasons";
    private const string CommentsTabName = "tabComments";
    private const string CommentsTitle = "Comments";

    private ILocationServices locationServices;
    private IDepartmentServices departmentServices;
    /// <summary>
    /// Online-user limit read from LicenseService by ShowMaxOnlineUsers and cached here.
    /// </summary>
    private int maxOnlineUsers;
    private IContainer components;
    private LabeledStatusBox captionCode;
    private LabeledStatusBox captionLastName;
    private LabeledStatusBox captionFirstName;
    private LabeledStatusBox captionMiddleName;
    private LabeledStatusBox captionUsername;
    private LabeledStatusBox captionNickName;
    private LabeledStatusBox captionGender;
    private LabeledStatusBox captionCredentials;
    private LabeledStatusBox captionPosition;
    private LabeledStatusBox captionSalary;
    private LabeledStatusBox captionBirthDate;
    private LabeledStatusBox captionLocation;
    private LabeledStatusBox captionDepartment;
    private LabeledStatusBox captionAddress;
    private LabeledStatusBox captionZipCodeExtra;
    private LabeledStatusBox captionCity;
    private LabeledStatusBox captionState;
    private LabeledStatusBox captionCountry;
    private LabeledStatusBox captionPhone;
    private LabeledStatusBox captionMobile;
    private LabeledStatusBox captionEmail;
    private ExpressBirthDateAge birthDateAge;
    private ExpressAddressControl addressControl;
    private DateEdit startDateEdit;
    private ComboBoxEdit genderCombo;
    private CheckEdit activeCheckBox;
    private AdvancedTextEdit codeEdit;
    private AdvancedTextEdit maxOnlineUsersEdit;
    private AdvancedTextEdit firstNameEdit;
    private AdvancedTextEdit emailEdit;
    private AdvancedTextEdit codeEdit2;
    private AdvancedTextEdit middleNameEdit;
    private AdvancedTextEdit nickNameEdit;
    private AdvancedTextEdit credentialsEdit;
    private AdvancedTextEdit faxEdit;
    private AdvancedTextEdit notesEdit;
    private AdvancedTextEdit salaryEdit;
    private SearchLookUpControl departmentLookup;
    private SearchLookUpControl availabilityEditor;
    private DateEdit endDateEdit;
    private AdvancedTextEdit cityEdit;
    private AdvancedTextEdit emailEdit2;
    private AdvancedTextEdit mobileEdit;
    private AdvancedTextEdit phoneEdit;
    private SimpleButton saveButton;
    private SimpleButton cancelButton;
    private CommentButton commentsPanel;
    private ExpressQuantityButton clientsButton;
    private SimpleButton refreshButton;

    public EmployeeDetailsForm()
    {
        InitializeComponent();

        // The designer also constructs the form, so at design time the constructor stops here and
        // keeps the service and license calls in LoadFormData out of the designer.
        if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) { return; }

        LoadFormData();
    }

    private void LoadFormData()
    {
        FormHelpSection = ErrorCode.Code77;

        ConfigureEmployeeEditor();
        WireEvents();
        ShowMaxOnlineUsers();
        ConfigureComments();
        PopulateGenderItems();
        // Both loads start here and are not awaited, so the department and location lookups fill
        // in after the constructor returns; the department task is discarded, so nothing here
        // observes its failure.
        _ = LoadDepartmentsAsync();

        var load = LoadLocationsAsync();    
    }

    private void WireEvents()
    {
        // Activating the form calls OnQuantityEnabled and deactivating it calls
        // OnQuantityDisabled.
        Activated += OnQuantityEnabled;
        Deactivate += OnQuantityDisabled;

        refreshButton.Click += (sender, args) => ShowSelection();

        clientsButton._buttonClickedEvent += (sender, args) => AssignClients();

        // The comment panel's save cycle calls LoadComments before it saves and SaveComments after
        // it.
        commentsPanel.BeforeSaveAsync += (sender, args) => LoadComments();
        commentsPanel.AfterSave       += (sender, args) => SaveComments();
    }

    private void ShowMaxOnlineUsers()
    {
        maxOnlineUsers = LicenseService.Instance.GetMaximunOnlineUsers();

        // Zero or a negative limit shows a blank box; a limit of 25 shows "25".
        maxOnlineUsersEdit.Text = maxOnlineUsers <= 0 ? string.Empty : maxOnlineUsers.ToString();

        // Runs the clear handler directly, with a null sender, as if the clear action had fired.
        OnClearClicked(null, new EventArgs());
    }

    private void ConfigureEmployeeEditor()
    {
        // The type arguments give the list DTO, detail and grid types, and ConfigureFilters is
        // passed as the filter setup callback.
        LoadEntities<EmployeeWithoutRelationsDTO, EmployeeDetails, EmployeeGrid>(ConfigureFilters, null, false, true);
    }

    private void FillFromEmployee(EmployeeDetails employee)
    {
        // Editors map to properties by this code, not by their names: emailEdit holds LastName,
        // codeEdit2 Username, faxEdit Position, notesEdit RatePerHour, activeCheckBox
        // AllowedOverTime, availabilityEditor LocationId and cityEdit MobileIMEI.
        codeEdit.EditValue = employee.Code;
        emailEdit.EditValue = employee.LastName;
        firstNameEdit.EditValue = employee.FirstName;
        middleNameEdit.EditValue = employee.MiddleName;
        codeEdit2.EditValue = employee.Username;
        nickNameEdit.EditValue = employee.NickName;

        // With no stored gender the combo is cleared.
        if (!string.IsNullOrEmpty(employee.Gender))
        {
            // The stored gender string serves as both the item's value and its text.
            genderCombo.EditValue = new EnumItem(employee.Gender, employee.Gender);
        }
        else
        {
            genderCombo.EditValue = null;
        }

        credentialsEdit.EditValue = employee.Credentials;      
        faxEdit.EditValue = employee.Position;       
        birthDateAge.Value     = employee.BirthDate;
        salaryEdit.EditValue = employee.Salary;
        notesEdit.EditValue = employee.RatePerHour;
        activeCheckBox.Checked  = employee.AllowedOverTime;

        availabilityEditor.SelectedId = employee.LocationId;
        departmentLookup.SelectedId = employee.DepartmentId;

        // One call passes the street, zip extra and the zip, city, state and country ids;
        // ReadIntoEmployee reads back only the address, zip extra, city id and zip id.
        addressControl.Fill(employee.Address, employee.ZipCodeExtra, employee.ZipCodeId, employee.CityId, employee.StateId, employee.CountryId);

        phoneEdit.EditValue = employee.Phone;
        mobileEdit.EditValue = employee.Mobile;
        emailEdit2.EditValue = employee.Email;
        cityEdit.EditValue = employee.MobileIMEI;

        startDateEdit.EditValue               = employee.StartedDate;
        endDateEdit.EditValue = employee.TerminatedDate;

        // The badge shows only when the employee already has comments.
        commentsPanel.SetBadgeVisible(employee.HasComments);

        clientsButton.SelectedAmount = employee.ClientsCount;
    }

    private void ReadIntoEmployee(EmployeeDetails employee, bool isNew)
    {
        // Text is trimmed before it is stored, so leading and trailing spaces are dropped.
        employee.Code       = codeEdit.Text.Trim();
        employee.LastName   = emailEdit.Text.Trim();
        employee.FirstName  = firstNameEdit.Text.Trim();
        employee.MiddleName = middleNameEdit.Text.Trim();
        employee.Username   = codeEdit2.Text.Trim();
        employee.NickName   = nickNameEdit.Text.Trim();
        // A null combo value leaves Gender null.
        employee.Gender     = genderCombo.EditValue?.ToString().Trim();

        employee.Credentials = credentialsEdit.Text.Trim();
        employee.Position    = faxEdit.Text.Trim();
        employee.BirthDate   = birthDateAge.Value;
        // An empty box stores 0; otherwise the text is parsed with the current culture, and
        // unparseable text makes decimal.Parse throw. The rounding places are the index of '.' in
        // the invariant text plus 3: "1500" has no '.', giving -1+3 = 2 places, and "12.5" gives
        // 2+3 = 5 places, so the value stays 12.5.
        employee.Salary      = string.IsNullOrEmpty(salaryEdit.Text) ? 0 : Math.Round(decimal.Parse(salaryEdit.Text), decimal.Parse(salaryEdit.Text).ToString(CultureInfo.InvariantCulture).IndexOf('.') + 3);
        employee.RatePerHour = string.IsNullOrEmpty(notesEdit.Text) ? 0 : Math.Round(decimal.Parse(notesEdit.Text), decimal.Parse(notesEdit.Text).ToString(CultureInfo.InvariantCulture).IndexOf('.') + 3);
        employee.AllowedOverTime = activeCheckBox.Checked;

        employee.LocationId   = availabilityEditor.SelectedId;
        employee.DepartmentId = departmentLookup.SelectedId;
        employee.Address      = addressControl.Address.Trim();
        employee.ZipCodeExtra = addressControl.ZipCodeExtra.Trim();
        employee.CityId       = addressControl.CityId;
        employee.ZipCodeId    = addressControl.ZipCodeId;

        // These read EditValue with null propagation, so a null editor value stores null rather
        // than an empty string.
        employee.Phone    = phoneEdit.EditValue?.ToString().Trim();
        employee.Mobile   = mobileEdit.EditValue?.ToString().Trim();
        employee.Email    = emailEdit2.EditValue?.ToString().Trim();

        employee.MobileIMEI = cityEdit.Text.Trim();

        // Stores only the date part of the entered start date; with the editor cleared, today's
        // date is used.
        employee.StartedDate    = startDateEdit.EditValue != null ? startDateEdit.DateTime.Date : DateTime.Today;

        // TerminatedDate takes the entered date, and a cleared editor clears it.
        if (endDateEdit.EditValue != null)
        {
            // Keeps the editor's full DateTime, whereas StartedDate keeps only the date part.
            employee.TerminatedDate = endDateEdit.DateTime;
        }
        else
        {
            employee.TerminatedDate = null;
        }
    }

    /// <summary>
    /// Each empty required editor gets the required-field message with its icon at the middle right
    /// and sets HasErrors. Every check runs, so all missing fields are marked at once rather than
    /// stopping at the first.
    /// </summary>
    private void ValidateRequiredFields(ValidationState validation)
    {
        // Only exactly empty text counts here; the code, last name, first name, username and
        // position editors are checked this way.
        if (codeEdit.Text == String.Empty)
        {
            SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        if (emailEdit.Text == String.Empty)
        {
            SetFieldError(emailEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        if (firstNameEdit.Text == String.Empty)
        {
            SetFieldError(firstNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        if (codeEdit2.Text == String.Empty)
        {
            SetFieldError(codeEdit2, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        if (faxEdit.Text == String.Empty)
        {
            SetFieldError(faxEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        // The phone and email checks compare EditValue text, so a null EditValue yields null, is
        // not equal to String.Empty, and raises no error.
        if (phoneEdit.EditValue?.ToString() == String.Empty)
        {
            SetFieldError(phoneEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        if (emailEdit2.EditValue?.ToString() == String.Empty)
        {
            SetFieldError(emailEdit2, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }

        // A cleared start date is flagged here, even though ReadIntoEmployee would fall back to
        // today.
        if (startDateEdit.EditValue == null)
        {
            SetFieldError(startDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validation.HasErrors = true;
        }
    }

    private void ConfigureComments()
    {
        // Comments load asynchronously, and each filter added below becomes its own tab.
        commentsPanel.UseAsyncLoad = true;

        commentsPanel.WithTypeComment(TypeComment.TabComment);

        // Registers the terminated-reasons filter first and the general comments filter second,
        // each with an empty third argument.
        CommentButton tbComment = commentsPanel.WithFilter(TerminatedReasonsTabName, TerminatedReasonsTitle, string.Empty);
        commentsPanel.WithFilter(CommentsTabName, CommentsTitle, string.Empty);
    }
    
    private void PopulateGenderItems()
    {
        // Every Gender value except Undefined becomes an item whose value and text are both the
        // enum name.
        List<EnumItem> lt = Enum.GetValues(typeof(Gender)).Cast<Gender>().Where(c => c != Gender.Undefined).Select(c => new EnumItem(c.ToString(), c.ToString())).ToList();

        // Typing is disabled, so a gender can only be picked from the list.
        genderCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        genderCombo.Properties.CharacterCasing = CharacterCasing.Upper;
        genderCombo.Properties.Items.AddRange(lt);
        // Inserted at index 0 after the range is added, so the blank item comes first and lets the
        // user pick no gender.
        genderCombo.Properties.Items.Insert(0, new EnumItem(string.Empty));
    }

}
