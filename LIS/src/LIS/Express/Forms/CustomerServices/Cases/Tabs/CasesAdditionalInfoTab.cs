/*
 * Shows a case's header fields read-only and edits the caller details, the additional phones, the
 * request contacts and the shared employees. The constructor builds the designer layout, then
 * adjusts the controls and binds both lookup panels to their data sources. SetInfo loads a CaseDTO
 * into the controls, and GetInfo writes the edited values back onto a DTO the caller passes in.
 * Every selection change in the shared-employees panel is forwarded through ShareChanged with the
 * full list of selected ids.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Billing;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using LIS.Express.Forms.CustomerServices.Cases.Tabs.ViewModels;

namespace LIS.Express.Forms.CustomerServices.Cases.Tabs
{
    public partial class CasesAdditionalInfoTab : XtraUserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because every later step changes controls that it
        /// creates.
        /// </summary>
        public CasesAdditionalInfoTab()
        {
            InitializeComponent();

            // When DesignMode is true, the constructor returns before attaching handlers or data
            // sources.
            if (DesignMode) return;
            InitDefaults();

            InitRequestContactsSearch();
            InitSharedEmployeesSearch();
        }

        /// <summary>
        /// Overrides several designer settings: it hides the check panels and required marks, and
        /// it switches phone and fax to phone format without saved literals. ZipCodeEdit holds the
        /// email (see SetInfo/GetInfo), so it gets email format and lower case. It also subscribes
        /// SelectionChanged, so each further call adds another handler and ShareChanged fires once
        /// more per change.
        /// </summary>
        public void InitDefaults()
        {
            grdcrRequestContacts.ShowCheckPanel = false;
            grdcrSharedEmployees.ShowCheckPanel = false;

            grdcrRequestContacts.ShowRequiredMark = false;
            grdcrSharedEmployees.ShowRequiredMark = false;

            PhoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            PhoneEdit.SaveLiteral = false;

            FaxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            FaxEdit.SaveLiteral = false;

            ZipCodeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Email;
            ZipCodeEdit.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;

            grdcrSharedEmployees.SelectionChanged += Crsi_ListIdsChanged;
        }

        #region BUSCADORES
        /// <summary>
        /// Ignores the event arguments and re-reads SelectedIdsView, so subscribers get the whole
        /// current selection rather than only what changed.
        /// </summary>
        void Crsi_ListIdsChanged(object sender, CollectionChangedEventArgs e)
        {
            OnShareChanged(grdcrSharedEmployees.SelectedIdsView);
        }

        /// <summary>
        /// Binds ContactDTO rows with ContactEditForm and an empty ListIds. The sort runs
        /// descending on Code, LastName, FirstName and a captioned ActiveDisplay, then on the same
        /// set again. The grid shows Code, LastName and FirstName.
        /// </summary>
        void InitRequestContactsSearch()
        {
            var settings = new ContactRelation
            {
                ListIds = new List<int>(),
            };

            grdcrRequestContacts
                .SetSource<ContactDTO, ContactEditForm>(settings, "", query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending))
                .Configure<ContactDTO>(grid => grid
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.LastName)
                    .AddColumn(x => x.FirstName));

            grdcrRequestContacts.RefreshLayout();
        }

        /// <summary>
        /// Has the same shape as the contacts setup, except that a resource string is passed
        /// instead of the empty second argument.
        /// </summary>
        void InitSharedEmployeesSearch()
        {
            var settings = new EmployeeRelation
            {
                ListIds = new List<int>(),
            };

            grdcrSharedEmployees
                .SetSource<EmployeeDto, EmployeeDetailsForm>(settings, ResourceStrings.GetString2(148441), query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.LastName)
                        .AddEditableColumn(x => x.FirstName)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending))
                .Configure<EmployeeDto>(grid => grid
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.LastName)
                    .AddColumn(x => x.FirstName));

            grdcrSharedEmployees.RefreshLayout();
        }
        #endregion

        #region INFORMACION PRINCIPAL
        /// <summary>
        /// Dereferences vm without a check, so a null view model throws.
        /// </summary>
        public void UpdateHeader(HeaderViewModel vm)
        {
            txtIssue.Text = vm.Subject;
            txtCategory.Text = vm.Category;
            txtSubCategory.Text = vm.Subcategory;
            txtAssignedTo.Text = vm.AssignedTo;
            txtClient.Text = vm.Client;
        }
        #endregion

        #region INFORMACION ADICIONAL

        #region GET/SET INFO

        /// <summary>
        /// A null dto leaves every control unchanged.
        /// </summary>
        public void SetInfo(CaseDTO dto)
        {
            if (dto == null) return;

            txtRequestedBy.Text = dto.CallerName;
            PhoneEdit.Text = dto.Phone;
            FaxEdit.Text = dto.Fax;
            ZipCodeEdit.Text = dto.Email;

            // OthersPhones is a string, so Any checks for at least one character. For example,
            // "555-1;555-2" splits into two entries. Empty or null lists keep the previous phones
            // and selections in place instead of clearing them.
            if (dto.OthersPhones != null)
                if (System.Linq.Enumerable.Any(dto.OthersPhones))
                    cbeAdditionalPhones.Phones = dto.OthersPhones.Split(';');

            if (dto.Contacts != null)
                if (System.Linq.Enumerable.Any(dto.Contacts))
                    grdcrRequestContacts.SetSelectedIds(dto.Contacts);

            if (dto.SharedEmployees != null)
                if (System.Linq.Enumerable.Any(dto.SharedEmployees))
                    grdcrSharedEmployees.SetSelectedIds(dto.SharedEmployees);
        }

        /// <summary>
        /// Mutates and returns the given dto, which must not be null. Phone and fax come from
        /// EditValue, which has no saved literals, so an empty editor can yield null. Phones are
        /// joined with ';' to mirror the Split in SetInfo, and an empty list gives "".
        /// </summary>
        public CaseDTO GetInfo(CaseDTO dto)
        {
            dto.CallerName = txtRequestedBy.Text.Trim();
            dto.Phone = PhoneEdit.EditValue?.ToString().Trim();
            dto.Fax = FaxEdit.EditValue?.ToString().Trim();
            dto.Email = ZipCodeEdit.Text.Trim();
            dto.OthersPhones = string.Join(";", cbeAdditionalPhones.Phones);
            dto.Contacts = grdcrRequestContacts.SelectedIdsView;
            dto.SharedEmployees = grdcrSharedEmployees.SelectedIdsView;
            return dto;
        }
        #endregion
        #endregion

        #region EVENTOS

        /// <summary>
        /// Raised with this control and the current shared-employee ids.
        /// </summary>
        public event Action<CasesAdditionalInfoTab, IEnumerable<int>> ShareChanged;

        void OnShareChanged(IEnumerable<int> shareInherit) => ShareChanged?.Invoke(this, shareInherit);
        #endregion
    }
}
